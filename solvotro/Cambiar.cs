/*
 * Lets a caller preset a product's name, measure and price through the T properties, show the
 * dialog, and read them back when Anulado is false.
 */
using System;
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>
	/// The dialog of Form1's Modificar: the product's name, its measure and its price. Anulado stays
	/// true unless it closes through Aceptar.
	/// </summary>
	public class Cambiar : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox Producto;
		private System.Windows.Forms.ComboBox MedidasCombo;
		private TextBoxNumero Precio;
		private System.Windows.Forms.Button Aceptar;
		private System.Windows.Forms.Button Cancelar;

		public bool Anulado = true;

		public Cambiar(string producto)
		{
			InitializeComponent();
			this.Text = "Modificar " + producto;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.Producto = new System.Windows.Forms.TextBox();
			this.MedidasCombo = new System.Windows.Forms.ComboBox();
			this.Precio = new TextBoxNumero();
			this.Aceptar = new System.Windows.Forms.Button();
			this.Cancelar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Producto";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(316, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Medida";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(410, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(75, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Precio Medida";
			// 
			// Producto
			// 
			this.Producto.Location = new System.Drawing.Point(12, 25);
			this.Producto.MaxLength = 120;
			this.Producto.Name = "Producto";
			this.Producto.Size = new System.Drawing.Size(298, 20);
			this.Producto.TabIndex = 1;
			// 
			// MedidasCombo
			// 
			this.MedidasCombo.FormattingEnabled = true;
			this.MedidasCombo.Items.AddRange(new object[] {
            "Kilo/s",
            "Gramo/s",
            "Pieza",
            "Litro/s",
            "Centilitro/s",
            "Mililitro/s",
            "Unidad",
            "Docena/s",
            "1/2 Docena/s",
            "Extras"});
			this.MedidasCombo.Location = new System.Drawing.Point(316, 25);
			this.MedidasCombo.Name = "MedidasCombo";
			this.MedidasCombo.Size = new System.Drawing.Size(88, 21);
			this.MedidasCombo.TabIndex = 3;
			// 
			// Precio
			// 
			this.Precio.Location = new System.Drawing.Point(410, 25);
			this.Precio.Name = "Precio";
			this.Precio.Size = new System.Drawing.Size(82, 20);
			this.Precio.TabIndex = 5;
			this.Precio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Aceptar
			// 
			this.Aceptar.Location = new System.Drawing.Point(284, 60);
			this.Aceptar.Name = "Aceptar";
			this.Aceptar.Size = new System.Drawing.Size(101, 30);
			this.Aceptar.TabIndex = 6;
			this.Aceptar.Text = "Aceptar";
			this.Aceptar.UseVisualStyleBackColor = true;
			this.Aceptar.Click += new System.EventHandler(this.Aceptar_Click);
			// 
			// Cancelar
			// 
			this.Cancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancelar.Location = new System.Drawing.Point(391, 60);
			this.Cancelar.Name = "Cancelar";
			this.Cancelar.Size = new System.Drawing.Size(101, 30);
			this.Cancelar.TabIndex = 7;
			this.Cancelar.Text = "Cancelar";
			this.Cancelar.UseVisualStyleBackColor = true;
			// 
			// Cambiar
			// 
			this.AcceptButton = this.Aceptar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancelar;
			this.ClientSize = new System.Drawing.Size(504, 102);
			this.Controls.Add(this.Cancelar);
			this.Controls.Add(this.Aceptar);
			this.Controls.Add(this.Precio);
			this.Controls.Add(this.MedidasCombo);
			this.Controls.Add(this.Producto);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Cambiar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void Aceptar_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only name, or a price that decimal.TryParse rejects under the
			// current culture, keeps the dialog open. The measure is never checked, so it may come
			// back empty.
			if (Producto.Text.Trim() == "" || !decimal.TryParse(Precio.Text, out _))
			{
				MessageBox.Show("No pueden quedar campos vacios...");
				return;
			}
			Anulado = false;
			Close();
		}

		public string TProducto
		{
			get { return Producto.Text; }
			set { Producto.Text = value; }
		}

		public string TMedidas
		{
			// Reads the combo's Text rather than its selected item, so a measure typed outside the
			// list comes back exactly as typed.
			get { return MedidasCombo.Text; }
			set { MedidasCombo.Text = value; }
		}

		public string TPrecio
		{
			get { return Precio.Text; }
			set { Precio.Text = value; }
		}
	}
}
