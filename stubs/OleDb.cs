// Stand-in for the Access engine behind System.Data.OleDb, which Mono leaves unimplemented
// ("OleDb is not implemented"). It holds only the members that Form1 calls, in Form1's namespace
// System.Data.OleDb, and hands the work on to Mono.Data.Sqlite: the file named by "Data Source="
// is opened as an SQLite database, and a missing file is an error, as it is for Access.
// Compiled into the program from source, these types win over System.Data's own (warning CS0436).
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal readonly SqliteConnection conexion = new SqliteConnection();

		public string ConnectionString
		{
			set
			{
				var cadena = new System.Data.Common.DbConnectionStringBuilder();
				cadena.ConnectionString = value;
				conexion.ConnectionString = new SqliteConnectionStringBuilder { DataSource = (string)cadena["Data Source"], FailIfMissing = true }.ConnectionString;
			}
		}

		public void Open()
		{
			conexion.Open();
		}

		public void Close()
		{
			conexion.Close();
		}
	}

	public class OleDbDataAdapter
	{
		internal readonly SqliteDataAdapter adaptador;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			adaptador = new SqliteDataAdapter(selectCommandText, selectConnection.conexion);
		}

		/// <summary>
		/// Gives a SqliteCommand, not the OleDbCommand that System.Data.OleDb's adapter returns.
		/// </summary>
		public SqliteCommand SelectCommand
		{
			get { return adaptador.SelectCommand; }
		}

		public int Fill(System.Data.DataSet dataSet, string srcTable)
		{
			return adaptador.Fill(dataSet, srcTable);
		}

		public int Update(System.Data.DataTable dataTable)
		{
			return adaptador.Update(dataTable);
		}
	}

	public class OleDbCommandBuilder
	{
		private readonly SqliteCommandBuilder constructor;

		public OleDbCommandBuilder(OleDbDataAdapter adapter)
		{
			constructor = new SqliteCommandBuilder(adapter.adaptador);
		}
	}
}
