/*
 * Shows a dish's name above a rich-text box and four season check boxes. Guardar inserts these as
 * one new Table5 row keyed by the constructor's Id, then closes. Nothing is read back first.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>
	/// The dialog of Plato's "Añadir Receta", after the dish is saved: the preparation and the
	/// seasons, which Guardar writes to the Table5 row of the dish's Id for Reporte2 to print.
	/// </summary>
	public class Receta : Form
	{
		private System.Windows.Forms.Label NombrePlato;
		private System.Windows.Forms.RichTextBox Elaboracion;
		private System.Windows.Forms.CheckBox Primavera;
		private System.Windows.Forms.CheckBox Verano;
		private System.Windows.Forms.CheckBox Otono;
		private System.Windows.Forms.CheckBox Invierno;
		private System.Windows.Forms.Button Guardar;

		private int Id;

		public Receta(int id, string plato)
		{
			Id = id;
			InitializeComponent();
			NombrePlato.Text = plato;
		}

		private void InitializeComponent()
		{
			this.NombrePlato = new System.Windows.Forms.Label();
			this.Elaboracion = new System.Windows.Forms.RichTextBox();
			this.Primavera = new System.Windows.Forms.CheckBox();
			this.Verano = new System.Windows.Forms.CheckBox();
			this.Otono = new System.Windows.Forms.CheckBox();
			this.Invierno = new System.Windows.Forms.CheckBox();
			this.Guardar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// NombrePlato
			// 
			this.NombrePlato.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.NombrePlato.Location = new System.Drawing.Point(12, 9);
			this.NombrePlato.Name = "NombrePlato";
			this.NombrePlato.Size = new System.Drawing.Size(560, 24);
			this.NombrePlato.TabIndex = 0;
			// 
			// Elaboracion
			// 
			this.Elaboracion.Location = new System.Drawing.Point(12, 40);
			this.Elaboracion.Name = "Elaboracion";
			this.Elaboracion.Size = new System.Drawing.Size(560, 300);
			this.Elaboracion.TabIndex = 1;
			this.Elaboracion.Text = "";
			// 
			// Primavera
			// 
			this.Primavera.AutoSize = true;
			this.Primavera.Location = new System.Drawing.Point(12, 352);
			this.Primavera.Name = "Primavera";
			this.Primavera.Size = new System.Drawing.Size(72, 17);
			this.Primavera.TabIndex = 2;
			this.Primavera.Text = "Primavera";
			this.Primavera.UseVisualStyleBackColor = true;
			// 
			// Verano
			// 
			this.Verano.AutoSize = true;
			this.Verano.Location = new System.Drawing.Point(100, 352);
			this.Verano.Name = "Verano";
			this.Verano.Size = new System.Drawing.Size(60, 17);
			this.Verano.TabIndex = 3;
			this.Verano.Text = "Verano";
			this.Verano.UseVisualStyleBackColor = true;
			// 
			// Otono
			// 
			this.Otono.AutoSize = true;
			this.Otono.Location = new System.Drawing.Point(176, 352);
			this.Otono.Name = "Otono";
			this.Otono.Size = new System.Drawing.Size(53, 17);
			this.Otono.TabIndex = 4;
			this.Otono.Text = "Otoño";
			this.Otono.UseVisualStyleBackColor = true;
			// 
			// Invierno
			// 
			this.Invierno.AutoSize = true;
			this.Invierno.Location = new System.Drawing.Point(245, 352);
			this.Invierno.Name = "Invierno";
			this.Invierno.Size = new System.Drawing.Size(65, 17);
			this.Invierno.TabIndex = 5;
			this.Invierno.Text = "Invierno";
			this.Invierno.UseVisualStyleBackColor = true;
			// 
			// Guardar
			// 
			this.Guardar.Location = new System.Drawing.Point(471, 346);
			this.Guardar.Name = "Guardar";
			this.Guardar.Size = new System.Drawing.Size(101, 30);
			this.Guardar.TabIndex = 6;
			this.Guardar.Text = "Guardar";
			this.Guardar.UseVisualStyleBackColor = true;
			this.Guardar.Click += new System.EventHandler(this.Guardar_Click);
			// 
			// Receta
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 388);
			this.Controls.Add(this.Guardar);
			this.Controls.Add(this.Invierno);
			this.Controls.Add(this.Otono);
			this.Controls.Add(this.Verano);
			this.Controls.Add(this.Primavera);
			this.Controls.Add(this.Elaboracion);
			this.Controls.Add(this.NombrePlato);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Receta";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Receta";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void Guardar_Click(object sender, EventArgs e)
		{
			// The column is Otoño but the parameter is @Otono; values bind to parameters by name,
			// so the spellings need not match.
			string Insert = "INSERT INTO Table5 (Id,Elaboracion,Primavera,Verano,Otoño,Invierno) VALUES (@Id,@Elaboracion,@Primavera,@Verano,@Otono,@Invierno)";
			SqlConnection cnn = new SqlConnection(Properties.Settings.Default.escandalloConnectionString);
			cnn.Open();
			SqlCommand objCMD = new SqlCommand(Insert, cnn);
			objCMD.Parameters.Add(new SqlParameter("@Id", Id));
			// Stores the RTF markup with its formatting rather than the plain Text, so whoever
			// reads the column must convert it back.
			objCMD.Parameters.Add(new SqlParameter("@Elaboracion", Elaboracion.Rtf));
			objCMD.Parameters.Add(new SqlParameter("@Primavera", Primavera.Checked));
			objCMD.Parameters.Add(new SqlParameter("@Verano", Verano.Checked));
			objCMD.Parameters.Add(new SqlParameter("@Otono", Otono.Checked));
			objCMD.Parameters.Add(new SqlParameter("@Invierno", Invierno.Checked));
			objCMD.ExecuteNonQuery();
			cnn.Close();
			Close();
		}
	}
}
