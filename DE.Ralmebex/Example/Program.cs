using System;
using System.Windows.Forms;
using DE.Ralmebex.Collections.Generic;
using DE.Ralmebex.Windows.Forms;

namespace Example
{
	/// <summary>
	/// Lists the distinct arguments in a MyListView, each row with a progress bar in its second
	/// column.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			StringArray names = new StringArray(args, false);

			Form form = new Form();
			form.Text = "DE.Ralmebex";

			MyListView list = new MyListView();
			list.View = View.Details;
			list.Dock = DockStyle.Fill;
			list.Columns.Add("Name", 150);
			list.Columns.Add("Progress", 150);
			form.Controls.Add(list);

			foreach (string name in names)
			{
				list.SetProgressBar(list.Items.Add(name).Index, 1);
			}

			Application.Run(form);
		}
	}
}
