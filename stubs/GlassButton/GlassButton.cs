// Stand-in for the third-party GlassButton control: a plain Button with the one property that the
// program sets.
using System.Drawing;
using System.Windows.Forms;

namespace Glass
{
	public class GlassButton : Button
	{
		public Color InnerBorderColor { get; set; }
	}
}
