/*
 * Drives Form1 through its public controls, clicking buttons with PerformClick and checking the
 * texts of its labels and text boxes, against a 12-record agenda whose first company is "Aceites
 * del Sur S.A." and last is "Jardines Alba". Each test opens its own form with Abrir, and all of
 * them read the same database file beside the test binaries. One test moves that file away for a
 * while, and the report test writes and deletes fixed output files, so the tests must not run side
 * by side.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace Agenda_databinding.Tests
{
	public class Form1Tests
	{
		/// <summary>
		/// The form shows "BD: " plus this full path, and the missing-database test moves this
		/// exact file.
		/// </summary>
		private static readonly string Agenda = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "500empresas.mdb");

		/// <summary>
		/// Showing the form before returning it means each test starts from the state where the
		/// first record is already displayed.
		/// </summary>
		private static Form1 Abrir()
		{
			var formulario = new Form1();
			formulario.Show();
			return formulario;
		}

		[Fact]
		public void AlEmpezarMuestraLaPrimeraEmpresa()
		{
			using (Form1 formulario = Abrir())
			{
				Assert.Equal("Aceites del Sur S.A.", formulario.txNombre.Text);
				Assert.Equal("954123456", formulario.txTel1.Text);
				Assert.Equal("Registro 1 de 12", formulario.lbRegistro.Text);
				Assert.Equal("BD: " + Agenda, formulario.lbSegunda.Text);
				Assert.True(formulario.BtInformeXSL.Enabled);
			}
		}

		[Fact]
		public void RecorreLosRegistrosHastaSusExtremos()
		{
			using (Form1 formulario = Abrir())
			{
				// Going back from the first record keeps it at record 1 instead of moving before
				// the start.
				formulario.btRetroceder.PerformClick();
				Assert.Equal("Registro 1 de 12", formulario.lbRegistro.Text);
				formulario.btAvanzar.PerformClick();
				Assert.Equal("Almacenes García", formulario.txNombre.Text);
				Assert.Equal("", formulario.txTel2.Text);
				formulario.btUltimo.PerformClick();
				Assert.Equal("Jardines Alba", formulario.txNombre.Text);
				// Going forward from record 12 stays there and leaves the message about the loaded
				// DataSet in lbPrimera.
				formulario.btAvanzar.PerformClick();
				Assert.Equal("Registro 12 de 12", formulario.lbRegistro.Text);
				Assert.Equal("Base de datos cargada en el DataSet\nusando DataBinding: Enlace de datos a controles.", formulario.lbPrimera.Text);
				formulario.btRetroceder.PerformClick();
				Assert.Equal("Hierros del Norte", formulario.txNombre.Text);
				Assert.Equal("Registro 11 de 12", formulario.lbRegistro.Text);
				formulario.btPrimero.PerformClick();
				Assert.Equal("Aceites del Sur S.A.", formulario.txNombre.Text);
				Assert.Equal("Registro 1 de 12", formulario.lbRegistro.Text);
			}
		}

		[Fact]
		public void BuscaAlInicioDeNombre()
		{
			using (Form1 formulario = Abrir())
			{
				// Searching from the start of the name with "a" keeps 3 records, the last of them
				// "Autocares Norte".
				formulario.txBuscar.Text = "a";
				formulario.btIr1.PerformClick();
				Assert.Equal("Registro 1 de 3", formulario.lbRegistro.Text);
				formulario.btUltimo.PerformClick();
				Assert.Equal("Autocares Norte", formulario.txNombre.Text);
			}
		}

		[Fact]
		public void BuscaEnCualquierLugarDeNombre()
		{
			using (Form1 formulario = Abrir())
			{
				// Searching anywhere in the name with lowercase "norte" still finds "Norte",
				// keeping 4 records.
				formulario.txBuscar.Text = "norte";
				formulario.btIr2.PerformClick();
				Assert.Equal("Registro 1 de 4", formulario.lbRegistro.Text);
				Assert.Equal("Autocares Norte", formulario.txNombre.Text);
			}
		}

		[Fact]
		public void ConLaBusquedaVaciaNoFiltra()
		{
			using (Form1 formulario = Abrir())
			{
				// With an empty box, neither search filters: the count stays at 12.
				formulario.btIr1.PerformClick();
				Assert.Equal("El cuadro de búsqueda está vacío.", formulario.lbPrimera.Text);
				formulario.btIr2.PerformClick();
				Assert.Equal("El cuadro de búsqueda está vacío.", formulario.lbPrimera.Text);
				Assert.Equal("Registro 1 de 12", formulario.lbRegistro.Text);
			}
		}

		[Fact]
		public void QuitaLosFiltrosDeBusqueda()
		{
			using (Form1 formulario = Abrir())
			{
				// With no filter applied it only reports that; after a filter it restores all 12
				// records and empties the search box.
				formulario.BtTodos.PerformClick();
				Assert.Equal("No hay filtros de búsqueda aplicados.\nSe están mostrando todos los registros", formulario.lbPrimera.Text);
				formulario.txBuscar.Text = "norte";
				formulario.btIr2.PerformClick();
				formulario.BtTodos.PerformClick();
				Assert.Equal("Registro 1 de 12", formulario.lbRegistro.Text);
				Assert.Equal("Aceites del Sur S.A.", formulario.txNombre.Text);
				Assert.Equal("", formulario.txBuscar.Text);
			}
		}

		[Fact]
		public void SalirCierraElFormulario()
		{
			// No using block, because the exit button itself must leave the form disposed.
			Form1 formulario = Abrir();
			formulario.btSalir.PerformClick();
			Assert.True(formulario.IsDisposed);
		}

		[Fact(Timeout = 60000)]
		public async Task ElInformeDejaXmlHtmlYPdf()
		{
			string[] archivos = { "500empresas.xml", "500empresas.html", "500empresas.pdf" };
			string todo = null, filtrado = null;
			// The form runs inside Task.Run so the 60-second Timeout can end the test if making
			// the report hangs.
			await Task.Run(() =>
			{
				using (Form1 formulario = Abrir())
				{
					formulario.BtInformeXSL.PerformClick();
					todo = System.IO.File.ReadAllText("500empresas.html");
					// Deleting the first report's files means the files checked afterwards come
					// from the second, filtered run.
					foreach (string archivo in archivos)
					{
						System.IO.File.Delete(archivo);
					}
					formulario.txBuscar.Text = "norte";
					formulario.btIr2.PerformClick();
					formulario.BtInformeXSL.PerformClick();
					filtrado = System.IO.File.ReadAllText("500empresas.html");
				}
			}, TestContext.Current.CancellationToken);
			Assert.All(archivos, archivo => Assert.True(System.IO.File.Exists(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, archivo)), archivo));
			Assert.Contains("Aceites del Sur S.A.", todo);
			Assert.Contains("Jardines Alba", todo);
			// Splitting on "Norte" yields one piece more than its occurrences: 5 pieces mean 4
			// matches, one per kept record.
			Assert.Equal(4, filtrado.Split(new[] { "Norte" }, System.StringSplitOptions.None).Length - 1);
			Assert.DoesNotContain("Aceites del Sur S.A.", filtrado);
		}

		[Fact(Timeout = 60000)]
		public async Task SinLaAgendaCargarDatosAbreOtra()
		{
			// The database is moved to the temp folder so the form opens without it; the finally
			// block puts it back for the other tests.
			string aparte = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "agenda-aparte.mdb");
			System.IO.File.Move(Agenda, aparte);
			try
			{
				await Task.Run(() =>
				{
					using (Form1 formulario = Abrir())
					{
						foreach (System.Windows.Forms.Button boton in new[] { formulario.btAvanzar, formulario.btIr1, formulario.btIr2 })
						{
							formulario.txBuscar.Text = "a";
							boton.PerformClick();
							Assert.Equal("Primero has de cargar la base de datos", formulario.lbPrimera.Text);
						}
						Assert.False(formulario.BtInformeXSL.Enabled);

						// BtCargar opens a modal dialog that blocks PerformClick; this timer still
						// ticks inside the dialog's message loop, fills its focused control with
						// the moved path and presses its accept button.
						var reloj = new System.Windows.Forms.Timer { Interval = 500 };
						reloj.Tick += (origen, evento) =>
						{
							reloj.Stop();
							System.Windows.Forms.Form dialogo = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last();
							dialogo.ActiveControl.Text = aparte;
							((System.Windows.Forms.IButtonControl)dialogo.AcceptButton).PerformClick();
						};
						reloj.Start();
						formulario.BtCargar.PerformClick();
						Assert.Equal("BD: " + aparte, formulario.lbSegunda.Text);
						Assert.Equal("Registro 1 de 12", formulario.lbRegistro.Text);
						Assert.True(formulario.BtInformeXSL.Enabled);

						// A second load attempt is refused with a message once the data is in the
						// DataSet.
						formulario.BtCargar.PerformClick();
						Assert.Equal("La base de datos ya está cargada en el DataSet", formulario.lbPrimera.Text);
					}
				}, TestContext.Current.CancellationToken);
			}
			finally
			{
				System.IO.File.Move(aparte, Agenda);
			}
		}
	}
}
