/*
 * An empty, resizable 300 by 200 window titled Precios, with no controls.
 */
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>The window that Plato.button3_Click shows and disposes in turn.</summary>
	public class Precios : Form
	{
		public Precios()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Precios
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.Name = "Precios";
			this.Text = "Precios";
			this.ResumeLayout(false);
		}
	}
}
