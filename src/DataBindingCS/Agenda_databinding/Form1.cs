/*
 * Shows an address book from an Access .mdb file. OLE DB loads the AgendaTb table into a DataSet,
 * and the Nombre, Teléfono1 and Teléfono2 columns are bound to three read-only text boxes. One
 * BindingManagerBase moves all three together. On load it tries a database beside the executable;
 * if that fails, "Cargar datos" lets the user pick a file. The search buttons refill the DataSet
 * with a LIKE filter and rebind, and "Quitar filtros" reloads every row. The report button writes
 * the current rows to XML, transforms them with XSLT into HTML, converts that to PDF and opens
 * both, while the flags abierto and buscando decide which handlers act.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Xml.Xsl;
using NReco.PdfGenerator;

namespace Agenda_databinding
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// A single connection is shared by every query, and its ConnectionString is rewritten on
		/// each load. Only CargarDatos opens and closes it explicitly; the other paths let Fill
		/// open and close it.
		/// </summary>
		private OleDbConnection conn = new OleDbConnection();

		/// <summary>
		/// This flag is set only after a load succeeds. Navigation, search and filter handlers test
		/// it first, so enlaceBase is not used before it has been assigned.
		/// </summary>
		private bool abierto = false;
		private string ruta = null;
		/// <summary>
		/// Each load or search replaces this adapter, and XmlUpdate refills with whichever one is
		/// current. After a search, the report therefore uses the filtered query.
		/// </summary>
		private OleDbDataAdapter adaptador;
		private System.Data.DataSet datos;
		/// <summary>
		/// The command builder attached to adaptador supplies the commands that adaptador.Update
		/// runs in XmlUpdate; a new one is created each time adaptador is replaced.
		/// </summary>
		private OleDbCommandBuilder comando;
		/// <summary>
		/// This is true while a LIKE filter is applied, and BtTodos only reloads when it is set.
		/// </summary>
		private bool buscando;

		/// <summary>
		/// This is the manager from BindingContext for datos/AgendaTb. Its Position chooses the row
		/// all three text boxes show, and Count is the number of loaded rows.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase enlaceBase;
		/// <summary>
		/// A temporary holder, set to null after each Add.
		/// </summary>
		private System.Windows.Forms.Binding enlace;

		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.Label lbNombre;
		internal System.Windows.Forms.Label lbTel1;
		internal System.Windows.Forms.Label lbTel2;
		internal System.Windows.Forms.TextBox txNombre;
		internal System.Windows.Forms.TextBox txTel1;
		internal System.Windows.Forms.TextBox txTel2;
		internal System.Windows.Forms.Button btAvanzar;
		internal System.Windows.Forms.Button btRetroceder;
		internal System.Windows.Forms.Button btPrimero;
		internal System.Windows.Forms.Button btUltimo;
		internal System.Windows.Forms.GroupBox grupoNavegar;
		internal System.Windows.Forms.Button btSalir;
		internal System.Windows.Forms.GroupBox grupoEditar;
		internal System.Windows.Forms.Label lbRegistro;
		internal System.Windows.Forms.Button BtCargar;
		internal System.Windows.Forms.Label lbPrimera;
		internal System.Windows.Forms.ToolTip ToolTip1;
		internal System.Windows.Forms.Label lbSegunda;
		internal System.Windows.Forms.OpenFileDialog dlgFile;
		internal System.Windows.Forms.GroupBox grupoAvisos;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Button btIr2;
		internal System.Windows.Forms.Button btIr1;
		internal System.Windows.Forms.TextBox txBuscar;
		internal System.Windows.Forms.GroupBox grupoBuscar;
		internal System.Windows.Forms.Button BtTodos;
		internal System.Windows.Forms.Button BtInformeXSL;

        // This is the entry point for the application.

        [STAThread()]
		static void Main()
		{
            
            // Runs the form's message loop. The STAThread attribute on Main is what lets the
            // OpenFileDialog work.
            Application.Run(new Form1());
		}

        public Form1()
		{
			//Required for Windows Form Designer support
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// disposing is true only for an explicit Dispose, and that is when the components
			// container, which owns ToolTip1, is released.
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.lbNombre = new System.Windows.Forms.Label();
			this.lbTel1 = new System.Windows.Forms.Label();
			this.lbTel2 = new System.Windows.Forms.Label();
			this.lbPrimera = new System.Windows.Forms.Label();
			this.txNombre = new System.Windows.Forms.TextBox();
			this.txTel1 = new System.Windows.Forms.TextBox();
			this.txTel2 = new System.Windows.Forms.TextBox();
			this.BtCargar = new System.Windows.Forms.Button();
			this.btAvanzar = new System.Windows.Forms.Button();
			this.btRetroceder = new System.Windows.Forms.Button();
			this.btPrimero = new System.Windows.Forms.Button();
			this.btUltimo = new System.Windows.Forms.Button();
			this.grupoNavegar = new System.Windows.Forms.GroupBox();
			this.lbRegistro = new System.Windows.Forms.Label();
			this.btSalir = new System.Windows.Forms.Button();
			this.grupoEditar = new System.Windows.Forms.GroupBox();
			this.BtInformeXSL = new System.Windows.Forms.Button();
			this.btIr2 = new System.Windows.Forms.Button();
			this.txBuscar = new System.Windows.Forms.TextBox();
			this.btIr1 = new System.Windows.Forms.Button();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.BtTodos = new System.Windows.Forms.Button();
			this.lbSegunda = new System.Windows.Forms.Label();
			this.dlgFile = new System.Windows.Forms.OpenFileDialog();
			this.grupoAvisos = new System.Windows.Forms.GroupBox();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.grupoBuscar = new System.Windows.Forms.GroupBox();
			this.grupoNavegar.SuspendLayout();
			this.grupoEditar.SuspendLayout();
			this.grupoAvisos.SuspendLayout();
			this.grupoBuscar.SuspendLayout();
			this.SuspendLayout();
			//
			//lbNombre
			//
			this.lbNombre.AutoSize = true;
			this.lbNombre.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbNombre.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbNombre.Location = new System.Drawing.Point(63, 19);
			this.lbNombre.Name = "lbNombre";
			this.lbNombre.Size = new System.Drawing.Size(52, 13);
			this.lbNombre.TabIndex = 3;
			this.lbNombre.Text = "Nombre";
			this.lbNombre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lbTel1
			//
			this.lbTel1.AutoSize = true;
			this.lbTel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbTel1.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbTel1.Location = new System.Drawing.Point(49, 51);
			this.lbTel1.Name = "lbTel1";
			this.lbTel1.Size = new System.Drawing.Size(66, 13);
			this.lbTel1.TabIndex = 4;
			this.lbTel1.Text = "Teléfono 1";
			this.lbTel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lbTel2
			//
			this.lbTel2.AutoSize = true;
			this.lbTel2.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbTel2.Location = new System.Drawing.Point(257, 51);
			this.lbTel2.Name = "lbTel2";
			this.lbTel2.Size = new System.Drawing.Size(66, 13);
			this.lbTel2.TabIndex = 5;
			this.lbTel2.Text = "Teléfono 2";
			this.lbTel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lbPrimera
			//
			this.lbPrimera.BackColor = System.Drawing.SystemColors.Control;
			this.lbPrimera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbPrimera.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbPrimera.ForeColor = System.Drawing.Color.Blue;
			this.lbPrimera.Location = new System.Drawing.Point(9, 16);
			this.lbPrimera.Name = "lbPrimera";
			this.lbPrimera.Size = new System.Drawing.Size(439, 84);
			this.lbPrimera.TabIndex = 11;
			this.lbPrimera.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//txNombre
			//
			this.txNombre.BackColor = System.Drawing.Color.White;
			this.txNombre.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txNombre.Location = new System.Drawing.Point(121, 16);
			this.txNombre.MaxLength = 150;
			this.txNombre.Name = "txNombre";
			this.txNombre.ReadOnly = true;
			this.txNombre.Size = new System.Drawing.Size(304, 21);
			this.txNombre.TabIndex = 0;
			//
			//txTel1
			//
			this.txTel1.BackColor = System.Drawing.Color.White;
			this.txTel1.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txTel1.Location = new System.Drawing.Point(121, 48);
			this.txTel1.MaxLength = 9;
			this.txTel1.Name = "txTel1";
			this.txTel1.ReadOnly = true;
			this.txTel1.Size = new System.Drawing.Size(96, 21);
			this.txTel1.TabIndex = 1;
			//
			//txTel2
			//
			this.txTel2.BackColor = System.Drawing.Color.White;
			this.txTel2.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txTel2.Location = new System.Drawing.Point(329, 48);
			this.txTel2.MaxLength = 9;
			this.txTel2.Name = "txTel2";
			this.txTel2.ReadOnly = true;
			this.txTel2.Size = new System.Drawing.Size(96, 21);
			this.txTel2.TabIndex = 2;
			//
			//BtCargar
			//
			this.BtCargar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BtCargar.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.BtCargar.Location = new System.Drawing.Point(24, 24);
			this.BtCargar.Name = "BtCargar";
			this.BtCargar.Size = new System.Drawing.Size(96, 24);
			this.BtCargar.TabIndex = 0;
			this.BtCargar.TabStop = false;
			this.BtCargar.Text = "Cargar datos";
			this.ToolTip1.SetToolTip(this.BtCargar, "Abrir la base de datos");
			this.BtCargar.Click += new System.EventHandler(this.BtCargar_Click);
			//
			//btAvanzar
			//
			this.btAvanzar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAvanzar.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btAvanzar.Location = new System.Drawing.Point(352, 24);
			this.btAvanzar.Name = "btAvanzar";
			this.btAvanzar.Size = new System.Drawing.Size(40, 24);
			this.btAvanzar.TabIndex = 4;
			this.btAvanzar.TabStop = false;
			this.btAvanzar.Text = ">";
			this.ToolTip1.SetToolTip(this.btAvanzar, "Avanzar");
			this.btAvanzar.Click += new System.EventHandler(this.BtAvanzar_Click);
			//
			//btRetroceder
			//
			this.btRetroceder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btRetroceder.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btRetroceder.Location = new System.Drawing.Point(176, 24);
			this.btRetroceder.Name = "btRetroceder";
			this.btRetroceder.Size = new System.Drawing.Size(40, 24);
			this.btRetroceder.TabIndex = 2;
			this.btRetroceder.TabStop = false;
			this.btRetroceder.Text = "<";
			this.ToolTip1.SetToolTip(this.btRetroceder, "Retroceder");
			this.btRetroceder.Click += new System.EventHandler(this.BtRetroceder_Click);
			//
			//btPrimero
			//
			this.btPrimero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPrimero.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btPrimero.Location = new System.Drawing.Point(136, 24);
			this.btPrimero.Name = "btPrimero";
			this.btPrimero.Size = new System.Drawing.Size(40, 24);
			this.btPrimero.TabIndex = 1;
			this.btPrimero.TabStop = false;
			this.btPrimero.Text = "<<";
			this.ToolTip1.SetToolTip(this.btPrimero, "Primer registro");
			this.btPrimero.Click += new System.EventHandler(this.BtPrimero_Click);
			//
			//btUltimo
			//
			this.btUltimo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btUltimo.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btUltimo.Location = new System.Drawing.Point(392, 24);
			this.btUltimo.Name = "btUltimo";
			this.btUltimo.Size = new System.Drawing.Size(40, 24);
			this.btUltimo.TabIndex = 5;
			this.btUltimo.TabStop = false;
			this.btUltimo.Text = ">>";
			this.ToolTip1.SetToolTip(this.btUltimo, "Ultimo registro");
			this.btUltimo.Click += new System.EventHandler(this.BtUltimo_Click);
			//
			//grupoNavegar
			//
			this.grupoNavegar.Controls.Add(this.btAvanzar);
			this.grupoNavegar.Controls.Add(this.btRetroceder);
			this.grupoNavegar.Controls.Add(this.btPrimero);
			this.grupoNavegar.Controls.Add(this.btUltimo);
			this.grupoNavegar.Controls.Add(this.lbRegistro);
			this.grupoNavegar.Controls.Add(this.BtCargar);
			this.grupoNavegar.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grupoNavegar.Location = new System.Drawing.Point(8, 80);
			this.grupoNavegar.Name = "grupoNavegar";
			this.grupoNavegar.Size = new System.Drawing.Size(456, 64);
			this.grupoNavegar.TabIndex = 6;
			this.grupoNavegar.TabStop = false;
			this.grupoNavegar.Text = "Navegación por registros";
			//
			//lbRegistro
			//
			this.lbRegistro.BackColor = System.Drawing.Color.Navy;
			this.lbRegistro.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbRegistro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbRegistro.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbRegistro.ForeColor = System.Drawing.Color.White;
			this.lbRegistro.Location = new System.Drawing.Point(208, 24);
			this.lbRegistro.Name = "lbRegistro";
			this.lbRegistro.Size = new System.Drawing.Size(152, 24);
			this.lbRegistro.TabIndex = 3;
			this.lbRegistro.Text = "Sin registros";
			this.lbRegistro.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btSalir
			//
			this.btSalir.AutoSize = true;
			this.btSalir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btSalir.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btSalir.Location = new System.Drawing.Point(284, 28);
			this.btSalir.Name = "btSalir";
			this.btSalir.Size = new System.Drawing.Size(45, 25);
			this.btSalir.TabIndex = 9;
			this.btSalir.TabStop = false;
			this.btSalir.Text = "Salir";
			this.ToolTip1.SetToolTip(this.btSalir, "Salir del programa");
			this.btSalir.Click += new System.EventHandler(this.BtSalir_Click);
			//
			//grupoEditar
			//
			this.grupoEditar.Controls.Add(this.BtInformeXSL);
			this.grupoEditar.Controls.Add(this.btSalir);
			this.grupoEditar.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grupoEditar.Location = new System.Drawing.Point(11, 152);
			this.grupoEditar.Name = "grupoEditar";
			this.grupoEditar.Size = new System.Drawing.Size(453, 74);
			this.grupoEditar.TabIndex = 7;
			this.grupoEditar.TabStop = false;
			this.grupoEditar.Text = "Informes";
			//
			//BtInformeXSL
			//
			this.BtInformeXSL.AutoSize = true;
			this.BtInformeXSL.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BtInformeXSL.Enabled = false;
			this.BtInformeXSL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BtInformeXSL.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.BtInformeXSL.Location = new System.Drawing.Point(123, 28);
			this.BtInformeXSL.Name = "BtInformeXSL";
			this.BtInformeXSL.Size = new System.Drawing.Size(155, 25);
			this.BtInformeXSL.TabIndex = 11;
			this.BtInformeXSL.TabStop = false;
			this.BtInformeXSL.Text = "Informe HTML con XSLT";
			this.ToolTip1.SetToolTip(this.BtInformeXSL, "Mostrar un informe con transformación XSLT");
			this.BtInformeXSL.Click += new System.EventHandler(this.BtInformeXSL_Click);
			//
			//btIr2
			//
			this.btIr2.AutoSize = true;
			this.btIr2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btIr2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btIr2.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btIr2.Location = new System.Drawing.Point(240, 31);
			this.btIr2.Name = "btIr2";
			this.btIr2.Size = new System.Drawing.Size(189, 25);
			this.btIr2.TabIndex = 13;
			this.btIr2.TabStop = false;
			this.btIr2.Text = "En cualquier lugar de Nombre";
			this.ToolTip1.SetToolTip(this.btIr2, "Buscar el texto en cualquier lugar de Nombre");
			this.btIr2.Click += new System.EventHandler(this.BtIr2_Click);
			//
			//txBuscar
			//
			this.txBuscar.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txBuscar.Location = new System.Drawing.Point(160, 31);
			this.txBuscar.MaxLength = 9;
			this.txBuscar.Name = "txBuscar";
			this.txBuscar.Size = new System.Drawing.Size(74, 23);
			this.txBuscar.TabIndex = 12;
			this.ToolTip1.SetToolTip(this.txBuscar, "Escribe letra/s para buscar por Nombre");
			//
			//btIr1
			//
			this.btIr1.AutoSize = true;
			this.btIr1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btIr1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btIr1.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btIr1.Location = new System.Drawing.Point(24, 29);
			this.btIr1.Name = "btIr1";
			this.btIr1.Size = new System.Drawing.Size(130, 25);
			this.btIr1.TabIndex = 10;
			this.btIr1.TabStop = false;
			this.btIr1.Text = "Al inicio de Nombre";
			this.ToolTip1.SetToolTip(this.btIr1, "Buscar el texto al principio de Nombre");
			this.btIr1.Click += new System.EventHandler(this.BtIr1_Click);
			//
			//ToolTip1
			//
			this.ToolTip1.AutomaticDelay = 1000;
			//
			//BtTodos
			//
			this.BtTodos.AutoSize = true;
			this.BtTodos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BtTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BtTodos.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.BtTodos.Location = new System.Drawing.Point(143, 71);
			this.BtTodos.Name = "BtTodos";
			this.BtTodos.Size = new System.Drawing.Size(167, 25);
			this.BtTodos.TabIndex = 14;
			this.BtTodos.TabStop = false;
			this.BtTodos.Text = "Quitar filtros de búsqueda";
			this.ToolTip1.SetToolTip(this.BtTodos, "Volver a mostrar todos los registros");
			this.BtTodos.Click += new System.EventHandler(this.BtTodos_Click);
			//
			//lbSegunda
			//
			this.lbSegunda.BackColor = System.Drawing.SystemColors.Control;
			this.lbSegunda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbSegunda.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lbSegunda.ForeColor = System.Drawing.Color.Blue;
			this.lbSegunda.Location = new System.Drawing.Point(9, 111);
			this.lbSegunda.Name = "lbSegunda";
			this.lbSegunda.Size = new System.Drawing.Size(439, 57);
			this.lbSegunda.TabIndex = 1;
			this.lbSegunda.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//grupoAvisos
			//
			this.grupoAvisos.Controls.Add(this.Panel1);
			this.grupoAvisos.Controls.Add(this.lbSegunda);
			this.grupoAvisos.Controls.Add(this.lbPrimera);
			this.grupoAvisos.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grupoAvisos.Location = new System.Drawing.Point(8, 371);
			this.grupoAvisos.Name = "grupoAvisos";
			this.grupoAvisos.Size = new System.Drawing.Size(456, 176);
			this.grupoAvisos.TabIndex = 10;
			this.grupoAvisos.TabStop = false;
			this.grupoAvisos.Text = "Avisos y ruta a la base de datos";
			//
			//Panel1
			//
			this.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Panel1.Location = new System.Drawing.Point(16, 103);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(424, 5);
			this.Panel1.TabIndex = 0;
			//
			//grupoBuscar
			//
			this.grupoBuscar.Controls.Add(this.BtTodos);
			this.grupoBuscar.Controls.Add(this.btIr2);
			this.grupoBuscar.Controls.Add(this.btIr1);
			this.grupoBuscar.Controls.Add(this.txBuscar);
			this.grupoBuscar.Location = new System.Drawing.Point(12, 241);
			this.grupoBuscar.Name = "grupoBuscar";
			this.grupoBuscar.Size = new System.Drawing.Size(452, 113);
			this.grupoBuscar.TabIndex = 11;
			this.grupoBuscar.TabStop = false;
			this.grupoBuscar.Text = "Buscar";
			//
			//Form1
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btSalir;
			this.ClientSize = new System.Drawing.Size(474, 563);
			this.Controls.Add(this.grupoBuscar);
			this.Controls.Add(this.txTel2);
			this.Controls.Add(this.txTel1);
			this.Controls.Add(this.txNombre);
			this.Controls.Add(this.lbTel2);
			this.Controls.Add(this.lbTel1);
			this.Controls.Add(this.lbNombre);
			this.Controls.Add(this.grupoNavegar);
			this.Controls.Add(this.grupoEditar);
			this.Controls.Add(this.grupoAvisos);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1xml";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DataBinding C#";
			this.Load += new System.EventHandler(this.Form1xml_Load);
			this.grupoNavegar.ResumeLayout(false);
			this.grupoEditar.ResumeLayout(false);
			this.grupoEditar.PerformLayout();
			this.grupoAvisos.ResumeLayout(false);
			this.grupoBuscar.ResumeLayout(false);
			this.grupoBuscar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		#region Metodos
		/// <summary>
		/// Writes the help text, then tries an automatic load. If that fails, the error replaces
		/// the help text and abierto stays false, so the user must use "Cargar datos".
		/// </summary>
		private void Form1xml_Load(System.Object sender, System.EventArgs e)
		{
			lbPrimera.Text = "Pulsa en \"Cargar datos\" para conectarte a la base de datos." + "\nElige la base de datos en el cuadro de diálogo." + "\nElige una BD de Access con 3 campos:" + "\nNombre, Teléfono1 Y Teléfono2.";
			lbSegunda.Text = "Desconectado. Conjunto de datos vacío.";
			Panel1.Height = 5;
            CargarDatos();
        }

        /// <summary>
        /// Loads 500empresas.mdb from the program directory, binds the controls and enables the
        /// report. It performs the same steps as BtCargar_Click, except that it opens and closes
        /// the connection itself.
        /// </summary>
        private void CargarDatos()
        {
            try
            {
                ruta = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "500empresas.mdb");
                // This needs the ACE OLE DB 16.0 provider installed; the file is opened as user
                // admin with an empty password.
                conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.16.0;Data Source=" + ruta + ";User Id=admin;Password=;";
                // ORDER BY Nombre makes positions follow alphabetical order, so "<<" shows the
                // first name alphabetically.
                adaptador = new OleDbDataAdapter("SELECT * FROM AgendaTb ORDER BY Nombre", conn);
                comando = new OleDbCommandBuilder(adaptador);
                datos = new DataSet();
                conn.Open();
                // Fill creates a DataTable named AgendaTb with the database's column names. The
                // binding strings below must match them exactly, including the accented
                // "Teléfono1".
                adaptador.Fill(datos, "AgendaTb");
                conn.Close();

                // All three bindings use the same source (datos) and the same table prefix, so
                // they share one currency manager, and moving its position moves every box at
                // once.
                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Nombre");
                txNombre.DataBindings.Add(enlace);
                enlace = null;

                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono1");
                txTel1.DataBindings.Add(enlace);
                enlace = null;

                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono2");
                txTel2.DataBindings.Add(enlace);
                enlace = null;

                // The data source and member passed here must match the bindings exactly;
                // otherwise this returns a different manager and navigation would not move the
                // text boxes.
                enlaceBase = this.BindingContext[datos, "AgendaTb"];
                lbSegunda.Text = "BD: " + ruta;
                // VerCuenta reads enlaceBase, so it must come after the assignment above.
                VerCuenta();
                abierto = true;
                buscando = false;
                BtInformeXSL.Enabled = true;
            }
            catch (System.Exception ex)
            {
                // Any failure, such as a missing file, a missing provider or a missing table,
                // leaves abierto false and shows the message in upper case.
                lbPrimera.Text = ex.Message.ToUpper();
            }
        }
        /// <summary>
        /// Once data is loaded this only reports that fact; the database is never reloaded from
        /// here.
        /// </summary>
        private void BtCargar_Click(System.Object sender, System.EventArgs e)
		{
			if (abierto == true) {
				lbPrimera.Text = "La base de datos ya está cargada en el DataSet";
			}
			if (abierto == false) {
				try {
					// Builds a new dialog on every click, replacing the instance created in
					// InitializeComponent.
					dlgFile = new System.Windows.Forms.OpenFileDialog();
					dlgFile.Filter = "Base de datos Agenda (*.mdb)|*.mdb";
					dlgFile.Title = "Selecciona la base de datos Agenda";
					// If the user cancels, nothing changes and abierto stays false.
					if ((dlgFile.ShowDialog() == DialogResult.OK)) {
						this.ruta = dlgFile.FileName;
						conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.16.0;Data Source=" + ruta + ";User Id=admin;Password=;";
						adaptador = new OleDbDataAdapter("SELECT * FROM AgendaTb ORDER BY Nombre", conn);
						comando = new OleDbCommandBuilder(adaptador);
                        datos = new DataSet();
						// The connection is closed here, so Fill opens it for the query and closes
						// it again.
						adaptador.Fill(datos, "AgendaTb");

						enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Nombre");
						txNombre.DataBindings.Add(enlace);
						enlace = null;

						enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono1");
						txTel1.DataBindings.Add(enlace);
						enlace = null;

						enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono2");
						txTel2.DataBindings.Add(enlace);
						enlace = null;

						enlaceBase = this.BindingContext[datos, "AgendaTb"];
						lbSegunda.Text = "BD: " + ruta;
						VerCuenta();
						abierto = true;
						buscando = false;
						BtInformeXSL.Enabled = true;
					}
				} catch (System.Exception ex) {
					lbPrimera.Text = ex.Message.ToUpper();
				}
			}
		}

        /// <summary>
        /// Position is zero-based, so one is added for display. For example, Position 4 with Count
        /// 500 gives "Registro 5 de 500". This also resets lbPrimera to the loaded message.
        /// </summary>
        private void VerCuenta()
		{
			lbRegistro.Text = "Registro " + (enlaceBase.Position + 1) + " de " + enlaceBase.Count;
			lbPrimera.Text = "Base de datos cargada en el DataSet" + "\n" + "usando DataBinding: Enlace de datos a controles.";
		}

		/// <summary>
		/// At the last row (Position equals Count - 1) it only resets the message. For example,
		/// with 500 rows, Position 499 stays put.
		/// </summary>
		private void BtAvanzar_Click(System.Object sender, System.EventArgs e)
		{
            if (abierto == true)
            {
                try
                {
                    if (enlaceBase.Position == enlaceBase.Count - 1)
                    {
                        lbPrimera.Text = "Base de datos cargada en el DataSet" + "\nusando DataBinding: Enlace de datos a controles.";
                    }
                    else
                    {
                        enlaceBase.Position = enlaceBase.Position + 1;
                        VerCuenta();
                    }
                }
                catch (Exception ex)
                {
                    lbPrimera.Text = ex.Message.ToUpper();
                }
            }
            else
            {
                lbPrimera.Text = "Primero has de cargar la base de datos";
            }
        }

		/// <summary>
		/// At Position 0 it does not move and only refreshes the message.
		/// </summary>
		private void BtRetroceder_Click(System.Object sender, System.EventArgs e)
		{
			if (abierto == true) {
				
				try {
					if (enlaceBase.Position == 0) {
						lbPrimera.Text = "Base de datos cargada en el DataSet" + "\nusando DataBinding: Enlace de datos a controles.";
					} else {
						enlaceBase.Position--;
						VerCuenta();
					}

				} catch (Exception ex) {
					lbPrimera.Text = ex.Message.ToUpper();
				}
			} else {
				lbPrimera.Text = "Primero has de cargar la base de datos";
			}
        }

        /// <summary>
        /// Jumps to row 0 unless it is already there.
        /// </summary>
        private void BtPrimero_Click(System.Object sender, System.EventArgs e)
		{
			if (abierto == true) {
				try {
					if (enlaceBase.Position == 0) {
						lbPrimera.Text = "Base de datos cargada en el DataSet" + "\nusando DataBinding: Enlace de datos a controles.";
					} else {
						enlaceBase.Position = 0;
						VerCuenta();
					}
				} catch (Exception ex) {
					lbPrimera.Text = ex.Message.ToUpper();
				}
			} else {
				lbPrimera.Text = "Primero has de cargar la base de datos";
			}

		}

		/// <summary>
		/// Jumps to Count - 1. For example, with 500 rows it sets Position 499, and the label shows
		/// "Registro 500 de 500".
		/// </summary>
		private void BtUltimo_Click(System.Object sender, System.EventArgs e)
		{
			if (abierto == true) {
				
				try {
					if (enlaceBase.Position == enlaceBase.Count - 1) {
						lbPrimera.Text = "Base de datos cargada en el DataSet" + "\nusando DataBinding: Enlace de datos a controles.";
					} else {
						enlaceBase.Position = enlaceBase.Count - 1;
						VerCuenta();
					}
				} catch (Exception ex) {
					lbPrimera.Text = ex.Message.ToUpper();
				}
			} else {
				lbPrimera.Text = "Primero has de cargar la base de datos";
			}
        }
        //Buscar
        private void BtIr1_Click(object sender, System.EventArgs e)
        {
            // The prefix search refills the existing DataSet with the rows whose Nombre starts
            // with the search text, then rebinds.
            if (abierto == false)
            {
                lbPrimera.Text = "Primero has de cargar la base de datos";
            }
            else if (txBuscar.Text != "")
            {
                lbPrimera.Text = "Base de datos cargada en el DataSet" +
                    "\nusando DataBinding: Enlace de datos a controles.";
                //
                //Elimina los enlaces y enlaza de nuevo
                //
                txNombre.DataBindings.Clear();
                // The bindings are cleared before Fill so the controls are not tied to rows being
                // emptied and reloaded.
                txTel1.DataBindings.Clear();
                txTel2.DataBindings.Clear();

                // OLE DB binds "?" parameters by position, so the name "@Nombre" is only a label.
                // There is no ORDER BY, so matches come in whatever order the database returns
                // them.
                adaptador = new OleDbDataAdapter("SELECT * FROM AgendaTb WHERE Nombre LIKE ?", conn);
                // Text "Ab" becomes the pattern "Ab%", which matches names beginning with "Ab".
                // txBuscar allows at most 9 characters.
                adaptador.SelectCommand.Parameters.AddWithValue("@Nombre", txBuscar.Text + "%");
                comando = new OleDbCommandBuilder(adaptador);
                // Clear empties the rows but keeps the same DataSet and table, so Fill reuses the
                // existing schema.
                datos.Clear();
                adaptador.Fill(datos, "AgendaTb");

                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Nombre");
                txNombre.DataBindings.Add(enlace);
                enlace = null;

                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono1");
                txTel1.DataBindings.Add(enlace);
                enlace = null;

                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono2");
                txTel2.DataBindings.Add(enlace);
                enlace = null;

                // VerCuenta then shows the number of matches.
                enlaceBase = this.BindingContext[datos, "AgendaTb"];
                VerCuenta();
                // Setting this lets BtTodos restore the full list later.
                buscando = true;
            }
            else
            {
                // With an empty search box, no query runs and the current rows stay.
                lbPrimera.Text = "El cuadro de búsqueda está vacío.";
            }
        }

		private void BtIr2_Click(object sender, System.EventArgs e)
		{
			// Works like BtIr1_Click, but wraps the text on both sides so the match can fall
			// anywhere in Nombre.
			if (abierto == false) {
				lbPrimera.Text = "Primero has de cargar la base de datos";
			} else if ((txBuscar.Text != "")) {
				lbPrimera.Text = "Base de datos cargada en el DataSet" + "\nusando DataBinding: Enlace de datos a controles.";
				//
				//Elimina los enlaces y enlaza de nuevo
				//
				txNombre.DataBindings.Clear();
				txTel1.DataBindings.Clear();
				txTel2.DataBindings.Clear();

				adaptador = new OleDbDataAdapter("SELECT * FROM AgendaTb WHERE Nombre LIKE ?", conn);
				// Text "sa" becomes "%sa%", which matches any Nombre containing "sa".
				adaptador.SelectCommand.Parameters.AddWithValue("@Nombre", "%" + txBuscar.Text + "%");
				comando = new OleDbCommandBuilder(adaptador);
				datos.Clear();
				adaptador.Fill(datos, "AgendaTb");

				enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Nombre");
				txNombre.DataBindings.Add(enlace);
				enlace = null;

				enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono1");
				txTel1.DataBindings.Add(enlace);
				enlace = null;

				enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono2");
				txTel2.DataBindings.Add(enlace);
				enlace = null;

				enlaceBase = this.BindingContext[datos, "AgendaTb"];
				VerCuenta();
				buscando = true;
			} else {
				lbPrimera.Text = "El cuadro de búsqueda está vacío.";
			}
        }

		private void BtTodos_Click(object sender, System.EventArgs e)
        {
            // Reloads every row only while a filter is active; otherwise it just says that all
            // rows are already shown.
            if (abierto == false)
            {
                lbPrimera.Text = "Primero has de cargar la base de datos";
            }
            else if (abierto & buscando)
            {
                // Restores the unfiltered, alphabetically ordered query that CargarDatos uses.
                lbPrimera.Text = "Base de datos cargada en el DataSet" +
                    "\nusando DataBinding: Enlace de datos a controles.";
                //
                //Elimina los enlaces y enlaza de nuevo
                //
                txNombre.DataBindings.Clear();
                txTel1.DataBindings.Clear();
                txTel2.DataBindings.Clear();

                adaptador = new OleDbDataAdapter("SELECT * FROM AgendaTb ORDER BY Nombre", conn);
                comando = new OleDbCommandBuilder(adaptador);
                datos = new DataSet();
                adaptador.Fill(datos, "AgendaTb");

                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Nombre");
                txNombre.DataBindings.Add(enlace);
                enlace = null;

                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono1");
                txTel1.DataBindings.Add(enlace);
                enlace = null;

                enlace = new System.Windows.Forms.Binding("Text", datos, "AgendaTb.Teléfono2");
                txTel2.DataBindings.Add(enlace);
                enlace = null;

                enlaceBase = this.BindingContext[datos, "AgendaTb"];

                // Empties the search box so it no longer shows the text of the filter just
                // removed.
                txBuscar.Text = "";
                lbSegunda.Text = "BD: " + ruta;
                VerCuenta();
                // Clearing the flag means a second click only shows the "no filters" message.
                buscando = false;
            }
            else
            {
                lbPrimera.Text = "No hay filtros de búsqueda aplicados." +
                    "\nSe están mostrando todos los registros";
            }
        }
        //Informes
        private void XmlUpdate()
        {
            // Update sends any changed rows back through the builder's commands. Clear and Fill
            // then reload with the current adaptador query, so after a search the XML holds only
            // the matching rows.
            adaptador.Update(datos.Tables["AgendaTb"]);
            datos.Clear();
            adaptador.Fill(datos, "AgendaTb");
            // The relative file name is resolved against the current working directory.
            datos.WriteXml("500empresas.xml");
        }

        private void BtInformeXSL_Click(object sender, System.EventArgs e)
        {
            // Runs the export, transform and PDF steps in order. Each one depends on the file the
            // previous step wrote.
            try {
                XmlUpdate();
                //Cargar la hoja de estilo XSL en memoria
                String XslPath = "500empresas.xsl";
                //Base de datos XML original
                String XmlPath = "500empresas.xml";
                //Documento de salida
                String HtmlPath = "500empresas.html";
                //Crear las transformaciones
                XslCompiledTransform transform = new XslCompiledTransform();
                // Load reads 500empresas.xsl by relative path, so the file must be reachable from
                // the working directory.
                transform.Load(XslPath);
                //Genera el informe en HTML
                transform.Transform(XmlPath, HtmlPath);
                //Mostrar el informe HTML en el navegador
                ProcessStartInfo v_navegador = new ProcessStartInfo();
                v_navegador.FileName = System.IO.Path.Combine(Application.StartupPath, "500empresas.html");
                v_navegador.Verb = "open";
                v_navegador.WindowStyle = ProcessWindowStyle.Normal;
                // On Unix the file is handed to xdg-open, with the path quoted so spaces survive;
                // elsewhere the ProcessStartInfo with Verb "open" is used.
                Process.Start(System.Environment.OSVersion.Platform == System.PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + v_navegador.FileName + "\"") : v_navegador);
                //Crear PDF a partir del archivo html en el directorio del programa
                var htmlToPdf = new HtmlToPdfConverter();
                // A zoom of 1.2 renders the page content 20% larger in the PDF.
                htmlToPdf.Zoom = 1.2f;
                // The null second argument means no cover page, and the PDF is written beside the
                // HTML in the program directory.
                htmlToPdf.GeneratePdfFromFile(System.IO.Path.Combine(Application.StartupPath, "500empresas.html"), null, System.IO.Path.Combine(Application.StartupPath, "500empresas.pdf"));
                //Abrir el PDF generado
                ProcessStartInfo v_pdf = new ProcessStartInfo();
                v_pdf.FileName = System.IO.Path.Combine(Application.StartupPath, "500empresas.pdf");
                v_pdf.Verb = "open";
                v_pdf.WindowStyle = ProcessWindowStyle.Normal;
                Process.Start(System.Environment.OSVersion.Platform == System.PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + v_pdf.FileName + "\"") : v_pdf);
            }
            catch(Exception ex)
            {
                // Errors from any step are shown as the upper-cased stack trace in a message box,
                // not in lbPrimera.
                MessageBox.Show(ex.StackTrace.ToUpper(), "Aviso", MessageBoxButtons.OK);
            }
        }

		/// <summary>
		/// Closing the only form makes Application.Run return, which ends the program. Because
		/// btSalir is the form's CancelButton, pressing Esc does the same.
		/// </summary>
		private void BtSalir_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
