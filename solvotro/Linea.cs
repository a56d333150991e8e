using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace solvotro
{
	/// <summary>
	/// A divider: an etched line (Linea3D) or an etched box (Cajon), over a gradient from Color_A to
	/// Color_B along Posicion when both colours are set, with Texto3D drawn embossed when set.
	/// </summary>
	public class Linea : Control
	{
		public enum Vertical { Linea3D, Cajon }

		public Linea()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Color Color_A { get; set; }
		public Color Color_B { get; set; }
		public LinearGradientMode Posicion { get; set; }
		public Vertical Sentido { get; set; }
		public string Texto3D { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			if (Color_A != Color.Empty && Color_B != Color.Empty && r.Width > 0 && r.Height > 0)
			{
				using (LinearGradientBrush brocha = new LinearGradientBrush(r, Color_A, Color_B, Posicion))
				{
					e.Graphics.FillRectangle(brocha, r);
				}
			}
			if (Sentido == Vertical.Cajon)
				ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Etched);
			else
				ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, r.Height / 2 - 1, r.Width, 2), Border3DStyle.Etched, Border3DSide.Top);
			if (!string.IsNullOrEmpty(Texto3D))
				ControlPaint.DrawStringDisabled(e.Graphics, Texto3D, Font, BackColor, r, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
			base.OnPaint(e);
		}
	}
}
