/*
 * A fixed-size tool window with no close button; the total passed to the constructor becomes the
 * bar's maximum.
 */
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>
	/// The small progress window that Form1 shows while it loads the list: TProceso is the number
	/// of rows read out of the total, TProducto the name being read.
	/// </summary>
	public class Lecturas : Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;

		public Lecturas(int total)
		{
			InitializeComponent();
			progressBar1.Maximum = total;
		}

		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 12);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(310, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(310, 18);
			this.label1.TabIndex = 1;
			// 
			// Lecturas
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(334, 70);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Lecturas";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Leyendo productos...";
			this.ResumeLayout(false);
		}

		public int TProceso
		{
			// ProgressBar throws for a value below zero or above that total.
			set { progressBar1.Value = value; }
		}

		public string TProducto
		{
			set { label1.Text = value; }
		}
	}
}
