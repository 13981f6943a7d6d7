/*
 * xUnit tests for library types. They cover StringArray's duplicate handling, joining, lookup,
 * difference and removal, and MyListView's progress bars: where they sit, what a click on one does
 * and which arguments are rejected. Further tests cover the rectangle, version-string and
 * update-information helpers. The list view tests build and show a form with two rows and two
 * columns for each test and dispose it afterwards, so bar positions come from a real layout.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DE.Ralmebex.Collections.Generic;
using DE.Ralmebex.Drawing;
using DE.Ralmebex.Utilities;
using DE.Ralmebex.Windows.Forms;
using Excel2SQL.Tests;
using Xunit;

namespace DE.Ralmebex.Tests
{
    public class StringArrayTests
    {
        [Fact]
        public void AddKeepsOrDropsDuplicates()
        {
            // Without the second argument duplicates stay; with false a repeat is dropped and the
            // first occurrence kept.
            Assert.Equal(new[] { "a", "a", "b" }, new StringArray(new[] { "a", "a", "b" }));
            Assert.Equal(new[] { "a", "b" }, new StringArray(new[] { "a", "a", "b" }, false));
            // ArrayList items become strings, the number 1 as '1' and null as the empty string;
            // duplicates are checked on these strings, so 1 and '1' count as the same.
            Assert.Equal(new[] { "1", "1", "", "x" }, new StringArray(new ArrayList { 1, "1", null, "x" }));
            Assert.Equal(new[] { "1", "", "x" }, new StringArray(new ArrayList { 1, "1", null, "x" }, false));
            Assert.Equal(new[] { "a", "a" }, new StringArray(new StringArray(new[] { "a", "a" })));
            Assert.Equal(new[] { "a" }, new StringArray(new StringArray(new[] { "a", "a" }), false));

            StringArray twice = new StringArray(new[] { "a", "b" });
            // Adding an array to itself appends its two items exactly once, giving four.
            twice.Add(twice);
            Assert.Equal(new[] { "a", "b", "a", "b" }, twice);
        }

        [Fact]
        public void JoinPutsTheSeparatorBetweenItemsAndInArrayMatchesExactly()
        {
            StringArray items = new StringArray(new[] { "a", "b", "c" });

            // Join and Implode both put the separator only between items; an empty array gives the
            // empty string.
            Assert.Equal("a,b,c", items.Join(","));
            Assert.Equal("a - b - c", items.Implode(" - "));
            Assert.Equal("", new StringArray().Join(","));
            // InArray compares case-sensitively, so 'B' does not match 'b'.
            Assert.True(items.InArray("b"));
            Assert.False(items.InArray("B"));
        }

        [Fact]
        public void DiffKeepsRepeatsAndRemoveTakesOneOccurrenceForEachEntry()
        {
            StringArray items = new StringArray(new[] { "a", "a", "b" });

            // Diff returns the argument's items that the array lacks, repeats included: from x, a,
            // x only a is present, leaving x, x.
            Assert.Equal(new[] { "x", "x" }, items.Diff(new[] { "x", "a", "x" }));
            Assert.Equal(new[] { "x", "x" }, items.Diff(new StringArray(new[] { "x", "b", "x" })));

            // Remove takes out one occurrence per entry: 'a' removes one of the two a's, and the
            // absent 'c' changes nothing.
            items.Remove(new[] { "a", "c" });
            Assert.Equal(new[] { "a", "b" }, items);
            // The second 'b' finds nothing left to remove.
            items.Remove(new StringArray(new[] { "b", "b" }));
            Assert.Equal(new[] { "a" }, items);
            // Removing the array from itself empties it.
            items.Remove(items);
            Assert.Empty(items);
        }
    }

    public class MyListViewTests : IDisposable
    {
        private readonly Form _form = new Form();
        private readonly MyListView _list = new MyListView();

        public MyListViewTests()
        {
            // Columns show only in Details view; widths of 100 and 80 give the cell sizes checked
            // below.
            _list.View = View.Details;
            _list.Dock = DockStyle.Fill;
            _list.Columns.Add("Name", 100);
            _list.Columns.Add("Progress", 80);
            _list.Items.Add("a");
            _list.Items.Add("b");
            _form.Controls.Add(_list);
            // Showing the form creates the window handles, so item bounds are real screen numbers.
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        [Fact]
        public void ABarLiesInsideItsCellAndFollowsItOnRedraw()
        {
            // Row 1, column 1: x is the row's x plus column 0's width 100 plus 1, the width is
            // column 1's 80 minus 2, and one pixel is left above and below.
            ProgressBar bar = _list.SetProgressBar(1, 1);
            Rectangle row = _list.Items[1].Bounds;
            Assert.Equal(new Rectangle(row.X + 101, row.Y + 1, 78, row.Height - 2), bar.Bounds);

            // After column 0 widens to 120 and the list redraws, the bar sits at x + 121 with the
            // same width, so its place is computed again on redraw.
            _list.Columns[0].Width = 120;
            _list.Refresh();
            Application.DoEvents();
            Assert.Equal(new Rectangle(row.X + 121, row.Y + 1, 78, row.Height - 2), bar.Bounds);
        }

        [Fact]
        public void AClickOnABarSelectsOnlyItsRow()
        {
            // The subclass lets the test raise Click through the protected OnClick.
            ClickableBar bar = new ClickableBar();
            _list.SetProgressBar(1, 1, bar);
            _list.Items[0].Selected = true;

            // The click clears row 0's selection and selects row 1, the bar's own row.
            bar.PerformClick();

            Assert.False(_list.Items[0].Selected);
            Assert.True(_list.Items[1].Selected);
        }

        [Fact]
        public void ARowOrCellOutOfRangeIsRejected()
        {
            // Row 2 lies past the two rows, -1 before them, and cell 2 past the two columns;
            // ParamName tells which argument was out of range.
            Assert.Equal("row", Assert.Throws<ArgumentOutOfRangeException>(() => _list.SetProgressBar(2, 1)).ParamName);
            Assert.Equal("row", Assert.Throws<ArgumentOutOfRangeException>(() => _list.SetProgressBar(-1, 1)).ParamName);
            Assert.Equal("cell", Assert.Throws<ArgumentOutOfRangeException>(() => _list.SetProgressBar(0, 2)).ParamName);
        }

        private class ClickableBar : ProgressBar
        {
            public void PerformClick()
            {
                OnClick(EventArgs.Empty);
            }
        }
    }

    public class UtilityTests
    {
        [Fact]
        public void MyRectangleCopiesAndDisplaysARectangle()
        {
            Rectangle item = new Rectangle(1, 2, 3, 4);

            // Copy gives an equal rectangle; Display opens a modal box with the caption 'Rectangle
            // Value', which the helper closes.
            Assert.Equal(item, MyRectangle.Copy(item));
            Assert.Equal("Rectangle Value", ProgramTests.CloseMessageBox(() => MyRectangle.Display(item)));
        }

        [Fact]
        public void GetMajorAndMinorTakesTheFirstTwoParts()
        {
            // The first two dot-separated parts are kept; a string with one part throws
            // IndexOutOfRangeException.
            Assert.Equal("1.2", MyApplication.GetMajorAndMinor("1.2.3.4"));
            Assert.Throws<IndexOutOfRangeException>(() => MyApplication.GetMajorAndMinor("1"));
        }

        [Fact]
        public void ParseReadsAnInformationDocumentAndKeepsTheValuesOfABrokenOne()
        {
            // A complete Information document parses to true; a cut-off one gives false and leaves
            // the earlier values, so the version stays 2.1, not 3.0.
            Assert.True(UpdateInfo.Parse("<Information><Version>2.1</Version><DownloadUrl>d</DownloadUrl><WhatIsNewUrl>w</WhatIsNewUrl></Information>"));
            Assert.False(UpdateInfo.Parse("<Information><Version>3.0</Version>"));
            Assert.Equal("2.1 d w", UpdateInfo.Version + " " + UpdateInfo.DownloadUrl + " " + UpdateInfo.WhatIsNewUrl);
        }
    }
}
