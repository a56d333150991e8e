/*
 * Starts the whole program through its entry point, with or without command-line arguments, and
 * checks what it shows at launch. Main forwards its arguments to Form1's assembly EntryPoint, and
 * Responder answers the windows that startup opens.
 */
using System.IO;
using System.Windows.Forms;
using solvotro;
using Xunit;

namespace Escandallo.Tests
{
	public class ArranqueTests : Prueba
	{
		/// <summary>
		/// Invoke needs the arguments array as the single element of an object[], which matches a
		/// Main(string[]) entry point; params lets a test write Main("plato", "Postres").
		/// </summary>
		static void Main(params string[] argumentos)
		{
			typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { argumentos });
		}

		[Fact]
		public void SinBaseDeDatosAvisaYTermina()
		{
			// A folder without escandallo.mdf, made current so the program's database check fails.
			string vacia = Directory.CreateDirectory(Path.Combine(Servidor.Carpeta, "vacia")).FullName;
			Directory.SetCurrentDirectory(vacia);
			var vistas = Responder(() => Main(), Contestar(DialogResult.OK));
			Assert.Equal("No hay base de datos en este directorio...", vistas[0]);
		}

		[Fact]
		public void ListaTable1YGuardaElTamanoDeLaVentana()
		{
			Bd("INSERT INTO Table1 (Producto,Medidas,Precio) VALUES ('Harina','Kilo/s',0.8), ('Aceite de Oliva','Litro/s',4.5)");
			// The test checks that the window opens at the saved height of 400 and that its new
			// height of 500 is written back when it closes.
			Ventanas.SetValue("Form1_CurrSizeX", 660);
			Ventanas.SetValue("Form1_CurrSizeY", 400);
			string[] filas = null;
			int alto = 0;
			Responder(() => Main(), f =>
			{
				filas = Filas(Campo<ListView>(f, "listView1"));
				alto = f.Height;
				f.Height = 500;
				f.Close();
			});
			// The list comes out sorted by product name, not in insertion order, with prices at
			// two decimals and the euro sign from the registry.
			Assert.Equal(new[] { "Aceite de Oliva|Litro/s|4.50 €", "Harina|Kilo/s|0.80 €" }, filas);
			Assert.Equal(400, alto);
			Assert.Equal(500, (int)Ventanas.GetValue("Form1_CurrSizeY"));
		}
	
		[Fact]
		public void LasOrdenesAbrenGruposPlatoYReceta()
		{
			Bd("INSERT INTO Table3 (Materiales) VALUES ('Carnes'), ('Postres')");
			Bd("INSERT INTO Table2 (Plato,Ingredientes) VALUES ('Tarta','500*Gramo/s*Harina\n3*Unidad*Huevos\n')");
			// The recipe row borrows the dish's Id, which the database assigns on insert, by
			// selecting it from Table2.
			Bd("INSERT INTO Table5 (Id,Elaboracion,Primavera,Verano,Otoño,Invierno) SELECT Id,'Mezclar y hornear',1,0,1,0 FROM Table2");
			Assert.Equal("Grupos de Productos", Responder(() => Main("grupos"), Cerrar)[0]);
			string grupo = null;
			Responder(() => Main("plato", "Postres"), f =>
			{
				grupo = Campo<ComboBox>(f, "TipodePlato").Text;
				f.Close();
			});
			Assert.Equal("Postres", grupo);
			string receta = null;
			Responder(() => Main("receta", "Tarta"), f =>
			{
				receta = Campo<Control>(f, "reportViewer1").Controls[0].Text;
				f.Close();
			});
			Assert.Contains("[solvotro_ChannelInfo2]", receta);
			// The report shows the stored '*' separators as spaces and lists the seasons marked 1
			// one per line.
			Assert.Contains("Elaboracion: Mezclar y hornear\r\nIngredientes: 500 Gramo/s Harina\n3 Unidad Huevos\n\r\nTemporadas:  Primavera \n Otoño \n", receta);
		}
	}
}
