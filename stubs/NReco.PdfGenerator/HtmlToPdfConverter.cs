// Stand-in for the NReco.PdfGenerator package, which this build cannot restore. It holds only the
// members that Form1 calls and does the work with wkhtmltopdf, the engine the package wraps.
// Form1 asks for no cover page, and none is made.
using System.Diagnostics;
using System.Globalization;

namespace NReco.PdfGenerator
{
	public class HtmlToPdfConverter
	{
		public float Zoom { get; set; } = 1f;

		public void GeneratePdfFromFile(string htmlFilePath, string coverHtml, string outputPdfFilePath)
		{
			var inicio = new ProcessStartInfo("wkhtmltopdf", "--quiet --zoom " + Zoom.ToString(CultureInfo.InvariantCulture) + " \"" + htmlFilePath + "\" \"" + outputPdfFilePath + "\"");
			inicio.UseShellExecute = false;
			inicio.RedirectStandardError = true;
			using (Process proceso = Process.Start(inicio))
			{
				string error = proceso.StandardError.ReadToEnd();
				proceso.WaitForExit();
				if (proceso.ExitCode != 0)
				{
					throw new System.Exception("wkhtmltopdf: " + error);
				}
			}
		}
	}
}
