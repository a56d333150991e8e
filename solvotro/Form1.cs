/*
 * Keeps a list of products, each with a measure and a price per unit, in Table1 of a SQL Server
 * database, and shows it in listView1. Window size, the auto-search flag and the currency symbol
 * are kept under one current-user registry key: the constructor reads them, and closing the form
 * writes the size back. Inserting (the Insertar button or Enter in the price box) checks the
 * input, divides the price by the quantity, rejects duplicate names through Existe(string), then
 * stores the row and adds it to the list. Modifying replaces a row inside a transaction and
 * renames its uses in Table4. Deleting is refused while Table4 uses the product. Update() reloads
 * every row, and Busca() reloads only the rows whose names start with the typed text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Data.SqlClient;
using System.IO;
using System.Resources;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;
using Media;

namespace solvotro
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// 0 makes Update() show a Lecturas progress window. button1_Click sets it to 1 before its
		/// reload, and it stays 1 for later reloads until button2_Click sets it back to 0.
		/// </summary>
		int VerSeleccion;
		/// <summary>
		/// Suffix used in every price format string. LeerAuto replaces it with a space plus the
		/// registry value, so "€" becomes " €" and 2.5 is shown as "2.50 €".
		/// </summary>
		string Moneda = "€";
		public Form1()
		{
			// LeerVentana runs after InitializeComponent because it clamps against MinimumSize and
			// MaximumSize, which InitializeComponent sets. The list itself is not loaded until
			// Form1_Load.
			InitializeComponent();LeerVentana();
			LeerAuto();
		}
		#region Leer Ventana y Auto Busqueda ID Moneda

		/// <summary>
		/// CreateSubKey opens the key, or creates it if it does not exist yet, so these reads do
		/// not fail on a first run. A missing OrdenarAutomaticamente value comes back as null,
		/// which Convert.ToBoolean turns into false.
		/// </summary>
		void LeerAuto()
		{
			RegistryKey RK = Registry.CurrentUser;
			RK = RK.CreateSubKey("Software\\DalvaRix\\Escandallo\\Ventanas");

			Busqueda.Checked = Convert.ToBoolean(RK.GetValue("OrdenarAutomaticamente"));
			// button4 is enabled only while auto-search is on; Busqueda_Click keeps this in step
			// when the box is toggled.
			button4.Enabled = Busqueda.Checked; // Descativa el boton de borrar si esta activada la busqueda Automatica
			#region Moneda
			try
			{
				label5.Text = Convert.ToString(RK.GetValue("Moneda"));
				Moneda = " " + label5.Text; // Esto me mete espacio entre el valor y lo imprime de nuevo a la tabla con el espacio de valor. :-D
			}
			catch
			{
				// Reached only if reading the value throws; the label then shows the default "€"
				// and Moneda keeps it without the leading space.
				label5.Text = Moneda;    // Valor por defecto del sistema si no es encuentra en el registro lo siguiente.
			}
			#endregion
			RK.Close();
		}
		/// <summary>
		/// Called from button2_Click and again from Form1_FormClosed, so leaving with Salir writes
		/// the size twice. LeerVentana reads these two values back on the next start.
		/// </summary>
		void GuardaVentana()
		{
			RegistryKey RK = Registry.CurrentUser;
			RK = RK.CreateSubKey("Software\\DalvaRix\\Escandallo\\Ventanas");
			RK.SetValue("Form1_CurrSizeX", this.Width);
			RK.SetValue("Form1_CurrSizeY", this.Height);
			RK.Close();
		}
		void LeerVentana()
		{
			RegistryKey RK = Registry.CurrentUser;
			RK = RK.CreateSubKey("Software\\DalvaRix\\Escandallo\\Ventanas");
			// On a first run the value is missing, Convert.ToInt16(null) gives 0, and the Max
			// raises it to the minimum. Because the minimum and maximum width are both 660, any
			// stored width ends as 660; a stored height of 1200 becomes 950, and 100 becomes 300.
			this.Width = Math.Min(Math.Max(Convert.ToInt16(RK.GetValue("Form1_CurrSizeX")), MinimumSize.Width), MaximumSize.Width);
			this.Height = Math.Min(Math.Max(Convert.ToInt16(RK.GetValue("Form1_CurrSizeY")), MinimumSize.Height), MaximumSize.Height);
			RK.Close();
		}
		#endregion

		/// <summary>
		/// Looks for escandallo.mdf relative to the current working directory. If the file is there
		/// it loads the list; if not, it shows a message and ends the application. Form1_Load calls
		/// it.
		/// </summary>
		void Existe()
		{
			if (System.IO.File.Exists("escandallo.mdf"))
			{Update();}
			else
			{
				MessageBox.Show("No hay base de datos en este directorio...");
				Application.Exit();

			}
		}

		/// <summary>
		/// Runs the same steps as the Enter branch of PrecioText_KeyPress. The TryParse checks use
		/// the current culture, and so do the Convert.ToDecimal calls that follow them.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			// Insert de Productos
			if (ProductoText.Text == "" || !decimal.TryParse(PrecioText.Text, out _) || !decimal.TryParse(Cantidad.Text, out _))
			{
				MessageBox.Show("No pueden quedar campos vacios...");
				return;
			}
			string VProducto = ProductoText.Text.ToLower();
			if (VProducto.Contains("duque"))
			{
				Gitano GI = new Gitano();
				GI.Show();
				MP3Player MP = new MP3Player();
				MP.Open("Homeless");
				MP.Play();
			}
			decimal Precio = Convert.ToDecimal(PrecioText.Text);
			string FormatoPrecio = Precio.ToString("##.##,##");
			
			// Checked on the typed price, before the quantity divides it.
			if (Precio == 0 || Precio < 0)
			{
				MessageBox.Show("El precio no puede ser 0" + Moneda + " , o inferior");
				return;
			}
			
			Precio = Convert.ToDecimal(FormatoPrecio);
			decimal VCantidad = Convert.ToDecimal(Cantidad.Text);
			decimal FinalPrecio = 0;
			// A quantity of 0 counts as 1, so the price is stored unchanged. Every other quantity
			// divides: 6 for 3 units gives 2.00, and 4 for 0.5 gives 8.00.
			if (VCantidad == 0)
			{VCantidad = 1;}
			// Divide el precio por la cantidad, sea inferior a uno o no.
			FinalPrecio = Precio / VCantidad;
			// The name is compared trimmed, as it is stored.
			if (Existe(ProductoText.Text.Trim()) == true)
			{
				// Salgo No inserta ya existe el Registro.
				return;
			}
			// The field is overwritten only after the duplicate check, so a rejected name leaves
			// the typed price, which can be sent again once the name is corrected.
			PrecioText.Text = FinalPrecio.ToString("0.00" + Moneda, System.Globalization.CultureInfo.InvariantCulture);
			// The Producto value is trimmed here, but the list row added below shows the text as
			// typed, until the next reload shows the trimmed name.
			string SqlConex = Properties.Settings.Default.escandalloConnectionString;
			string SqlParam = @"INSERT INTO Table1 (Producto,Medidas,Precio) VALUES (@Producto,@Medidas,@Precio)";
			SqlConnection SqlConector = new SqlConnection();
			SqlConector.ConnectionString = SqlConex;
			SqlConector.Open();
			SqlCommand SqlSave = new SqlCommand(SqlParam, SqlConector);
			SqlSave.Parameters.Add(new SqlParameter("@Producto", ProductoText.Text.Trim()));
			SqlSave.Parameters.Add(new SqlParameter("@Medidas", MedidasCombo.Text));
			SqlSave.Parameters.Add(new SqlParameter("@Precio", FinalPrecio));
			SqlSave.ExecuteNonQuery();
			SqlConector.Close();

			string Formato = FinalPrecio.ToString("0.00" + Moneda, System.Globalization.CultureInfo.InvariantCulture);
			ListViewItem lvi;
			// listView1 sorts in ascending order, so the new row takes its place by the first
			// column instead of going at the end.
			lvi = new ListViewItem(new string[] { ProductoText.Text, MedidasCombo.Text, Formato }, -1, Color.Empty, Color.White, null);
			listView1.Items.AddRange(new ListViewItem[] { lvi });
			// He añadido este codigo al objeto de guardar para que se renueve la vista sola
			PrecioText.Text = "";
			ProductoText.Text = "";
			// Index 0 of MedidasCombo is "Kilo/s".
			MedidasCombo.SelectedIndex = 0;
			ProductoText.Focus();
			// At least one row exists here, because one was just added.
			listView1.Items[0].Selected = true;

			// Resetea la cantidad por defecto
			Cantidad.Text = "1";
		}

		/// <summary>
		/// Resets VerSeleccion so later reloads show progress again, and saves the window size
		/// before closing.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			VerSeleccion = 0;
			GuardaVentana();
			this.Close();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			Existe();
			MedidasCombo.FindString("Kilo/s");
			// Starts with the first measure, "Kilo/s", selected.
			MedidasCombo.SelectedIndex = 0;
		}
		/// <summary>
		/// Clears the list and refills it from every row of Table1; the SqlDataAdapter opens and
		/// closes its own connection. With zero rows it returns and the list stays empty.
		/// </summary>
		void Update()
		{
			listView1.Items.Clear();			 
			string SqlConex = Properties.Settings.Default.escandalloConnectionString;
			string SqlParam = "SELECT * FROM Table1";
			SqlDataAdapter Sql;
			DataTable DT = new DataTable();
			Sql = new SqlDataAdapter(SqlParam, SqlConex);
			Sql.Fill(DT);
			int Registros = DT.Rows.Count;
			
			// Sale si 0 registros
			if (Registros == 0)
			{return;}
			// Lecturas gets the total row count; for each row loaded it then gets the 1-based row
			// number and the product name, and its Update() is called.
			Lecturas LE = new Lecturas(Registros);
			if (VerSeleccion == 0)
			{LE.Show();}

			string RProducto, RMedidas, RPrecio;
			for (int i = 0; i < DT.Rows.Count; i++)
			{

				// Names are trimmed on read, so padding stored in the column does not reach the
				// list.
				RProducto = DT.Rows[i]["Producto"].ToString();
				RProducto = RProducto.Trim();
				RMedidas = DT.Rows[i]["Medidas"].ToString();
				RPrecio = DT.Rows[i]["Precio"].ToString();
				Decimal TPrecio = Convert.ToDecimal(RPrecio);
				// InvariantCulture always gives a dot decimal separator: a stored 8 is shown as
				// "8.00" plus Moneda.
				RPrecio = TPrecio.ToString("0.00"+Moneda, System.Globalization.CultureInfo.InvariantCulture);

				ListViewItem lvi;
				lvi = new ListViewItem(new string[] { RProducto, RMedidas, RPrecio }, -1, Color.Empty, Color.White, null);
				listView1.Items.AddRange(new ListViewItem[] { lvi });
				if (VerSeleccion == 0)
				{
				LE.TProceso = i + 1;
				LE.TProducto = RProducto;
				LE.Update();}
			}
			listView1.Focus();
			// Safe because the zero-row case returned earlier. After sorting, item 0 is the first
			// name in alphabetical order.
			listView1.Items[0].Selected = true;
			if (VerSeleccion == 0)
			{LE.Close();}
		}
		/// <summary>
		/// Loads every row of Table1 and finds the first row whose Producto column matches nombre,
		/// using BindingSource.Find, which returns -1 when there is no match. It shows the message
		/// itself, so callers only need to return when it gives true.
		/// </summary>
		bool Existe(string nombre)
		{
			string SqlConex = Properties.Settings.Default.escandalloConnectionString;
			string SqlParam = "SELECT * FROM Table1";
			SqlDataAdapter Sql;
			DataTable DT = new DataTable();
			Sql = new SqlDataAdapter(SqlParam, SqlConex);
			Sql.Fill(DT);
			BindingSource Source = new BindingSource();
			Source.DataSource = DT;
			int Registros = Source.Find("Producto", nombre);
			if (Registros >= 0)
			{
				MessageBox.Show("Existe un Campo Identico en la Base de Datos...");
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Edits the selected product through the Cambiar dialog, then replaces its row, renames
		/// its uses in Table4, reloads the list and selects the same position again.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			VerSeleccion = 1;
			string Producto = "";
			string Medida = "";
			// Obetener datos de linea
			int Posicion = 0; // Posicion del item en la lista 
			int HOrden = 0;
			// With MultiSelect off, at most one item is selected; HOrden ends as its index, or 0
			// if none is selected.
			for (int g = 0; g < listView1.Items.Count; g++)
			{ if (listView1.Items[Posicion].Selected)
				{HOrden = Posicion;}Posicion++;
			}
			ListView.SelectedListViewItemCollection SelecionItems = this.listView1.SelectedItems;
			foreach (ListViewItem SelItem in SelecionItems)
			{
				// Concatenation is the same as taking the one selected item's name and measure.
				Producto += SelItem.SubItems[0].Text;
				Medida += SelItem.SubItems[1].Text;
			}
			
			if (SelecionItems.Count == 0)
			{MessageBox.Show("Seleccione un producto antes...");return;}
			
			// Vuelvo a Leer Los datos
			string QSql = "SELECT * FROM Table1 WHERE Producto = @Producto";
			string SqlConex = Properties.Settings.Default.escandalloConnectionString;
			// SQL
			SqlDataAdapter Sql;
			DataTable DT = new DataTable();
			Sql = new SqlDataAdapter(QSql, SqlConex);
			Sql.SelectCommand.Parameters.Add(new SqlParameter("@Producto", Producto));
			Sql.Fill(DT);
			// The price shown in the dialog comes from the database, not from the formatted text
			// in the list. Rows[0] is the first row whose name matches exactly.
			string TextoPrecio = DT.Rows[0]["Precio"].ToString();
			Decimal CoinDecimal = Convert.ToDecimal(TextoPrecio);
			TextoPrecio = CoinDecimal.ToString("##.###,##");
			// Formulario mod


			#region SQL
			/// ACTUALIZA MISMO PRODUCTO
			Cambiar cm = new Cambiar(Producto);
			cm.TProducto = Producto;
			cm.TMedidas = Medida;
			cm.TPrecio = TextoPrecio;
			cm.ShowDialog();
			// Cancelling the dialog leaves the database unchanged.
			if (cm.Anulado == true) { this.Focus(); return;}

			string TProducto = cm.TProducto.Trim();
			// A new name that another product already has is refused, and nothing is written.
			if (string.Compare(TProducto, Producto, true) != 0 && Existe(TProducto)) { this.Focus(); return;}
			string TMedidas = cm.TMedidas;
			string TPrecio = cm.TPrecio;
			Decimal NTPrecio = Convert.ToDecimal(TPrecio);
			string FormatoPrecio = NTPrecio.ToString("##.##,##");
			NTPrecio = Convert.ToDecimal(FormatoPrecio);
			// The old row is deleted before the new one is inserted, so an edit that keeps the
			// same name leaves one row, not two. The two commands share one transaction, so if the
			// insert throws, the delete is rolled back and the ingredient stays as it was.
			string DQSql = "DELETE FROM Table1 WHERE Producto = @Producto";
			string Guardar = @"INSERT INTO Table1 (Producto,Medidas,Precio) VALUES (@Producto,@Medidas,@Precio)";
			SqlConnection SqlConector = new SqlConnection();
			SqlConector.ConnectionString = SqlConex;
			SqlConector.Open();
			SqlTransaction Transaccion = SqlConector.BeginTransaction();
			SqlCommand GuardarSql = new SqlCommand(Guardar, SqlConector, Transaccion);
			SqlCommand OrdenSql = new SqlCommand(DQSql, SqlConector, Transaccion);
			try
			{
				OrdenSql.Parameters.Add(new SqlParameter("@Producto", Producto));
				OrdenSql.ExecuteNonQuery();
				GuardarSql.Parameters.Add(new SqlParameter("@Producto", TProducto));
				GuardarSql.Parameters.Add(new SqlParameter("@Medidas", TMedidas));
				GuardarSql.Parameters.Add(new SqlParameter("@Precio", NTPrecio));
				GuardarSql.ExecuteNonQuery();
				Transaccion.Commit();
			}
			catch { Transaccion.Rollback(); throw; }
			finally { SqlConector.Close(); }
			#endregion

			#region Visualizar cuales ingredientes de la Lista estas usando
			// Me visualiza los registros en las que esta usado el Cambio
			string sqlA = "SELECT * FROM Table4 WHERE Ingrediente = @Ingrediente";
			SqlDataAdapter SqlMapa;
			DataTable DR = new DataTable();
			SqlMapa = new SqlDataAdapter(sqlA, SqlConex);
			SqlMapa.SelectCommand.Parameters.Add(new SqlParameter("@Ingrediente", Producto));
			SqlMapa.Fill(DR);
			
			// Each pass runs the same UPDATE over every Table4 row that still holds the old name,
			// so the first pass renames them all. These updates run on their own connections,
			// outside the transaction above.
			for (int i = DR.Rows.Count, g = 0; g < i; g++)
			{

				string RIngrediente = DR.Rows[g]["Ingrediente"].ToString();
				string CinUpdate = "UPDATE Table4 SET Ingrediente = @Nuevo  WHERE Ingrediente = @Ingrediente";
				SqlConex = Properties.Settings.Default.escandalloConnectionString;
				SqlConnection SqlConector2 = new SqlConnection();
				SqlConector2.ConnectionString = SqlConex;
				SqlConector2.Open();
				SqlCommand GuardarSql2 = new SqlCommand(CinUpdate, SqlConector2);
				GuardarSql2.Parameters.Add(new SqlParameter("@Nuevo", TProducto));
				GuardarSql2.Parameters.Add(new SqlParameter("@Ingrediente", Producto));
				GuardarSql2.ExecuteNonQuery();
				SqlConector2.Close();
			}


            #endregion

			// Reloads without the progress window because VerSeleccion is 1. The selection
			// afterwards goes by position, not by name, so a renamed product may now sit somewhere
			// else in the list.
			Update();
			// Posiciona mismo lugar de donde se le havia incado.
			try
			{
				listView1.Focus();
				listView1.Items[HOrden].Selected = true;
				listView1.Items[HOrden].Focused = true;
				listView1.FocusedItem.EnsureVisible();
			}
			catch { }
			this.PrecioText.Text = "";
			ProductoText.Text = "";
			MedidasCombo.SelectedIndex = 0;
		}

		/// <summary>
		/// Deletes the selected product only if no Table4 row uses it as an ingredient and the user
		/// confirms.
		/// </summary>
		private void Borrar_Click(object sender, EventArgs e)
		{
			string Producto = "";
			ListView.SelectedListViewItemCollection SelecionItems = this.listView1.SelectedItems;
			foreach (ListViewItem SelItem in SelecionItems)
			{
				Producto += SelItem.SubItems[0].Text;
			}
			
			if (SelecionItems.Count == 0)
			{MessageBox.Show("Seleccione un producto antes...");return;}

            // SQL QUERY
            string SqlConex = Properties.Settings.Default.escandalloConnectionString;
            string sqlA = "SELECT * FROM Table4 WHERE Ingrediente = @Ingrediente";
            SqlDataAdapter SqlMapa;
            DataTable DR = new DataTable();
            SqlMapa = new SqlDataAdapter(sqlA, SqlConex);
            SqlMapa.SelectCommand.Parameters.Add(new SqlParameter("@Ingrediente", Producto));
            SqlMapa.Fill(DR);
            BindingSource Usos = new BindingSource();
            Usos.DataSource = DR;

            // Usos.Count is the number of Table4 rows that use the name, which the message reports
            // as the number of dishes.
            if(Usos.Count > 0){
            MessageBox.Show("No puede borrar un ingrediente que esta siendo\nusado en "+Usos.Count.ToString()+ " plato/s...\n\nEscoge modificar ingrediente para visualizar en que\nplatos esta siendo usado.", "El Ingrediente esta siendo usado ( "+Producto+ @" )", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
            }
			// Borrado de filas bajo confirmacion.
			DialogResult Respuesta = MessageBox.Show("Quiere borrar " + Producto + " de la Base", "Borrar producto", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button2);
			// The question's default button is the second one, No, so pressing Enter does not
			// delete.
			if (Respuesta == DialogResult.Yes)
			{
				// User Pulso Si
				// Delete
				string DQSql = "DELETE FROM Table1 WHERE Producto = @Producto";
				SqlConex = Properties.Settings.Default.escandalloConnectionString;
				SqlConnection SqlConector = new SqlConnection();
				SqlConector.ConnectionString = SqlConex;
				SqlConector.Open();
				SqlCommand OrdenSql = new SqlCommand(DQSql, SqlConector);
				OrdenSql.Parameters.Add(new SqlParameter("@Producto", Producto));
				OrdenSql.ExecuteNonQuery();
				SqlConector.Close();
				// This reload shows the progress window only if VerSeleccion is still 0.
				Update();
			}

		}

		private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListView.SelectedListViewItemCollection SelecionItems = this.listView1.SelectedItems;
			string Producto = "";
			foreach (ListViewItem SelItem in SelecionItems)
			{
				Producto += SelItem.SubItems[0].Text;
			}

		}

		private void button5_Click(object sender, EventArgs e)
		{ Process.Start("Calc.exe"); }

		/// <summary>
		/// Shows a Lecturas window for a total of 100 and feeds it steps 0 to 99, each with its own
		/// number as the product text.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			int Total = 100;
			Lecturas LE = new Lecturas(Total);
			LE.Show();
			LE.TProceso=0;
			for (int i = 0; i < Total; i++)
			{
				LE.TProceso = i;
				LE.TProducto=i.ToString();LE.Update();
			}
			
		}

		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{ GuardaVentana(); }

		/// <summary>
		/// Runs a new search on every change to the text while auto-search is checked.
		/// </summary>
		private void ProductoText_TextChanged(object sender, EventArgs e)
		{
			if (Busqueda.Checked == true)
			{
				Busca();
			}
		}
		void Busca()
		{
			listView1.Items.Clear();
			// "Ace" becomes "Ace%", which matches names starting with "Ace". A "%" or "_" typed by
			// the user also acts as a LIKE wildcard.
			string Producto = ProductoText.Text.Trim()+"%";
			string SqlParam = "SELECT * FROM Table1";
			// An empty or all-space box leaves only "%", and then every row is loaded with no
			// WHERE clause; the parameter is still added but the query does not use it.
			if (Producto != "%")
			{SqlParam = "SELECT * FROM Table1 WHERE Producto LIKE @Producto";}
			string RProducto, RMedidas, RPrecio;
			string SqlConex = Properties.Settings.Default.escandalloConnectionString;
			SqlDataAdapter Sql;
			DataTable DT = new DataTable();
			Sql = new SqlDataAdapter(SqlParam, SqlConex);
			Sql.SelectCommand.Parameters.Add(new SqlParameter("@Producto", Producto));
			Sql.Fill(DT);
			BindingSource Source = new BindingSource();
			Source.DataSource = DT;
			int Registros = DT.Rows.Count;
			// Sale si 0 registros
			if (Registros == 0)
			{return;}
			for (int i = 0; i < DT.Rows.Count; i++)
			{
				RProducto = DT.Rows[i]["Producto"].ToString();
				RProducto = RProducto.Trim();
				RMedidas = DT.Rows[i]["Medidas"].ToString();
				RPrecio = DT.Rows[i]["Precio"].ToString();
				Decimal TPrecio = Convert.ToDecimal(RPrecio);
				RPrecio = TPrecio.ToString("0.00" + Moneda, System.Globalization.CultureInfo.InvariantCulture);
				ListViewItem lvi;
				lvi = new ListViewItem(new string[] { RProducto, RMedidas, RPrecio }, -1, Color.Empty, Color.White, null);
				listView1.Items.AddRange(new ListViewItem[] { lvi });
			}
			listView1.Items[0].Selected = true;
		}

		/// <summary>
		/// Clearing ProductoText fires TextChanged, and with auto-search on (the only time this
		/// button is enabled) that reloads the full list.
		/// </summary>
		private void button4_Click_1(object sender, EventArgs e)
		{ 
			System.Media.SoundPlayer sonido = new System.Media.SoundPlayer(Properties.Resources.Cling);
			ProductoText.Text = "";
			sonido.Play();
			ProductoText.Focus();
		}

		/// <summary>
		/// Click is raised after the CheckBox has already toggled, so Checked holds the new state.
		/// The two branches exclude each other, and the flag saved here is what LeerAuto reads on
		/// the next start.
		/// </summary>
		private void Busqueda_Click(object sender, EventArgs e)
		{
			// Activa o desactiva Ordenar Automaticamente.
			if (Busqueda.Checked == false)
			{
				// Lee Sonido
				System.Media.SoundPlayer sonido = new System.Media.SoundPlayer(Properties.Resources.Keys);
				sonido.Play();
				RegistryKey RK = Registry.CurrentUser;
				RK = RK.CreateSubKey("Software\\DalvaRix\\Escandallo\\Ventanas");
				RK.SetValue("OrdenarAutomaticamente", false);
				RK.Close();
				button4.Enabled = false;
			}
			if (Busqueda.Checked == true)
			{
				System.Media.SoundPlayer sonido = new System.Media.SoundPlayer(Properties.Resources.Ouch);
				sonido.Play();
				RegistryKey RK = Registry.CurrentUser;
				RK = RK.CreateSubKey("Software\\DalvaRix\\Escandallo\\Ventanas");
				RK.SetValue("OrdenarAutomaticamente",true);
				RK.Close();
				button4.Enabled = true;
			}
		}

		/// <summary>
		/// Opens Actualiza as a modal dialog.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			Actualiza AC = new Actualiza();
			AC.ShowDialog();
		}

		/// <summary>
		/// Enter ('\r') runs the same insert steps as button3_Click. e.Handled is set only at the
		/// end of a successful insert, so the early returns leave the key press unhandled.
		/// </summary>
		private void PrecioText_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Capturo la pulsacion Enter
			if (e.KeyChar == '\r')
			{
				// Insert de Productos
			if (ProductoText.Text == "" || !decimal.TryParse(PrecioText.Text, out _) || !decimal.TryParse(Cantidad.Text, out _))
			{
				MessageBox.Show("No pueden quedar campos vacios...");
				return;
			}
			string VProducto = ProductoText.Text.ToLower();
			if (VProducto.Contains("duque"))
			{
				Gitano GI = new Gitano();
				GI.Show();
				MP3Player MP = new MP3Player();
				MP.Open("Homeless");
				MP.Play();
			}
			decimal Precio = Convert.ToDecimal(PrecioText.Text);
			string FormatoPrecio = Precio.ToString("##.##,##");
			
			if (Precio == 0 || Precio < 0)
			{
				MessageBox.Show("El precio no puede ser 0" + Moneda + " , o inferior");
				return;
			}
			
			Precio = Convert.ToDecimal(FormatoPrecio);
			decimal VCantidad = Convert.ToDecimal(Cantidad.Text);
			decimal FinalPrecio = 0;
			if (VCantidad == 0)
			{VCantidad = 1;}
			// Divide el precio por la cantidad, sea inferior a uno o no.
			FinalPrecio = Precio / VCantidad;
			if (Existe(ProductoText.Text.Trim()) == true)
			{
				// Salgo No inserta ya existe el Registro.
				return;
			}
			PrecioText.Text = FinalPrecio.ToString("0.00"+Moneda, System.Globalization.CultureInfo.InvariantCulture);
			string SqlConex = Properties.Settings.Default.escandalloConnectionString;
			string SqlParam = @"INSERT INTO Table1 (Producto,Medidas,Precio) VALUES (@Producto,@Medidas,@Precio)";
			SqlConnection SqlConector = new SqlConnection();
			SqlConector.ConnectionString = SqlConex;
			SqlConector.Open();
			SqlCommand SqlSave = new SqlCommand(SqlParam, SqlConector);
			SqlSave.Parameters.Add(new SqlParameter("@Producto", ProductoText.Text.Trim()));
			SqlSave.Parameters.Add(new SqlParameter("@Medidas", MedidasCombo.Text));
			SqlSave.Parameters.Add(new SqlParameter("@Precio", FinalPrecio));
			SqlSave.ExecuteNonQuery();
			SqlConector.Close();
			string Formato = FinalPrecio.ToString("0.00" + Moneda, System.Globalization.CultureInfo.InvariantCulture);
			ListViewItem lvi;
			lvi = new ListViewItem(new string[] { ProductoText.Text, MedidasCombo.Text, Formato }, -1, Color.Empty,Color.White, null);
			listView1.Items.AddRange(new ListViewItem[] { lvi });
			// He añadido este codigo al objeto de guardar para que se renueve la vista sola
			PrecioText.Text = "";
			ProductoText.Text = "";
			MedidasCombo.SelectedIndex = 0;
			ProductoText.Focus();
			listView1.Items[0].Selected = true;

			// Resetea la cantidad por defecto
			Cantidad.Text = "1";
				e.Handled = true;
			}
		

		}

		private void Impresion_Click(object sender, EventArgs e)
		{
			Report R = new Report();R.ShowDialog();
		}

		/// <summary>
		/// The Imprimir button opens Report as a modal dialog; Impresion_Click does the same.
		/// </summary>
		private void button6_Click(object sender, EventArgs e)
		{
			Report R = new Report();R.ShowDialog();
		}


	}
}
