/*
 * Shows the running assembly's name and version in a fixed, centred dialog that its one button
 * closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>The dialog of the picture at the foot of Form1: the program's name and version.</summary>
	public class Actualiza : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button Cerrar;

		public Actualiza()
		{
			InitializeComponent();
			AssemblyName programa = Assembly.GetExecutingAssembly().GetName();
			// Set after InitializeComponent, because label1 exists only from then on.
			label1.Text = programa.Name + " " + programa.Version;
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.Cerrar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 23);
			this.label1.TabIndex = 0;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Cerrar
			// 
			this.Cerrar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Cerrar.Location = new System.Drawing.Point(92, 44);
			this.Cerrar.Name = "Cerrar";
			this.Cerrar.Size = new System.Drawing.Size(101, 30);
			this.Cerrar.TabIndex = 1;
			this.Cerrar.Text = "Cerrar";
			this.Cerrar.UseVisualStyleBackColor = true;
			// 
			// Actualiza
			// 
			this.AcceptButton = this.Cerrar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 86);
			this.Controls.Add(this.Cerrar);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Actualiza";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Actualiza";
			this.ResumeLayout(false);
		}
	}
}
