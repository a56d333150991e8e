/*
 * Builds in code the tables that the report windows bind to, and fills them from the database over
 * SqlClient. The dataset constructor adds four DataTables through Tabla, and the Table1, Table2,
 * Table5 and Table7 properties look those tables up by name. Each adapter class passes a fixed
 * SELECT, with at most one parameter, to the shared Llenar. Llenar opens a SqlDataAdapter on the
 * connection string held in the program's settings and, if asked to, clears the target table
 * first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace solvotro
{
	/// <summary>
	/// The tables that the reports read, with the schema's columns. Their table adapters are in
	/// escandalloDataSet1TableAdapters.
	/// </summary>
	public class escandalloDataSet1 : DataSet
	{
		public escandalloDataSet1()
		{
			Tabla("Table1", "Producto", typeof(string), "Medidas", typeof(string), "Precio", typeof(decimal));
			Tabla("Table2", "Id", typeof(int), "Plato", typeof(string), "Ingredientes", typeof(string), "Tanto", typeof(bool),
				"Multiplicar", typeof(bool), "TantoValor", typeof(decimal), "MultiplicarValor", typeof(decimal),
				"Raciones", typeof(decimal), "Material", typeof(string));
			Tabla("Table5", "Id", typeof(int), "Elaboracion", typeof(string), "Primavera", typeof(bool), "Verano", typeof(bool),
				"Otoño", typeof(bool), "Invierno", typeof(bool));
			Tabla("Table7", "Id", typeof(int), "Proveedores", typeof(string));
		}

		/// <summary>
		/// Columns come in pairs: an even index holds the column name and the next index its Type.
		/// So ("Table7", "Id", typeof(int), "Proveedores", typeof(string)) gives two columns, and
		/// the array must hold an even count.
		/// </summary>
		void Tabla(string nombre, params object[] columnas)
		{
			DataTable tabla = Tables.Add(nombre);
			for (int i = 0; i < columnas.Length; i += 2)
			{
				tabla.Columns.Add((string)columnas[i], (Type)columnas[i + 1]);
			}
		}

		/// <summary>
		/// Each call looks the table up by name, so these names must match the ones passed to Tabla
		/// in the constructor.
		/// </summary>
		public DataTable Table1 { get { return Tables["Table1"]; } }
		public DataTable Table2 { get { return Tables["Table2"]; } }
		public DataTable Table5 { get { return Tables["Table5"]; } }
		public DataTable Table7 { get { return Tables["Table7"]; } }
	}

	/// <summary>The second DataSet that the report windows create; it holds no tables.</summary>
	public class escandalloDataSet : DataSet
	{
	}
}

namespace solvotro.escandalloDataSet1TableAdapters
{
	/// <summary>Fills a table of escandalloDataSet1 from the database of the connection setting.</summary>
	public abstract class Adaptador : Component
	{
		/// <summary>
		/// When false, Fill adds the fetched rows to whatever the table already holds; these tables
		/// have no primary key to merge rows on.
		/// </summary>
		public bool ClearBeforeFill { get; set; }

		/// <summary>
		/// A null parametro means a query with no parameter. Otherwise valor is bound under that
		/// name, so the sql text must use the same name. The result is the number of rows added.
		/// </summary>
		protected int Llenar(DataTable tabla, string sql, string parametro, object valor)
		{
			SqlDataAdapter adaptador = new SqlDataAdapter(sql, Properties.Settings.Default.escandalloConnectionString);
			if (parametro != null)
			{
				adaptador.SelectCommand.Parameters.Add(new SqlParameter(parametro, valor));
			}
			if (ClearBeforeFill)
			{
				tabla.Clear();
			}
			return adaptador.Fill(tabla);
		}
	}

	public class Table1TableAdapter : Adaptador
	{
		public int Fill(DataTable dataTable)
		{
			return Llenar(dataTable, "SELECT * FROM Table1", null, null);
		}
	}

	public class Table2TableAdapter : Adaptador
	{
		/// <summary>
		/// Only rows whose Plato equals the given name are read; no match leaves the table as it
		/// was, or empty after a clear.
		/// </summary>
		public int Fill(DataTable dataTable, string Plato)
		{
			return Llenar(dataTable, "SELECT * FROM Table2 WHERE Plato = @Plato", "@Plato", Plato);
		}
	}

	public class Table5TableAdapter : Adaptador
	{
		/// <summary>
		/// The short Id is boxed into a SqlParameter, whose SQL type is inferred from the value.
		/// </summary>
		public int Fill(DataTable dataTable, short Id)
		{
			return Llenar(dataTable, "SELECT * FROM Table5 WHERE Id = @Id", "@Id", Id);
		}
	}

	public class Table7TableAdapter : Adaptador
	{
		public int Fill(DataTable dataTable)
		{
			return Llenar(dataTable, "SELECT * FROM Table7", null, null);
		}
	}
}
