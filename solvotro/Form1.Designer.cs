namespace solvotro
{
	partial class Form1
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.Borrar = new System.Windows.Forms.Button();
			this.MedidasCombo = new System.Windows.Forms.ComboBox();
			this.ProductoText = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.button4 = new System.Windows.Forms.Button();
			this.Cantidad = new TextBoxNumero();
			this.PrecioText = new TextBoxNumero();
			this.Busqueda = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.button6 = new System.Windows.Forms.Button();
			this.linea1 = new Linea();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.AllowColumnReorder = true;
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader2,
            this.columnHeader4});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(17, 72);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(615, 343);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 7;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
			// 
			// columnHeader3
			// 
			this.columnHeader3.DisplayIndex = 1;
			this.columnHeader3.Text = "Producto";
			this.columnHeader3.Width = 380;
			// 
			// columnHeader2
			// 
			this.columnHeader2.DisplayIndex = 0;
			this.columnHeader2.Text = "Medida";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Precio Medida";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 100;
			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button1.Location = new System.Drawing.Point(413, 455);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(101, 30);
			this.button1.TabIndex = 10;
			this.button1.Text = "Modificar";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button2.Location = new System.Drawing.Point(520, 455);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(106, 30);
			this.button2.TabIndex = 11;
			this.button2.Text = "Salir";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// Borrar
			// 
			this.Borrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.Borrar.Location = new System.Drawing.Point(306, 455);
			this.Borrar.Name = "Borrar";
			this.Borrar.Size = new System.Drawing.Size(101, 30);
			this.Borrar.TabIndex = 9;
			this.Borrar.Text = "Borrar";
			this.Borrar.UseVisualStyleBackColor = true;
			this.Borrar.Click += new System.EventHandler(this.Borrar_Click);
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
			this.MedidasCombo.Location = new System.Drawing.Point(383, 32);
			this.MedidasCombo.Name = "MedidasCombo";
			this.MedidasCombo.Size = new System.Drawing.Size(74, 21);
			this.MedidasCombo.TabIndex = 4;
			this.toolTip1.SetToolTip(this.MedidasCombo, "Escoje Extras para añadir un precio fijo sin Escandallo Como Gastos de Gas Salazon o Aderezos Trabajo Extra empleado Etc...");
			// 
			// ProductoText
			// 
			this.ProductoText.AutoCompleteCustomSource.AddRange(new string[] {
            "Aceite de Oliva"});
			this.ProductoText.Location = new System.Drawing.Point(17, 31);
			this.ProductoText.MaxLength = 120;
			this.ProductoText.Name = "ProductoText";
			this.ProductoText.Size = new System.Drawing.Size(298, 20);
			this.ProductoText.TabIndex = 1;
			this.toolTip1.SetToolTip(this.ProductoText, "Indique el producto");
			this.ProductoText.TextChanged += new System.EventHandler(this.ProductoText_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(389, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Medida";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Producto";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(460, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Precio Medida";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(542, 35);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(13, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "€";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(561, 9);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(65, 56);
			this.button3.TabIndex = 6;
			this.button3.Text = "Insertar";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button5
			// 
			this.button5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button5.Image = global::solvotro.Properties.Resources.Calculator;
			this.button5.Location = new System.Drawing.Point(26, 429);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(47, 56);
			this.button5.TabIndex = 12;
			this.toolTip1.SetToolTip(this.button5, "Llamar a la Calculadora");
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// button4
			// 
			this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button4.Image = global::solvotro.Properties.Resources.history_clear;
			this.button4.Location = new System.Drawing.Point(285, 11);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(30, 21);
			this.button4.TabIndex = 2;
			this.toolTip1.SetToolTip(this.button4, "Borrar Texto");
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click_1);
			// 
			// Cantidad
			// 
			this.Cantidad.Location = new System.Drawing.Point(321, 32);
			this.Cantidad.Name = "Cantidad";
			this.Cantidad.Size = new System.Drawing.Size(56, 20);
			this.Cantidad.TabIndex = 3;
			this.Cantidad.Text = "1";
			this.Cantidad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.Cantidad, "Indique las cantidades que compra y se calculará lo que vale el Kilo o litro o etc..");
			// 
			// PrecioText
			// 
			this.PrecioText.Location = new System.Drawing.Point(463, 32);
			this.PrecioText.Name = "PrecioText";
			this.PrecioText.Size = new System.Drawing.Size(82, 20);
			this.PrecioText.TabIndex = 5;
			this.toolTip1.SetToolTip(this.PrecioText, "Indique el valor del producto");
			this.PrecioText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PrecioText_KeyPress);
			// 
			// Busqueda
			// 
			this.Busqueda.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.Busqueda.AutoSize = true;
			this.Busqueda.Location = new System.Drawing.Point(460, 421);
			this.Busqueda.Name = "Busqueda";
			this.Busqueda.Size = new System.Drawing.Size(166, 17);
			this.Busqueda.TabIndex = 8;
			this.Busqueda.Text = "Activar Busqueda Automatica";
			this.Busqueda.UseVisualStyleBackColor = true;
			this.Busqueda.Click += new System.EventHandler(this.Busqueda_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(321, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.TabIndex = 14;
			this.label1.Text = "Cantidad";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(268, 455);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 35);
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// button6
			// 
			this.button6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button6.Location = new System.Drawing.Point(135, 455);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(101, 30);
			this.button6.TabIndex = 16;
			this.button6.Text = "Imprimir";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// linea1
			// 
			this.linea1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.linea1.Color_A = System.Drawing.Color.Empty;
			this.linea1.Color_B = System.Drawing.Color.Empty;
			this.linea1.Location = new System.Drawing.Point(79, 440);
			this.linea1.MinimumSize = new System.Drawing.Size(2, 2);
			this.linea1.Name = "linea1";
			this.linea1.Posicion = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.linea1.Sentido = Linea.Vertical.Linea3D;
			this.linea1.Size = new System.Drawing.Size(547, 10);
			this.linea1.TabIndex = 12;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 497);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Cantidad);
			this.Controls.Add(this.linea1);
			this.Controls.Add(this.Busqueda);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.PrecioText);
			this.Controls.Add(this.Borrar);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ProductoText);
			this.Controls.Add(this.MedidasCombo);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(660, 950);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(660, 300);
			this.Name = "Form1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insertar Género y Precio";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button Borrar;
		private System.Windows.Forms.ComboBox MedidasCombo;
		private System.Windows.Forms.TextBox ProductoText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button button3;
		private TextBoxNumero PrecioText;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.CheckBox Busqueda;
		private Linea linea1;
		private TextBoxNumero Cantidad;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button button6;
	}
}
