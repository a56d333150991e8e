/*
 * Asks for a group's new name, which the caller presets and reads through TProducto and trusts
 * only when Anulado is false.
 */
using System;
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>
	/// The dialog of Materiales' Modificar: the group's new name. Anulado stays true unless it
	/// closes through Aceptar.
	/// </summary>
	public class CambiarPlato : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox Nombre;
		private System.Windows.Forms.Button Aceptar;
		private System.Windows.Forms.Button Cancelar;

		public bool Anulado = true;

		public CambiarPlato()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.Nombre = new System.Windows.Forms.TextBox();
			this.Aceptar = new System.Windows.Forms.Button();
			this.Cancelar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(94, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nombre del Grupo";
			// 
			// Nombre
			// 
			this.Nombre.Location = new System.Drawing.Point(12, 25);
			this.Nombre.Name = "Nombre";
			this.Nombre.Size = new System.Drawing.Size(320, 20);
			this.Nombre.TabIndex = 1;
			// 
			// Aceptar
			// 
			this.Aceptar.Location = new System.Drawing.Point(124, 56);
			this.Aceptar.Name = "Aceptar";
			this.Aceptar.Size = new System.Drawing.Size(101, 30);
			this.Aceptar.TabIndex = 2;
			this.Aceptar.Text = "Aceptar";
			this.Aceptar.UseVisualStyleBackColor = true;
			this.Aceptar.Click += new System.EventHandler(this.Aceptar_Click);
			// 
			// Cancelar
			// 
			this.Cancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancelar.Location = new System.Drawing.Point(231, 56);
			this.Cancelar.Name = "Cancelar";
			this.Cancelar.Size = new System.Drawing.Size(101, 30);
			this.Cancelar.TabIndex = 3;
			this.Cancelar.Text = "Cancelar";
			this.Cancelar.UseVisualStyleBackColor = true;
			// 
			// CambiarPlato
			// 
			this.AcceptButton = this.Aceptar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancelar;
			this.ClientSize = new System.Drawing.Size(344, 98);
			this.Controls.Add(this.Cancelar);
			this.Controls.Add(this.Aceptar);
			this.Controls.Add(this.Nombre);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CambiarPlato";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modificar Grupo";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void Aceptar_Click(object sender, EventArgs e)
		{
			// Only a blank or whitespace-only name is refused. The text goes back untrimmed.
			if (Nombre.Text.Trim() == "")
			{
				MessageBox.Show("No pueden quedar campos vacios...");
				return;
			}
			Anulado = false;
			Close();
		}

		public string TProducto
		{
			get { return Nombre.Text; }
			set { Nombre.Text = value; }
		}
	}
}
