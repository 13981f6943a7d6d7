using DE.Ralmebex.Drawing;
using DE.Ralmebex.Extensions.System;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DE.Ralmebex.Windows.Forms
{
	/// <summary>
	/// Further developed ListView which supports OwnerDraw enabled customization.
	/// With the <see cref="SetProgressBar(int, int, ProgressBar)"/> and the <see cref="SetProgressBar(int, int)"/> method you can add progressbars to your listview.
	/// </summary>
	public class MyListView : ListView
	{
		/// <summary>
		/// Creates a new <see cref="MyListView"/> instance.
		/// </summary>
		public MyListView()
		{
			// OwnerDraw must be on, otherwise DrawItem never fires and the bars are never
			// repositioned.
			OwnerDraw = true;

			DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(DE_Ralmebex_Windows_Forms_MyListView_DrawColumnHeader);
			DrawItem += new DrawListViewItemEventHandler
			(
				delegate(object sender, DrawListViewItemEventArgs e)
				{
					// Every bar is re-laid out whenever any item is drawn, so bars follow
					// scrolling and column resizing.
					foreach(int row in bars.Keys)
					{
						foreach(int cell in bars[row].Keys)
						{
							bars[row][cell].Bounds = GetProgressBarRectangle(row, cell);
							// A bar is shown only when its top lies at least one row height below
							// the control's top. Bars nearer the top are hidden.
							if(bars[row][cell].Bounds.Y >= Items[row].Bounds.Height)
							{
								bars[row][cell].Show();
								bars[row][cell].Refresh();
								bars[row][cell].BringToFront();

							}
							else
								bars[row][cell].Hide();
						}
					}

					// The item itself is still drawn by the system. The bars are separate child
					// controls placed on top of it.
					e.DrawDefault = true;
				}
			);
			DrawSubItem += new DrawListViewSubItemEventHandler(DE_Ralmebex_Windows_Forms_MyListView_DrawSubItem);
		}
		#region fields
		private Dictionary<int, Dictionary<int, ProgressBar>> bars = new Dictionary<int, Dictionary<int, ProgressBar>>();
		#endregion
		#region methods

		/// <summary>
		/// Adds a progressbar to the listview at the given index.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="cell"></param>
		/// <returns></returns>
		public ProgressBar SetProgressBar(int row, int cell)
		{
			return SetProgressBar(row, cell, new ProgressBar());
		}

		/// <summary>
		/// Adds a progressbar to the listview at the given index.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="cell"></param>
		/// <returns></returns>
		public ProgressBar SetProgressBar(int row, int cell, ProgressBar bar)
		{
			// Rejects negative rows and rows from Count on.
			if (row < 0 || row >= Items.Count)
			{
				throw new ArgumentOutOfRangeException("row", "Die Reihe existiert nicht");
			}
			if (cell < 0 || cell > Items[row].SubItems.Count || cell >= Columns.Count)
			{
				throw new ArgumentOutOfRangeException("cell", "Die angegebene Zelle existiert nicht");
			}

			// Adding a second bar to the same row and cell makes Dictionary.Add throw
			// ArgumentException before the bar is added to Controls.
			if (bars.ContainsKey(row))
			{
				bars[row].Add(cell, bar);
			}
			else
			{
				bars.Add(row, new Dictionary<int, ProgressBar>() { { cell, bar } });
			}

			// The "row-cell" name is the lookup key for the click handler, which reads the row
			// back from the part before the dash.
			bar.Name = row.ToString() + "-" + cell.ToString();

			Controls.Add(bar);
			bar.Click += new EventHandler
			(
				delegate(object sender, EventArgs e)
				{
					// A click on a bar selects only that bar's row, replacing any earlier
					// selection.
					string[] name = ((ProgressBar)sender).Name.Split('-');

					((MyListView)((ProgressBar)sender).Parent).SelectedItems.Clear();
					((MyListView)((ProgressBar)sender).Parent).Items[Convert.ToInt32(name[0])].Selected = true;
				}
			);
			bar.Bounds = GetProgressBarRectangle(row, cell);

			return bar;
		}

		/// <summary>
		/// Returns the rectangle of the progressbar-cell.
		/// </summary>
		/// <param name="row"></param>
		/// <param name="cell"></param>
		/// <returns></returns>
		private Rectangle GetProgressBarRectangle(int row, int cell)
		{
			// Example: the row bounds are X=0, Y=20, H=17 and the column widths are 100 and 80.
			// For cell 1 the result is X=101, Y=21, W=78, H=15.
			Rectangle result = MyRectangle.Copy(Items[row].Bounds);


			// A 1-pixel inset on every side keeps the cell's grid lines visible around the bar.
			result.X+=1;
			result.Y+=1;

			// Horizontal scrolling is not added here. The offset comes only from the row bounds
			// plus the widths of the preceding columns.
			for(int i = 0; i < cell; ++i)
			{
				result.X += Columns[i].Width;
			}

			result.Width = Columns[cell].Width - 2;
			result.Height -= 2;

			return result;
		}
		/// <summary>
		/// Dummy method which's needed for the listview's owner draw enabled column header behavor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void DE_Ralmebex_Windows_Forms_MyListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Required once OwnerDraw is on, otherwise the headers would not be painted at all.
			e.DrawDefault = true;
		}

		/// <summary>
		/// Dummy method which's needed for the listview's owner draw enabled subItem behavor.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static void DE_Ralmebex_Windows_Forms_MyListView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			// Required once OwnerDraw is on, otherwise the subitem text would not be painted at
			// all.
			e.DrawDefault = true;
		}

		#endregion
	}
}
