/*
 * Tests the Plato window, which builds a dish from ingredients and prices it, by driving the
 * window and the dialogs it opens. The constructor seeds two products and two groups, and it sets
 * the registry to VAT 10 %, VAT off and Deslizar off before the window is created. Anadir presses
 * button1 and answers two dialogs in turn. In the product picker it selects a row and presses
 * Elegir, and in the quantity dialog button2 prices the quantity and button1 accepts it.
 * Ingredientes adds 500 g of flour and 3 eggs and names the dish Tarta.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using solvotro;
using Xunit;

namespace Escandallo.Tests
{
	/// <summary>The new dish window, Plato, with Creacion, Medidas and Receta answered as a user would.</summary>
	public class PlatoTests : Prueba, IDisposable
	{
		readonly Plato ventana;

		public PlatoTests()
		{
			Bd("INSERT INTO Table1 (Producto,Medidas,Precio) VALUES ('Harina','Kilo/s',0.8), ('Huevos','Docena/s',2.4)");
			Bd("INSERT INTO Table3 (Materiales) VALUES ('Carnes'), ('Postres')");
			Ventanas.SetValue("IVA", 10);
			Ventanas.SetValue("AplicarIva", false);
			Ventanas.SetValue("Deslizar", false);
			ventana = new Plato("Postres");
			ventana.Show();
		}

		public void Dispose()
		{
			ventana.Close();
		}

		/// <summary>
		/// When plato is null, the fixture's window is used.
		/// </summary>
		void Anadir(string producto, string cantidad, string medida, Plato plato = null)
		{
			// The quantity dialog opens from inside the first answer, so the second answer takes
			// it.
			Responder(() => Pulsar(plato ?? ventana, "button1"), creacion =>
			{
				Campo<ListView>(creacion, "listView1").Items.Cast<ListViewItem>().First(i => i.Text == producto).Selected = true;
				Pulsar(creacion, "Elegir");
			}, medidas =>
			{
				Campo<TextBoxNumero>(medidas, "Cantidades").Text = cantidad;
				Campo<ComboBox>(medidas, "MedidaCombo").Text = medida;
				Pulsar(medidas, "button2");
				Pulsar(medidas, "button1");
			});
		}

		string Caja(string nombre)
		{
			return Campo<TextBox>(ventana, nombre).Text;
		}

		void Ingredientes()
		{
			Anadir("Harina", "500", "Gramo/s");
			Anadir("Huevos", "3", "Unidad");
			Campo<TextBox>(ventana, "NombrePlato").Text = "Tarta";
		}

		[Fact]
		public void SumaLosIngredientesYCalculaRacionesEIva()
		{
			Ingredientes();
			// 500 g of flour at 0.80 €/kg is 0.40 €, and 3 eggs at 2.40 € a dozen are 0.60 €.
			Assert.Equal(new[] { "500|Gramo/s|Harina|0.40 €", "3|Unidad|Huevos|0.60 €" }, Filas(Campo<ListView>(ventana, "listView1")));
			// The rows add up to 0.40 + 0.60 = 1.00 €.
			Assert.Equal("1.00 €", Caja("PrecioBruto"));
			// A multiplier of 3 gives a price of 3.00 €, and a margin of 3.00 − 1.00 = 2.00 €.
			Campo<NumericUpDown>(ventana, "Multiplica").Value = 3;
			Assert.Equal("3.00 €", Caja("PrecioScandallo"));
			Assert.Equal("2.00 €", Caja("Beneficio"));
			Campo<NumericUpDown>(ventana, "TotalRacione").Value = 2;
			// With two portions each value is halved: cost 0.50, price 1.50, margin 1.00.
			Assert.Equal("0.50 €|1.50 €|1.00 €", Caja("RacionBruto") + "|" + Caja("PrecioRacion") + "|" + Caja("GanaRacion"));
			// With VAT at 10 % on, 1.50 × 1.1 = 1.65 per portion and 3.00 × 1.1 = 3.30 for the
			// whole dish.
			Clic(Campo<CheckBox>(ventana, "Iva"));
			Assert.Equal("1.65 €", Caja("PrecioRacion"));
			Assert.Equal("3.30 €", Caja("PrecioScandallo"));
			// In percentage mode at 50 %, 1.00 × 1.5 = 1.50, which is 1.65 with VAT. The margin
			// before VAT is 1.50 − 1.00 = 0.50.
			Campo<RadioButton>(ventana, "radioButton1").Checked = true;
			Campo<NumericUpDown>(ventana, "TantoporCiento").Value = 50;
			Assert.Equal("1.65 €", Caja("PrecioScandallo"));
			Assert.Equal("0.50 €", Caja("Beneficio"));

			// The selection is cleared first, so glassButton1 removes only the egg row.
			Campo<ListView>(ventana, "listView1").SelectedItems.Clear();
			Campo<ListView>(ventana, "listView1").Items[1].Selected = true;
			Pulsar(ventana, "glassButton1");
			Assert.Equal(new[] { "500|Gramo/s|Harina|0.40 €" }, Filas(Campo<ListView>(ventana, "listView1")));
			Assert.Equal("0.40 €", Caja("PrecioBruto"));

			// With no currency stored, the VAT is charged all the same.
			Ventanas.DeleteValue("Moneda");
			using (Plato sinMoneda = new Plato("Postres"))
			{
				sinMoneda.Show();
				Anadir("Harina", "550", "Gramo/s", sinMoneda);
				// 550 g at 0.80 €/kg is 0.44, followed by a space and an empty symbol.
				Assert.Equal("0.44 ", Campo<TextBox>(sinMoneda, "PrecioBruto").Text);
				Clic(Campo<CheckBox>(sinMoneda, "Iva"));
				// 0.44 × 1.1 = 0.484, shown rounded to 0.48.
				Assert.Equal("0.48 ", Campo<TextBox>(sinMoneda, "PrecioScandallo").Text);
			}
		}

		[Fact]
		public void GuardaElPlatoYUnaFilaPorIngrediente()
		{
			// A kilo of flour goes in first and is removed later through row 0, so only the two
			// rows added by Ingredientes are saved.
			Anadir("Harina", "1", "Kilo/s");
			Ingredientes();
			Campo<NumericUpDown>(ventana, "Multiplica").Value = 3;
			Campo<NumericUpDown>(ventana, "TotalRacione").Value = 2;
			Campo<ListView>(ventana, "listView1").Items[0].Selected = true;
			Pulsar(ventana, "glassButton1");
			Pulsar(ventana, "Guardar");
			Assert.False(ventana.Visible);
			var plato = Bd("SELECT * FROM Table2").Rows.Cast<System.Data.DataRow>().Single();
			// Skip(1) drops the generated Id. Next come the name, the ingredients as
			// quantity*unit*name lines, Tanto false, Multiplicar true, TantoValor 0,
			// MultiplicarValor 3, 2 portions and the group.
			Assert.Equal("Tarta|500*Gramo/s*Harina\n3*Unidad*Huevos\n|False|True|0,0000|3,0000|2,0000|Postres",
				string.Join("|", plato.ItemArray.Skip(1)));
			// Table4 gets one row for each ingredient, keyed by the dish's Id.
			Assert.Equal(new[] { plato["Id"] + "|500,0000|Gramo/s|Harina", plato["Id"] + "|3,0000|Unidad|Huevos" },
				Bd("SELECT * FROM Table4").Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)));
		}

		[Fact]
		public void AnadirRecetaGuardaYEscribeLaElaboracion()
		{
			Ingredientes();
			// button2 opens the recipe dialog. After its Guardar, Table2 holds Tarta and Table4
			// holds its two ingredients.
			Responder(() => Pulsar(ventana, "button2"), receta =>
			{
				Campo<RichTextBox>(receta, "Elaboracion").Text = "Batir los huevos.\nHornear 30 minutos.";
				Campo<CheckBox>(receta, "Primavera").Checked = true;
				Campo<CheckBox>(receta, "Otono").Checked = true;
				Pulsar(receta, "Guardar");
			});
			object id = Bd("SELECT Id FROM Table2 WHERE Plato = 'Tarta'").Rows[0][0];
			// The seasons are read as Primavera, Verano, Otoño, Invierno, so the ticked spring and
			// autumn come back True.
			Assert.Equal(id + "|True|False|True|False", string.Join("|", Bd("SELECT Id,Primavera,Verano,Otoño,Invierno FROM Table5").Rows[0].ItemArray));
			Assert.Equal(2, Bd("SELECT * FROM Table4").Rows.Count);
			// Reporte2 loads the recipe by dish name, and its bound text starts with what was
			// typed.
			using (Reporte2 reporte = new Reporte2("Tarta"))
			{
				reporte.Show();
				Assert.StartsWith("Batir los huevos.\nHornear 30 minutos.", ((ChannelInfo2)Campo<BindingSource>(reporte, "ChannelInfo2BindingSource").DataSource).Elaboracion);
			}
		}

		[Fact]
		public void VolverSinGuardarPreguntaSiHayDatosYGuardaLosAjustes()
		{
			// Leaving the window stores the VAT rate and the Deslizar box in the registry.
			Campo<NumericUpDown>(ventana, "CambiaIva").Value = 21;
			Clic(Campo<CheckBox>(ventana, "checkBox1"));
			// Ticking checkBox1 turns on scrolling for panel1.
			Assert.True(Campo<Panel>(ventana, "panel1").AutoScroll);
			Campo<TextBox>(ventana, "NombrePlato").Text = "Tarta";
			// A name was typed, so the window asks before closing, and No keeps it open.
			Responder(() => Pulsar(ventana, "Volcer"), Contestar(DialogResult.No));
			Assert.True(ventana.Visible);
			var vistas = Responder(() => Pulsar(ventana, "Volcer"), Contestar(DialogResult.Yes));
			Assert.Equal("Hay Datos introducidos nuevos..\nQuiere salir sin Guardar ?...", vistas[0]);
			Assert.False(ventana.Visible);
			// Leaving without saving wrote no dish.
			Assert.Equal(0, Bd("SELECT * FROM Table2").Rows.Count);
			Assert.Equal("21|True", Ventanas.GetValue("IVA") + "|" + Ventanas.GetValue("Deslizar"));
		}

		[Fact]
		public void MedidasCalculaElCosteODiceQueNoSonCompatibles()
		{
			Bd("INSERT INTO Table1 (Producto,Medidas,Precio) VALUES ('Aceite','Litro/s',3)");
			using (Medidas medidas = new Medidas("Aceite"))
			{
				medidas.Show();
				Campo<TextBoxNumero>(medidas, "Cantidades").Text = "33";
				Campo<ComboBox>(medidas, "MedidaCombo").Text = "Centilitro/s";
				// 33 cl is 0.33 l, and 0.33 × 3 = 0.99 €.
				Pulsar(medidas, "button2");
				Assert.Equal("0.99 €", medidas.TPrecio);
				Campo<ComboBox>(medidas, "MedidaCombo").Text = "Kilo/s";
				// Kilograms cannot be converted from litres, so a message is shown instead of a
				// price.
				Assert.Equal("Las medidas no son compatibles.Uselas correctamente", Responder(() => Pulsar(medidas, "button2"), Contestar(DialogResult.OK))[0]);
				// Enter on incompatible units says so and leaves the dialog open; a quantity that is
				// no number is not taken.
				Assert.Equal("Las medidas no son compatibles.Uselas correctamente", Responder(() => Tecla(Campo<TextBoxNumero>(medidas, "Cantidades"), '\r'), Contestar(DialogResult.OK))[0]);
				Assert.True(medidas.Visible);
				Campo<ComboBox>(medidas, "MedidaCombo").Text = "Centilitro/s";
				Campo<TextBoxNumero>(medidas, "Cantidades").Text = ",";
				// Responder with no answers fails if any window opens, so a lone comma brings
				// neither a message nor a price.
				Responder(() => { Pulsar(medidas, "button2"); Tecla(Campo<TextBoxNumero>(medidas, "Cantidades"), '\r'); });
				Assert.True(medidas.Visible);
			}
			// Enter prices units of a product bought by the dozen, as Calcular does.
			using (Medidas medidas = new Medidas("Huevos"))
			{
				medidas.Show();
				Campo<TextBoxNumero>(medidas, "Cantidades").Text = "3";
				Campo<ComboBox>(medidas, "MedidaCombo").Text = "Unidad";
				// Three eggs from a dozen at 2.40 cost 2.40 / 12 × 3 = 0.60 €.
				Responder(() => Tecla(Campo<TextBoxNumero>(medidas, "Cantidades"), '\r'));
				Assert.Equal("0.60 €", medidas.TPrecio);
			}
			// A product no longer in the table has no unit to convert from.
			using (Medidas medidas = new Medidas("Azúcar"))
			{
				medidas.Show();
				Campo<TextBoxNumero>(medidas, "Cantidades").Text = "1";
				// Azúcar is not in Table1, so pricing ends in the incompatibility message.
				Assert.Equal("Las medidas no son compatibles.Uselas correctamente", Responder(() => Pulsar(medidas, "button2"), Contestar(DialogResult.OK))[0]);
			}
		}
	}
}
