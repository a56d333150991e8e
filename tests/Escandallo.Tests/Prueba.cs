using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Escandallo.Tests
{
	/// <summary>
	/// The SQL Server stand-in on a fresh database in a folder of its own, which is also the
	/// current directory (Form1 looks for escandallo.mdf there). The program's connection setting
	/// is pointed at it: under the test runner, Mono's settings provider finds no entry assembly and
	/// so no App.config.
	/// </summary>
	public class Servidor : IDisposable
	{
		public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
		public static readonly string Carpeta = Path.Combine(Path.GetTempPath(), "escandallo-" + Guid.NewGuid().ToString("N"));
		readonly Process proceso;

		public Servidor()
		{
			Directory.CreateDirectory(Carpeta);
			string servidor = Path.Combine(Bin, "..", "stubs", "SqlServer", "bin", "SqlServer.dll");
			proceso = Process.Start(new ProcessStartInfo("dotnet", "\"" + servidor + "\" \"" + Path.Combine(Carpeta, "escandallo.mdf")
				+ "\" \"" + Path.Combine(Bin, "escandallo.sql") + "\" 14330") { UseShellExecute = false });
			for (int i = 0; i < 200; i++)
			{
				try { new TcpClient("127.0.0.1", 14330).Close(); break; }
				catch (SocketException) { Thread.Sleep(100); }
			}
			Environment.CurrentDirectory = Carpeta;
			SettingsBase ajustes = (SettingsBase)typeof(solvotro.Form1).Assembly.GetType("solvotro.Properties.Settings").GetProperty("Default").GetValue(null);
			ajustes["escandalloConnectionString"] = Prueba.Conexion;
		}

		public void Dispose()
		{
			proceso.Kill();
		}
	}

	[CollectionDefinition("Escandallo")]
	public class Coleccion : ICollectionFixture<Servidor>
	{
	}

	/// <summary>
	/// Each test starts on empty tables, with the currency symbol that the program's settings hold
	/// and automatic search off.
	/// </summary>
	[Collection("Escandallo")]
	public abstract class Prueba
	{
		internal const string Conexion = "Data Source=127.0.0.1,14330;User ID=pruebas;Password=pruebas";
		protected static RegistryKey Ventanas
		{
			get { return Registry.CurrentUser.CreateSubKey(@"Software\DalvaRix\Escandallo\Ventanas"); }
		}

		protected Prueba()
		{
			foreach (string tabla in new[] { "Table1", "Table2", "Table3", "Table4", "Table5", "Table7" })
				Bd("DELETE FROM " + tabla);
			Ventanas.SetValue("Moneda", "€");
			Ventanas.SetValue("OrdenarAutomaticamente", false);
			Environment.CurrentDirectory = Servidor.Carpeta;
		}

		/// <summary>Runs SQL on the tests' database; the values are the parameters @p0, @p1...</summary>
		protected static DataTable Bd(string sql, params object[] valores)
		{
			SqlDataAdapter adaptador = new SqlDataAdapter(sql, Conexion);
			for (int i = 0; i < valores.Length; i++)
				adaptador.SelectCommand.Parameters.AddWithValue("@p" + i, valores[i]);
			DataTable tabla = new DataTable();
			adaptador.Fill(tabla);
			return tabla;
		}

		protected static T Campo<T>(object objeto, string nombre)
		{
			return (T)objeto.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objeto);
		}

		protected static void Pulsar(object ventana, string boton)
		{
			Campo<Button>(ventana, boton).PerformClick();
		}

		/// <summary>A click on a control that has no PerformClick.</summary>
		protected static void Clic(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>A key typed into a control: its KeyPress goes through the control's own rules and on to the handlers.</summary>
		protected static KeyPressEventArgs Tecla(Control control, char tecla)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(tecla);
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
			return e;
		}

		protected static string[] Filas(ListView lista)
		{
			return lista.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
		}

		/// <summary>A window's text; for a message box, its message.</summary>
		static string Texto(Form ventana)
		{
			FieldInfo mensaje = ventana.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return mensaje != null ? (string)mensaje.GetValue(ventana) : ventana.Text;
		}

		/// <summary>
		/// Runs accion and answers, in order, the windows that it opens (message boxes and dialogs
		/// included); returns each window's text. An answer may open further windows, which the
		/// next answers take.
		/// </summary>
		protected static List<string> Responder(Action accion, params Action<Form>[] respuestas)
		{
			List<string> vistas = new List<string>();
			HashSet<Form> atendidas = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			int n = 0;
			System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 50 };
			reloj.Tick += (s, e) =>
			{
				Form ventana = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !atendidas.Contains(f));
				if (ventana == null)
					return;
				atendidas.Add(ventana);
				vistas.Add(Texto(ventana));
				// A window that no answer expects is closed, so the test fails instead of hanging.
				// The answer runs after the tick, so that a window which it opens is answered too.
				Action<Form> respuesta = n < respuestas.Length ? respuestas[n++] : Cerrar;
				ventana.BeginInvoke((Action)(() => respuesta(ventana)));
			};
			reloj.Start();
			try
			{
				accion();
				// A window shown without a modal loop is taken while events are pumped.
				for (int i = 0; i < 20 && vistas.Count < respuestas.Length; i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
			}
			finally
			{
				reloj.Dispose();
			}
			Assert.Equal(respuestas.Length, vistas.Count);
			return vistas;
		}

		protected static Action<Form> Contestar(DialogResult respuesta)
		{
			return f => f.DialogResult = respuesta;
		}

		protected static readonly Action<Form> Cerrar = f => f.Close();
	}
}
