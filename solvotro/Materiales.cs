/*
 * A Windows Forms dialog that keeps the list of product groups stored in the Materiales column of
 * Table3. It shows them in a read-only grid and lets the user add a typed name, rename the
 * selected one or delete it. Each database action opens its own connection from the same setting
 * and runs parameterized SQL. It then calls CargarDatos, which re-queries the table and rebinds
 * the grid to show the result. Adding and renaming go through Existe first to reject a name
 * already present. Table2's Material column refers to a group by name, so a delete checks Table2
 * first and a rename updates both tables.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace solvotro
{
	/// <summary>
	/// The fields are only the designer's controls and binding sources. No data is kept between
	/// events, since each handler reloads what it needs from the database.
	/// </summary>
	public class Materiales : System.Windows.Forms.Form

        {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.TextBox NombreGrupo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button Validar;
		private System.Windows.Forms.Button Modificar;
		private System.Windows.Forms.Button Borrar;
		private System.Windows.Forms.Button Salir;
		private System.Windows.Forms.BindingSource escandalloDataSetBindingSource1;
		private System.Windows.Forms.BindingSource escandalloDataSetBindingSource;
		/// <summary>
		/// This is the grid's data source as built by the designer. CargarDatos replaces the grid's
		/// DataSource with a fresh DataTable, so after construction the grid no longer shows this
		/// binding.
		/// </summary>
		private System.Windows.Forms.BindingSource table3BindingSource;
		private System.Windows.Forms.DataGridViewTextBoxColumn materialesDataGridViewTextBoxColumn;
		private Linea linea1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private Linea linea2;

		/// <summary>
		/// The binding sources were created with components as their container, so disposing
		/// components releases them along with the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Validar carries DialogResult.OK. If this form is shown with ShowDialog, clicking it also
		/// closes the form once Validar_Click returns.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Materiales));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.materialesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.table3BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.NombreGrupo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Validar = new System.Windows.Forms.Button();
            this.Modificar = new System.Windows.Forms.Button();
            this.Borrar = new System.Windows.Forms.Button();
            this.Salir = new System.Windows.Forms.Button();
            this.escandalloDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.escandalloDataSetBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.linea1 = new solvotro.Linea();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.linea2 = new solvotro.Linea();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table3BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.escandalloDataSetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.escandalloDataSetBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.materialesDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.table3BindingSource;
            this.dataGridView1.Location = new System.Drawing.Point(12, 61);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(304, 377);
            this.dataGridView1.TabIndex = 6;
            // 
            // materialesDataGridViewTextBoxColumn
            // 
            this.materialesDataGridViewTextBoxColumn.DataPropertyName = "Materiales";
            this.materialesDataGridViewTextBoxColumn.HeaderText = "Materiales";
            this.materialesDataGridViewTextBoxColumn.Name = "materialesDataGridViewTextBoxColumn";
            this.materialesDataGridViewTextBoxColumn.ReadOnly = true;
            this.materialesDataGridViewTextBoxColumn.Width = 300;
            // 
            // table3BindingSource
            // 
            this.table3BindingSource.DataMember = "Table3";
            // 
            // NombreGrupo
            // 
            this.NombreGrupo.Location = new System.Drawing.Point(14, 35);
            this.NombreGrupo.Name = "NombreGrupo";
            this.NombreGrupo.Size = new System.Drawing.Size(466, 20);
            this.NombreGrupo.TabIndex = 1;
            this.NombreGrupo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NombreGrupo_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Añadir nuevo Grupo y Pulsa Enter....";
            // 
            // Validar
            // 
            this.Validar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Validar.Location = new System.Drawing.Point(338, 72);
            this.Validar.Name = "Validar";
            this.Validar.Size = new System.Drawing.Size(142, 31);
            this.Validar.TabIndex = 2;
            this.Validar.Text = "Validar";
            this.Validar.UseVisualStyleBackColor = true;
            this.Validar.Click += new System.EventHandler(this.Validar_Click);
            // 
            // Modificar
            // 
            this.Modificar.Location = new System.Drawing.Point(338, 177);
            this.Modificar.Name = "Modificar";
            this.Modificar.Size = new System.Drawing.Size(142, 31);
            this.Modificar.TabIndex = 4;
            this.Modificar.Text = "Modificar";
            this.Modificar.UseVisualStyleBackColor = true;
            this.Modificar.Click += new System.EventHandler(this.Modificar_Click);
            // 
            // Borrar
            // 
            this.Borrar.Location = new System.Drawing.Point(338, 214);
            this.Borrar.Name = "Borrar";
            this.Borrar.Size = new System.Drawing.Size(142, 31);
            this.Borrar.TabIndex = 5;
            this.Borrar.Text = "Borrar";
            this.Borrar.UseVisualStyleBackColor = true;
            this.Borrar.Click += new System.EventHandler(this.Borrar_Click);
            // 
            // Salir
            // 
            this.Salir.Location = new System.Drawing.Point(338, 109);
            this.Salir.Name = "Salir";
            this.Salir.Size = new System.Drawing.Size(142, 31);
            this.Salir.TabIndex = 3;
            this.Salir.Text = "Salir";
            this.Salir.UseVisualStyleBackColor = true;
            this.Salir.Click += new System.EventHandler(this.Salir_Click);
            // 
            // linea1
            // 
            this.linea1.Color_A = System.Drawing.Color.Empty;
            this.linea1.Color_B = System.Drawing.Color.Empty;
            this.linea1.Location = new System.Drawing.Point(338, 263);
            this.linea1.Name = "linea1";
            this.linea1.Posicion = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.linea1.Sentido = solvotro.Linea.Vertical.Cajon;
            this.linea1.Size = new System.Drawing.Size(141, 98);
            this.linea1.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(357, 272);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Añade Grupos como";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(345, 294);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Carnes,Pescados,Arroces";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(366, 320);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Si fueran postres";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(348, 341);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(118, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Helados,Cremas,Salsas";
            // 
            // linea2
            // 
            this.linea2.Color_A = System.Drawing.Color.Empty;
            this.linea2.Color_B = System.Drawing.Color.Empty;
            this.linea2.Location = new System.Drawing.Point(341, 311);
            this.linea2.Name = "linea2";
            this.linea2.Posicion = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.linea2.Sentido = solvotro.Linea.Vertical.Linea3D;
            this.linea2.Size = new System.Drawing.Size(136, 10);
            this.linea2.TabIndex = 12;
            // 
            // Materiales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 449);
            this.Controls.Add(this.linea2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.linea1);
            this.Controls.Add(this.Salir);
            this.Controls.Add(this.Borrar);
            this.Controls.Add(this.Modificar);
            this.Controls.Add(this.Validar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NombreGrupo);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Materiales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grupos de Productos";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table3BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.escandalloDataSetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.escandalloDataSetBindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		
		public Materiales()
		{
			InitializeComponent();
			// Loads the groups as soon as the controls exist, so the grid is filled when the form
			// opens.
			CargarDatos();
		}
		
		void CargarDatos()
		{
            // Each method reads the same connection setting, escandalloConnectionString.
            string str_conexion = Properties.Settings.Default.escandalloConnectionString;
			// Every column is fetched, but the grid displays only the one bound to Materiales.
			string str_sql=("SELECT * FROM Table3");
			SqlDataAdapter da;
			DataTable dt = new DataTable();
			da = new SqlDataAdapter(str_sql, str_conexion);
			da.Fill(dt);			
			// The grid is bound straight to the fresh table. AutoGenerateColumns is off, so only
			// the Materiales column is shown.
			dataGridView1.DataSource = dt;	
		}
		
		void Validar_Click(object sender, System.EventArgs e)
		{	
			// Only the exact empty string is stopped here. A name made of spaces goes on to Existe
			// and the insert.
			if(NombreGrupo.Text == "") 
			{
				MessageBox.Show("No pueden quedar campos vacios...\nTienes que dar un nombre al plato.");
				return;
			}
			if (Existe(NombreGrupo.Text)) 
			{
				return;
			}
            string str_conexion = Properties.Settings.Default.escandalloConnectionString;
			string Insert = "INSERT INTO Table3 (Materiales) VALUES (@Materiales)";
			SqlConnection cnn = new SqlConnection();
			cnn.ConnectionString = str_conexion;
			cnn.Open();
	        SqlCommand objCMD = new SqlCommand(Insert, cnn);
			// The typed name is sent as a parameter, so quotes or commas in it reach the table as
			// plain text.
			objCMD.Parameters.Add(new SqlParameter("@Materiales", NombreGrupo.Text));
			try { objCMD.ExecuteNonQuery(); }
			finally { cnn.Close(); }
			
			CargarDatos();
			// Clears and refocuses the box after the reload so the next group can be typed at
			// once.
			NombreGrupo.Text = "";
			NombreGrupo.Focus();
		}
		
		/// <summary>
		/// Existe loads all of Table3 and calls BindingSource.Find on Materiales, which returns -1
		/// when no row matches. For example, with rows Carnes and Pescados, Existe("Arroces") finds
		/// nothing and returns false with no message.
		/// </summary>
		bool Existe(string nombre)
		{
            string str_conexion = Properties.Settings.Default.escandalloConnectionString;
			string str_sql=("SELECT * FROM Table3");
			
			SqlDataAdapter da;
			DataTable dt = new DataTable();
			da = new SqlDataAdapter(str_sql, str_conexion);
			da.Fill(dt);			
			BindingSource bs = new BindingSource();
			bs.DataSource = dt;
						
			// Existe shows its own message when the name is found, so callers just return without
			// a further warning.
			if (bs.Find("Materiales",nombre) != -1)
			{
				System.Windows.Forms.MessageBox.Show("Existe un Grupo Identico en la Base de Datos...");
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Deletes the group in the grid's current row only if no dish in Table2 uses it and the
		/// user confirms. Otherwise it returns after a message.
		/// </summary>
		void Borrar_Click(object sender, System.EventArgs e)
		{
            string str_conexion = Properties.Settings.Default.escandalloConnectionString;
			string str_sql=("SELECT * FROM Table3");
			SqlDataAdapter da;
			DataTable dt = new DataTable();
			da = new SqlDataAdapter(str_sql, str_conexion);
			da.Fill(dt);
			BindingSource bs = new BindingSource();
			bs.DataSource = dt;
			// On an empty list the grid has no current row, so this check must come before
			// CurrentRow is read.
			if (bs.Count == 0)
			{
				MessageBox.Show("Lista vacia");
				return;
			}
			
			// Muestra el ID que queremos borrar
			int cr =  dataGridView1.CurrentRow.Index;
			// Cells[0] is the only grid column, bound to Materiales, so the group name itself
			// serves as the key for the delete and the update.
			String Grupo= dataGridView1.Rows[cr].Cells[0].Value.ToString();
			// A blank name ends the delete without any message.
			if (Grupo == "")
			{
				return;
			}
			// Dishes in Table2 refer to a group by name in Material; any match blocks the delete,
			// and the count goes into the message.
			string str_sql2 = "SELECT * FROM Table2 WHERE Material = @Material";
			DataTable dt2 = new DataTable();
			da = new SqlDataAdapter(str_sql2, str_conexion);
			// For example, if Grupo is Carnes and three Table2 rows have Material Carnes,
			// bs2.Count is 3 and the message reports 3 dishes.
			da.SelectCommand.Parameters.AddWithValue("@Material", Grupo);
			da.Fill(dt2);
			BindingSource bs2 = new BindingSource();
			bs2.DataSource = dt2;		
			
			if (bs2.Count > 0)
			{
			   MessageBox.Show("No puede borrar un Material que esta siendo\nusado en " + bs2.Count.ToString() + " plato/s...\n",
			   "El Meterial esta siendo usado ( "+Grupo+" )",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return;
			}		
			
			// The delete matches on name, so it removes every Table3 row holding that name. Existe
			// keeps names from repeating through insert and rename.
			string Delete = "DELETE FROM Table3 WHERE Materiales = @Materiales";
			SqlConnection cnn = new SqlConnection();
			cnn.ConnectionString = str_conexion;
			cnn.Open();
            SqlCommand objCMD = new SqlCommand(Delete, cnn);
            objCMD.Parameters.AddWithValue("@Materiales", Grupo);
            // Button2 makes Cancel the default, so pressing Enter does not delete. The connection
            // is already open and is closed whichever button is chosen.
            DialogResult cuadroMensaje = System.Windows.Forms.MessageBox.Show("Esta seguro de querer borrar el producto de la base de datos...?\n"+Grupo+"", 
			"Borrar campo...", 
			System.Windows.Forms.MessageBoxButtons.OKCancel, 
			System.Windows.Forms.MessageBoxIcon.Warning, 
			System.Windows.Forms.MessageBoxDefaultButton.Button2);
			
			// Si pulsó el botón OK...
			switch (cuadroMensaje)
			{
				// Only this branch runs the DELETE. Its finally closes the connection even if the
				// statement throws.
				case DialogResult.OK:
					{
					   try { objCMD.ExecuteNonQuery(); }
					   finally { cnn.Close(); }
					   break;
					}
					
				// On Cancel nothing is executed, and control falls through to the Close below.
				case DialogResult.Cancel:
					
				break;
			}
			cnn.Close();
			
			// The grid is reloaded after either choice, so it matches Table3 whether or not a row
			// was removed.
			CargarDatos();
		
		}
		
		/// <summary>
		/// Closes the form without touching the database.
		/// </summary>
		void Salir_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// CambiarPlato receives the current name in TProducto and returns the edited name through
		/// the same property after its modal ShowDialog.
		/// </summary>
		void Modificar_Click(object sender, System.EventArgs e)
		{ 
            string str_conexion = Properties.Settings.Default.escandalloConnectionString;
			string str_sql=("SELECT * FROM Table3");
			SqlDataAdapter da;
			DataTable dt = new DataTable();
			da = new SqlDataAdapter(str_sql, str_conexion);
			da.Fill(dt);			
			BindingSource bs = new BindingSource();
			bs.DataSource = dt;
			if (bs.Count == 0)
			{
				MessageBox.Show("Lista vacia");
				return;
			}
			
			// Unlike Borrar, there is no blank-name check here, so an empty name is passed to the
			// dialog as it is.
			int cr =  dataGridView1.CurrentRow.Index;
			String Grupo= dataGridView1.Rows[cr].Cells[0].Value.ToString();
			
			
			CambiarPlato Cambio = new CambiarPlato();
			Cambio.TProducto = Grupo;
			Cambio.ShowDialog();
			// When Cambio.Anulado is set, nothing is written to either table.
			if (Cambio.Anulado) 
			{
				return;
			}	
			string INuevo = Cambio.TProducto;
			
			// If the user leaves the name unchanged, Existe finds it in Table3, shows its message
			// and the rename stops.
			if(Existe(INuevo))
			{
				return;
			}


			// The group row is renamed first, then the dishes in Table2 are moved to the new name.
			// Both statements match on the old name in Grupo, and Existe must pass first or
			// neither table changes.
			string Sql = "UPDATE Table3 SET Materiales = @Nuevo  WHERE Materiales = @Anterior";
            SqlConnection cnn = new SqlConnection();
		    cnn.ConnectionString = str_conexion;
		    cnn.Open();
		    SqlCommand objCMD = new SqlCommand(Sql, cnn);
		    objCMD.Parameters.AddWithValue("@Nuevo", INuevo);
		    objCMD.Parameters.AddWithValue("@Anterior", Grupo);
		    // If this statement throws, the finally closes the connection and the exception leaves
		    // the method before Table2 is touched.
		    try { objCMD.ExecuteNonQuery(); }
			finally { cnn.Close(); }
			
			//============ Cambiar en la tabla2 si son iguales
			
		    string str_sql22 = "SELECT * FROM Table2 WHERE Material = @Material";
		    string Sql2 = "UPDATE Table2 SET Material = @Nuevo  WHERE Material = @Anterior";
		    DataTable dt22 = new DataTable();
		    da = new SqlDataAdapter(str_sql22, str_conexion);
		    da.SelectCommand.Parameters.AddWithValue("@Material", Grupo);
		    // The rows are read with the old name, before any Table2 update, so the count covers
		    // every dish that still uses Grupo.
		    da.Fill(dt22);			
		    // The UPDATE matches every Table2 row holding the old name, and the loop runs once per
		    // such row; with no dish using the group it runs zero times and Table2 is left as it
		    // was.
		    int cr22 = dt22.Rows.Count;
		    for (int ix = 0 ; ix < cr22 ; ix++) 
		    {
			    SqlConnection cnn22 = new SqlConnection();
        		cnn22.ConnectionString = str_conexion;
			    cnn22.Open();
			    SqlCommand objCMD22 = new SqlCommand(Sql2, cnn22);
			    objCMD22.Parameters.AddWithValue("@Nuevo", INuevo);
			    objCMD22.Parameters.AddWithValue("@Anterior", Grupo);
			    try { objCMD22.ExecuteNonQuery(); }
			    finally { cnn22.Close(); }
		    }
		    
		    // The reload shows the renamed group in the grid.
		    CargarDatos();
		}
		
		void NombreGrupo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter adds the group. Handled stops the TextBox from processing the key
			// itself.
			if (e.KeyChar == '\r') 
			{
				// Without Handled, the TextBox would also process the Enter key.
				e.Handled = true;
			  	ValidarKey();
			}
		}
		/// <summary>
		/// Same steps as Validar_Click; keep the two in step when changing either.
		/// </summary>
		void ValidarKey()
        {
			if(NombreGrupo.Text == "") 
			{
				MessageBox.Show("No pueden quedar campos vacios...\nTienes que dar un nombre al plato.");
				return;
			}
			if (Existe(NombreGrupo.Text)) 
			{
				return;
			}
            string str_conexion = Properties.Settings.Default.escandalloConnectionString;
			string Insert = "INSERT INTO Table3 (Materiales) VALUES (@Materiales)";
			SqlConnection cnn = new SqlConnection();
			cnn.ConnectionString = str_conexion;
			cnn.Open();
	        SqlCommand objCMD = new SqlCommand(Insert, cnn);
			objCMD.Parameters.Add(new SqlParameter("@Materiales", NombreGrupo.Text));
			try { objCMD.ExecuteNonQuery(); }
			finally { cnn.Close(); }
			
			// The grid is reloaded before the box is cleared, so the new group is already listed
			// when typing resumes.
			CargarDatos();
			NombreGrupo.Text = "";
			NombreGrupo.Focus();
        }
	}
}
