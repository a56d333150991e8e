namespace solvotro
{
    partial class Medidas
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Medidas));
            this.MedidaCombo = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.PrecioEscandallo = new System.Windows.Forms.TextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.Cantidades = new solvotro.TextBoxNumero();
            this.SuspendLayout();
            // 
            // MedidaCombo
            // 
            this.MedidaCombo.FormattingEnabled = true;
            this.MedidaCombo.Items.AddRange(new object[] {
            "Kilo/s",
            "Gramo/s",
            "Pieza",
            "Litro/s",
            "Centilitro/s",
            "Mililitro/s",
            "Unidad",
            "Docena/s",
            "1/2 Docena/s"});
            this.MedidaCombo.Location = new System.Drawing.Point(96, 82);
            this.MedidaCombo.Name = "MedidaCombo";
            this.MedidaCombo.Size = new System.Drawing.Size(105, 21);
            this.MedidaCombo.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(15, 139);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 31);
            this.button1.TabIndex = 2;
            this.button1.Text = "Validar";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(309, 75);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(84, 31);
            this.button2.TabIndex = 3;
            this.button2.Text = "Calcular";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(282, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Catidades            Medida                        Precio Escandallo";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(114, 139);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(84, 31);
            this.button3.TabIndex = 6;
            this.button3.Text = "Cancelar";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // PrecioEscandallo
            // 
            this.PrecioEscandallo.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.PrecioEscandallo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PrecioEscandallo.Location = new System.Drawing.Point(207, 82);
            this.PrecioEscandallo.Name = "PrecioEscandallo";
            this.PrecioEscandallo.ReadOnly = true;
            this.PrecioEscandallo.Size = new System.Drawing.Size(96, 20);
            this.PrecioEscandallo.TabIndex = 8;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(12, 8);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(435, 46);
            this.listView1.TabIndex = 9;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Producto";
            this.columnHeader1.Width = 250;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Medida";
            this.columnHeader2.Width = 90;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Precio Medida";
            this.columnHeader3.Width = 90;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 111);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "( Presione Enter para Validar)";
            // 
            // Cantidades
            // 
            this.Cantidades.Location = new System.Drawing.Point(12, 82);
            this.Cantidades.Name = "Cantidades";
            this.Cantidades.Size = new System.Drawing.Size(78, 20);
            this.Cantidades.TabIndex = 0;
            this.Cantidades.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Cantidades_KeyPress);
            // 
            // Medidas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 182);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.PrecioEscandallo);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.MedidaCombo);
            this.Controls.Add(this.Cantidades);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Medidas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Medidas";
            this.Load += new System.EventHandler(this.Medidas_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TextBoxNumero Cantidades;
        private System.Windows.Forms.ComboBox MedidaCombo;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox PrecioEscandallo;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label2;
    }
}
