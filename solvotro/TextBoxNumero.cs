using System.Windows.Forms;

namespace solvotro
{
	/// <summary>
	/// A TextBox that takes only a number: digits, one decimal comma and Backspace. Enter is let
	/// through, so it still reaches the KeyPress handlers that the forms attach.
	/// </summary>
	public class TextBoxNumero : TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			bool coma = e.KeyChar == ',' && !Text.Remove(SelectionStart, SelectionLength).Contains(",");
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b' && e.KeyChar != '\r' && !coma)
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}
	}
}
