/*
 * Tests Form1, the price list of ingredients kept in Table1, by filling its fields and pressing
 * its buttons as a user would. Abrir seeds products at 2 per Kilo/s and shows the window. Escribir
 * fills in the name, quantity and total price, and Elegir selects a row for button1 (modify) or
 * Borrar. Responder answers the dialogs that the handlers open. Results are checked both in the
 * database and in the ListView rows.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using solvotro;
using Xunit;

namespace Escandallo.Tests
{
	/// <summary>The ingredient window, Form1, through its own handlers.</summary>
	public class IngredientesTests : Prueba, IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each Fact, so each test gets its own window, which
		/// Dispose closes.
		/// </summary>
		readonly Form1 ventana = new Form1();

		void Abrir(params string[] productos)
		{
			foreach (string producto in productos)
				Bd("INSERT INTO Table1 (Producto,Medidas,Precio) VALUES (@p0,'Kilo/s',2)", producto);
			ventana.Show();
		}

		void Escribir(string producto, string cantidad, string precio)
		{
			Campo<TextBox>(ventana, "ProductoText").Text = producto;
			Campo<TextBoxNumero>(ventana, "Cantidad").Text = cantidad;
			Campo<TextBoxNumero>(ventana, "PrecioText").Text = precio;
		}

		void Elegir(string producto)
		{
			Campo<ListView>(ventana, "listView1").Items.Cast<ListViewItem>().First(i => i.Text == producto).Selected = true;
		}

		string[] Lista()
		{
			return Filas(Campo<ListView>(ventana, "listView1"));
		}

		public void Dispose()
		{
			ventana.Close();
		}

		[Fact]
		public void AnadeConElPrecioPorUnidad()
		{
			Abrir();
			// Three units for 6 give a stored price of 2, because the price typed is for the whole
			// quantity.
			Escribir("Harina", "3", "6");
			Pulsar(ventana, "button3");
			// Half a litre for 4 stores 8 per litre.
			Escribir("Leche", "0,5", "4");
			Campo<ComboBox>(ventana, "MedidasCombo").Text = "Litro/s";
			Assert.True(Tecla(Campo<TextBoxNumero>(ventana, "PrecioText"), '\r').Handled);
			// Precio comes back with four decimals, and the rows are sorted by name.
			Assert.Equal(new[] { "Harina|Kilo/s|2,0000", "Leche|Litro/s|8,0000" },
				Bd("SELECT * FROM Table1 ORDER BY Producto").Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2]));
			// The list shows two decimals with a point, followed by the euro sign from the
			// registry.
			Assert.Contains("Leche|Litro/s|8.00 €", Lista());

			Escribir("Jamón del Duque", "1", "30");
			var vistas = Responder(() => Pulsar(ventana, "button3"), Cerrar);
			// This product name opens a window titled Gitano, which the answer closes.
			Assert.Equal("Gitano", vistas[0]);
		}

		[Fact]
		public void RechazaCamposVaciosPrecioCeroYNombreRepetido()
		{
			Abrir("Harina");
			Escribir("", "1", "5");
			Assert.Equal("No pueden quedar campos vacios...", Responder(() => Pulsar(ventana, "button3"), Contestar(DialogResult.OK))[0]);
			Escribir("Sal", "", "5");
			Assert.Equal("No pueden quedar campos vacios...", Responder(() => Pulsar(ventana, "button3"), Contestar(DialogResult.OK))[0]);
			Escribir("Sal", "1", "0");
			Assert.Equal("El precio no puede ser 0 € , o inferior", Responder(() => Pulsar(ventana, "button3"), Contestar(DialogResult.OK))[0]);
			// HARINA matches the existing Harina regardless of case.
			Escribir("HARINA", "2", "5");
			Assert.Equal("Existe un Campo Identico en la Base de Datos...", Responder(() => Pulsar(ventana, "button3"), Contestar(DialogResult.OK))[0]);
			// Only Harina is stored, so none of the refused entries was saved.
			Assert.Equal(1, Bd("SELECT * FROM Table1").Rows.Count);
			// The name corrected, the same price and quantity go in again.
			Campo<TextBox>(ventana, "ProductoText").Text = "Sal";
			Pulsar(ventana, "button3");
			// The quantity 2 and price 5 left in the fields give 5 / 2 = 2.5.
			Assert.Equal("2,5000", Bd("SELECT Precio FROM Table1 WHERE Producto = 'Sal'").Rows[0][0].ToString());
		}

		[Fact]
		public void ModificaLaFilaYElNombreLlegaALosPlatos()
		{
			Abrir("Harina");
			// Used in 120 dishes, more than the 100 connections that SqlClient pools.
			Bd("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 120) INSERT INTO Table4 (Id,Cantidades,Medidas,Ingrediente) SELECT i,0.5,'Kilo/s','Harina' FROM n");
			Elegir("Harina");
			// button1 opens the Cambiar dialog filled from the selected row, with its price shown
			// as 2.
			Responder(() => Pulsar(ventana, "button1"), f =>
			{
				Cambiar cambiar = (Cambiar)f;
				Assert.Equal("2", cambiar.TPrecio);
				cambiar.TProducto = "Harina de trigo";
				cambiar.TMedidas = "Gramo/s";
				cambiar.TPrecio = "2,5";
				Pulsar(cambiar, "Aceptar");
			});
			Assert.Equal("Harina de trigo|Gramo/s|2,5000", string.Join("|", Bd("SELECT * FROM Table1").Rows[0].ItemArray));
			// All 120 Table4 rows follow the rename, so renaming across many dishes must not run
			// out of pooled connections.
			Assert.Equal(120, Bd("SELECT * FROM Table4 WHERE Ingrediente = 'Harina de trigo'").Rows.Count);
			Assert.Equal(new[] { "Harina de trigo|Gramo/s|2.50 €" }, Lista());

			Elegir("Harina de trigo");
			// A lone comma as the price is not a number. Aceptar then shows a message, which the
			// second answer takes, and Cancelar leaves the row unchanged.
			Responder(() => Pulsar(ventana, "button1"), f =>
			{
				((Cambiar)f).TPrecio = ",";
				Pulsar(f, "Aceptar");
				Pulsar(f, "Cancelar");
			}, Contestar(DialogResult.OK));
			Assert.Equal("Harina de trigo|Gramo/s|2,5000", string.Join("|", Bd("SELECT * FROM Table1").Rows[0].ItemArray));

			// SQL Server refuses a price past what Precio DECIMAL(18,4) holds; this trigger refuses it here.
			Bd("CREATE TRIGGER Desborde BEFORE INSERT ON Table1 WHEN NEW.Precio >= 100000000000000 BEGIN SELECT RAISE(ABORT, 'Arithmetic overflow'); END");
			try
			{
				Elegir("Harina de trigo");
				// The SqlException passes out of the Aceptar handler and through Responder to the
				// test.
				Assert.Throws<SqlException>(() => Responder(() => Pulsar(ventana, "button1"), f =>
				{
					((Cambiar)f).TPrecio = "100000000000000";
					Pulsar(f, "Aceptar");
				}));
			}
			finally
			{
				// Dropped in finally, so the trigger is gone after this test even if the assertion
				// fails.
				Bd("DROP TRIGGER Desborde");
			}
			// The refused change left the row as it was.
			Assert.Equal("Harina de trigo|Gramo/s|2,5000", string.Join("|", Bd("SELECT * FROM Table1").Rows[0].ItemArray));
		}

		[Fact]
		public void BorraSoloLoQueNingunPlatoUsaTrasConfirmar()
		{
			Abrir("Harina", "Sal");
			// One dish uses Harina through Table4's Ingrediente column.
			Bd("INSERT INTO Table4 (Id,Cantidades,Medidas,Ingrediente) VALUES (1,0.5,'Kilo/s','Harina')");
			Elegir("Harina");
			var vistas = Responder(() => Pulsar(ventana, "Borrar"), Contestar(DialogResult.OK));
			Assert.StartsWith("No puede borrar un ingrediente que esta siendo\nusado en 1 plato/s", vistas[0]);
			Elegir("Sal");
			// No on the confirmation keeps Sal, and Yes below deletes it.
			Responder(() => Pulsar(ventana, "Borrar"), Contestar(DialogResult.No));
			Assert.Equal(2, Bd("SELECT * FROM Table1").Rows.Count);
			Elegir("Sal");
			Responder(() => Pulsar(ventana, "Borrar"), Contestar(DialogResult.Yes));
			Assert.Equal("Harina", Bd("SELECT Producto FROM Table1").Rows.Cast<System.Data.DataRow>().Single()[0]);
			Assert.Equal(new[] { "Harina|Kilo/s|2.00 €" }, Lista());
		}

		[Fact]
		public void LaBusquedaAutomaticaFiltraYSeGuarda()
		{
			Abrir("Harina", "Huevos", "Sal");
			// Clic raises the checkbox's click and turns automatic search on, after Prueba turned
			// it off.
			Clic(Campo<CheckBox>(ventana, "Busqueda"));
			// With search on, typing alone filters the list, and 'h' matches Harina and Huevos
			// regardless of case.
			Campo<TextBox>(ventana, "ProductoText").Text = "h";
			Assert.Equal(new[] { "Harina|Kilo/s|2.00 €", "Huevos|Kilo/s|2.00 €" }, Lista());
			// button4 clears the field, and the list shows all three products again.
			Pulsar(ventana, "button4");
			Assert.Equal("", Campo<TextBox>(ventana, "ProductoText").Text);
			Assert.Equal(3, Lista().Length);
			// A new Form1 finds the box already checked, so the choice was saved.
			using (Form1 otra = new Form1())
			{
				Assert.True(Campo<CheckBox>(otra, "Busqueda").Checked);
			}
		}

		[Fact]
		public void ImprimeLaListaDePrecios()
		{
			Abrir("Harina");
			string informe = null;
			Responder(() => Pulsar(ventana, "button6"), f =>
			{
				// The report viewer holds its text in its only child control.
				informe = Campo<Control>(f, "reportViewer1").Controls[0].Text;
				f.Close();
			});
			// The data source is named after the dataset and the table.
			Assert.Contains("[escandalloDataSet1_Table1]", informe);
			Assert.Contains("Producto: Harina\r\nMedidas: Kilo/s\r\nPrecio: 2", informe);
		}

		[Fact]
		public void LaCalculadoraArrancaCalcExe()
		{
			Abrir();
			// The stubs folder goes first on PATH, with ':' as the separator, so the calc found
			// there is the one that button5 starts.
			Environment.SetEnvironmentVariable("PATH", Path.Combine(Servidor.Bin, "..", "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
			Pulsar(ventana, "button5");
			Process calculadora = null;
			// The loop checks up to 50 times at 100 ms, about five seconds, for a process whose
			// name ends in calc.
			for (int i = 0; i < 50 && calculadora == null; i++, Thread.Sleep(100))
				calculadora = Process.GetProcesses().FirstOrDefault(p => p.ProcessName.EndsWith("calc", StringComparison.OrdinalIgnoreCase));
			Assert.NotNull(calculadora);
			// The process is killed so it does not outlive the test.
			calculadora.Kill();
		}

		[Fact]
		public void LaImagenDelPieAbreActualiza()
		{
			Abrir();
			string texto = null;
			// The picture box has no PerformClick, so Clic raises its click, which opens the
			// window titled Actualiza.
			var vistas = Responder(() => Clic(Campo<PictureBox>(ventana, "pictureBox1")), f =>
			{
				texto = Campo<Label>(f, "label1").Text;
				Pulsar(f, "Cerrar");
			});
			Assert.Equal("Actualiza", vistas[0]);
			Assert.StartsWith("SOLVOTRO ", texto);
		}

		[Fact]
		public void ElPrecioSoloAdmiteUnNumero()
		{
			// The box is built on its own, outside any form, to test only the key filter.
			TextBoxNumero precio = new TextBoxNumero { Text = "12" };
			Assert.True(Tecla(precio, 'a').Handled);
			Assert.False(Tecla(precio, '5').Handled);
			Assert.False(Tecla(precio, ',').Handled);
			Assert.False(Tecla(precio, '\b').Handled);
			precio.Text = "12,5";
			// A second comma is refused once the text already holds one.
			Assert.True(Tecla(precio, ',').Handled);
			char recibida = ' ';
			// Enter is not handled by the box, so it reaches a KeyPress handler attached to it.
			precio.KeyPress += (s, e) => recibida = e.KeyChar;
			Assert.False(Tecla(precio, '\r').Handled);
			Assert.Equal('\r', recibida);
		}
	}
}
