<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:template match="/NewDataSet">
    <html>
      <head>
        <title>Agenda de empresas</title>
      </head>
      <body>
        <h1>Agenda de empresas</h1>
        <table border="1">
          <tr>
            <th>Nombre</th>
            <th>Teléfono1</th>
            <th>Teléfono2</th>
          </tr>
          <xsl:for-each select="AgendaTb">
            <tr>
              <td><xsl:value-of select="Nombre" /></td>
              <td><xsl:value-of select="Teléfono1" /></td>
              <td><xsl:value-of select="Teléfono2" /></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
