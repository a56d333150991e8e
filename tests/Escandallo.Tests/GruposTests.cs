/*
 * Tests the Materiales window, which edits the dish groups kept in Table3, by pressing its buttons
 * and keys and reading its grid. The constructor seeds two groups and one dish in Carnes, then
 * shows the window. Dispose closes it after each test, and Prueba empties the tables before the
 * next one. Grupos reads the names in the grid, and Elegir moves the current cell to a named
 * group, so that the Modificar and Borrar handlers act on that group.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using solvotro;
using Xunit;

namespace Escandallo.Tests
{
	/// <summary>The groups window, Materiales, through its own handlers.</summary>
	public class GruposTests : Prueba, IDisposable
	{
		readonly Materiales ventana;

		public GruposTests()
		{
			Bd("INSERT INTO Table3 (Materiales) VALUES ('Carnes'), ('Postres')");
			// Filete uses Carnes, so Carnes counts as in use when deleting, and it must follow a
			// rename.
			Bd("INSERT INTO Table2 (Plato,Material) VALUES ('Filete','Carnes')");
			ventana = new Materiales();
			ventana.Show();
		}

		public void Dispose()
		{
			ventana.Close();
		}

		string[] Grupos()
		{
			// Cells[0] holds the group name. The blank new-entry row is skipped, so an empty grid
			// gives an empty array.
			return Campo<DataGridView>(ventana, "dataGridView1").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value).ToArray();
		}

		void Elegir(string grupo)
		{
			DataGridView rejilla = Campo<DataGridView>(ventana, "dataGridView1");
			// First throws if no row holds that name, which fails the test at once.
			rejilla.CurrentCell = rejilla.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == grupo).Cells[0];
		}

		[Fact]
		public void AnadeConBotonYConEnterYRechazaVacioYRepetido()
		{
			TextBox nombre = Campo<TextBox>(ventana, "NombreGrupo");
			nombre.Text = "Arroces";
			Pulsar(ventana, "Validar");
			nombre.Text = "Pescados";
			// Enter must be consumed by the handler, and it adds the group just as the Validar
			// button does.
			Assert.True(Tecla(nombre, '\r').Handled);
			Assert.Equal(new[] { "Carnes", "Postres", "Arroces", "Pescados" }, Grupos());
			Assert.Equal("", nombre.Text);

			Assert.Equal("No pueden quedar campos vacios...\nTienes que dar un nombre al plato.", Responder(() => Pulsar(ventana, "Validar"), Contestar(DialogResult.OK))[0]);
			// Lower case still matches Postres, so the duplicate check ignores case.
			nombre.Text = "postres";
			Assert.Equal("Existe un Grupo Identico en la Base de Datos...", Responder(() => Tecla(nombre, '\r'), Contestar(DialogResult.OK))[0]);
			// There are still four rows, so neither refused entry reached the table.
			Assert.Equal(4, Bd("SELECT * FROM Table3").Rows.Count);
		}

		[Fact]
		public void RenombraYLosPlatosLoSiguen()
		{
			Elegir("Carnes");
			// The rename dialog is CambiarPlato; the new name is set and accepted inside the
			// answer, while the dialog is still open.
			Responder(() => Pulsar(ventana, "Modificar"), f =>
			{
				((CambiarPlato)f).TProducto = "Carnes rojas";
				Pulsar(f, "Aceptar");
			});
			Assert.Equal(new[] { "Carnes rojas", "Postres" }, Grupos());
			// The dish row in Table2 now names the new group.
			Assert.Equal("Carnes rojas", Bd("SELECT Material FROM Table2").Rows[0][0]);

			Elegir("Postres");
			Responder(() => Pulsar(ventana, "Modificar"), f => Pulsar(f, "Cancelar"));
			Assert.Equal(new[] { "Carnes rojas", "Postres" }, Grupos());
		}

		[Fact]
		public void NoBorraUnGrupoEnUsoYBorraTrasAceptar()
		{
			Elegir("Carnes");
			// One dish uses Carnes, so the deletion is refused and the message gives the count.
			Assert.StartsWith("No puede borrar un Material que esta siendo\nusado en 1 plato/s", Responder(() => Pulsar(ventana, "Borrar"), Contestar(DialogResult.OK))[0]);
			Elegir("Postres");
			// Cancel on the confirmation keeps the group, while OK below removes it.
			Responder(() => Pulsar(ventana, "Borrar"), Contestar(DialogResult.Cancel));
			Assert.Equal(new[] { "Carnes", "Postres" }, Grupos());
			Elegir("Postres");
			Responder(() => Pulsar(ventana, "Borrar"), Contestar(DialogResult.OK));
			Assert.Equal(new[] { "Carnes" }, Grupos());
		}
	}
}
