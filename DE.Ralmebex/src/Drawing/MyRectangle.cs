using DE.Ralmebex.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DE.Ralmebex.Drawing
{
	/// <summary>
	/// static helper class that provides quick drawing methods like "displaying" an rectangle
	/// </summary>
	public class MyRectangle
	{
		/// <summary>
		/// Creates a copy of the rectangle.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public static Rectangle Copy(Rectangle item)
		{
			// Builds the result field by field, so the returned value carries the same X, Y, Width
			// and Height as the input.
			return new Rectangle() {Height = item.Height, Width = item.Width, X = item.X, Y = item.Y };
		}

		/// <summary>
		/// Displays the rectangle with MessageBox.Show method.
		/// </summary>
		/// <param name="item"></param>
		public static void Display(Rectangle item)
		{
			// Lists both the edge values and the raw fields so that derived values like Right (X +
			// Width) can be checked against their sources.
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("Bottom: " + item.Bottom.ToString());
			sb.AppendLine("Height: " + item.Height.ToString());
			sb.AppendLine("Left: " + item.Left.ToString());
			sb.AppendLine("Location.X: " + item.Location.X.ToString());
			sb.AppendLine("Location.Y: " + item.Location.Y.ToString());
			sb.AppendLine("Right: " + item.Right.ToString());
			sb.AppendLine("Size.Height: " + item.Size.Height.ToString());
			sb.AppendLine("Size.Width: " + item.Size.Width.ToString());
			sb.AppendLine("Top: " + item.Top.ToString());
			sb.AppendLine("Width: " + item.Width.ToString());
			sb.AppendLine("X: " + item.X.ToString());
			sb.AppendLine("Y: " + item.Y.ToString());

			// Blocks the calling thread until the user closes the box, so it is meant for
			// interactive debugging only.
			MessageBox.Show(sb.ToString(), "Rectangle Value");
		}
	}
}
