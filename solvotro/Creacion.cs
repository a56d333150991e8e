/*
 * When built, loads every Table1 row into a sorted list. Elegir or a double click passes the
 * chosen product's name to Medidas. If Medidas returns both a product and a price, its four values
 * are copied into the public fields before the dialog closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>
	/// The dialog of Plato's "Añadir Ingrediente": lists Table1's products; choosing one opens
	/// Medidas for the cost of a quantity, and the T properties then hold what Medidas gave back.
	/// TProducto is "" when nothing was chosen, or when Medidas was cancelled or worked out no cost.
	/// </summary>
	public class Creacion : Form
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button Elegir;
		private System.Windows.Forms.Button Cancelar;

		public string TProducto = "";
		public string TMedida = "";
		public string TPrecio = "";
		public string TCantidades = "";

		public Creacion()
		{
			InitializeComponent();
			CargarProductos();
		}

		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.Elegir = new System.Windows.Forms.Button();
			this.Cancelar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(12, 12);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(460, 300);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.Elegir_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Producto";
			this.columnHeader1.Width = 280;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Medida";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Precio Medida";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 90;
			// 
			// Elegir
			// 
			this.Elegir.Location = new System.Drawing.Point(264, 320);
			this.Elegir.Name = "Elegir";
			this.Elegir.Size = new System.Drawing.Size(101, 30);
			this.Elegir.TabIndex = 1;
			this.Elegir.Text = "Elegir";
			this.Elegir.UseVisualStyleBackColor = true;
			this.Elegir.Click += new System.EventHandler(this.Elegir_Click);
			// 
			// Cancelar
			// 
			this.Cancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancelar.Location = new System.Drawing.Point(371, 320);
			this.Cancelar.Name = "Cancelar";
			this.Cancelar.Size = new System.Drawing.Size(101, 30);
			this.Cancelar.TabIndex = 2;
			this.Cancelar.Text = "Cancelar";
			this.Cancelar.UseVisualStyleBackColor = true;
			// 
			// Creacion
			// 
			this.AcceptButton = this.Elegir;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancelar;
			this.ClientSize = new System.Drawing.Size(484, 362);
			this.Controls.Add(this.Cancelar);
			this.Controls.Add(this.Elegir);
			this.Controls.Add(this.listView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Creacion";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Añadir Ingrediente";
			this.ResumeLayout(false);
		}

		void CargarProductos()
		{
			DataTable dt = new DataTable();
			// Fills a new untyped DataTable, so the loop below reads the columns by name.
			new escandalloDataSet1TableAdapters.Table1TableAdapter().Fill(dt);
			foreach (DataRow fila in dt.Rows)
			{
				// Shows the price with two decimals, so 3.5 becomes "3.50", with the decimal
				// separator of the current culture.
				string precio = Convert.ToDecimal(fila["Precio"]).ToString("0.00");
				// The trimmed product goes first, so it is the item's Text: the value the list
				// sorts by and the value Medidas receives.
				listView1.Items.Add(new ListViewItem(new string[] { fila["Producto"].ToString().Trim(), fila["Medidas"].ToString(), precio }));
			}
		}

		private void Elegir_Click(object sender, EventArgs e)
		{
			if (listView1.SelectedItems.Count == 0)
			{
				MessageBox.Show("Seleccione un producto antes...");
				return;
			}
			Medidas medidas = new Medidas(listView1.SelectedItems[0].Text);
			medidas.ShowDialog();
			// An empty product or price from Medidas leaves the fields as they were, which is ""
			// on a first choice. Close runs either way, so one choice ends the dialog.
			if (medidas.TProducto != "" && medidas.TPrecio != "")
			{
				TProducto = medidas.TProducto;
				TMedida = medidas.TMedida;
				TPrecio = medidas.TPrecio;
				TCantidades = medidas.TCantidades;
			}
			Close();
		}
	}
}
