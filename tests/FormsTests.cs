using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using MelveNia.Forms;
using MelveNia.Text;
using Xunit;

namespace MelveNia.Tests
{
	/// <summary>
	/// Tests of the sort comparers, GkListView column headers and drawing helpers. Drawing is
	/// checked by pixel values.
	/// </summary>
	public class FormsTests
	{
		static string[] SortNodes(IComparer sorter, params string[] texts)
		{
			using (var tree = new TreeView())
			{
				foreach (string text in texts)
					tree.Nodes.Add(text);
				tree.TreeViewNodeSorter = sorter;
				tree.Sort();
				return tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
			}
		}

		[Fact]
		public void TreeViewNodeComparers_SortAsStringNumberDateAndNatural()
		{
			Assert.Equal(new[] { "c", "b", "a" }, SortNodes(new TreeViewNodeComparerAsString(SortOrder.Descending), "b", "a", "c"));
			// Values that do not parse sort after the ones that do. 10 after 9 shows the
			// comparison is numeric, not ordinal.
			Assert.Equal(new[] { "9", "10", "abc" }, SortNodes(new TreeViewNodeComparerAsInt(SortOrder.Ascending), "10", "abc", "9"));
			Assert.Equal(new[] { "1.5", "10.25", "x" }, SortNodes(new TreeViewNodeComparerAsDouble(SortOrder.Ascending), "x", "10.25", "1.5"));
			Assert.Equal(new[] { "2019-12-31", "2020-01-02", "soon" },
				SortNodes(new TreeViewNodeComparerAsDateTime(SortOrder.Ascending), "2020-01-02", "soon", "2019-12-31"));
			Assert.Equal(new[] { "file1", "file9", "file10" },
				SortNodes(new TreeViewNodeComparerAsNatural(SortOrder.Ascending, NaturalComparerOptions.Default), "file10", "file1", "file9"));
			// The comparison uses the digits after the first letter, so b2 comes before a10.
			Assert.Equal(new[] { "b2", "a10" }, SortNodes(new TreeViewNodeComparerAsAny(SortOrder.Ascending,
				(x, y) => int.Parse(x.Text.Substring(1)).CompareTo(int.Parse(y.Text.Substring(1)))), "a10", "b2"));
		}

		/// <summary>Drags the right divider of a column on Mono's header control by the given pixels.</summary>
		static void DragDivider(ListView list, ColumnHeader column, int dx)
		{
			var header = (Control)typeof(ListView).GetField("header_control", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
			Func<string, MethodInfo> on = name => typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance);
			// It starts on the column's right edge, which is its divider. The order is a real
			// drag: hover without a button, then press, move and release.
			int x = ((GkColumnHeader)column).Bounds.Right;
			on("OnMouseMove").Invoke(header, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, 5, 0) });
			on("OnMouseDown").Invoke(header, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
			on("OnMouseMove").Invoke(header, new object[] { new MouseEventArgs(MouseButtons.Left, 0, x + dx, 5, 0) });
			on("OnMouseUp").Invoke(header, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x + dx, 5, 0) });
		}

		[Fact]
		public void GkColumnHeader_HideShowReorderLimitWidthAndXmlLayout()
		{
			using (var form = new Form { Width = 400, Height = 200 })
			{
				var list = new GkListView { View = View.Details, Dock = DockStyle.Fill };
				var a = new GkColumnHeader("A", 50);
				var b = new GkColumnHeader("B", 60);
				var c = new GkColumnHeader("C", 70) { MinWidth = 40, MaxWidth = 100 };
				var d = new GkColumnHeader("D", 80) { Fixed = true, Visible = false };
				list.Columns.AddRange(new ColumnHeader[] { d, a, b, c });
				list.Items.Add(new ListViewItem(new[] { "4", "1", "2", "3" }));
				form.Controls.Add(list);
				form.Show();

				// D was hidden before the handle existed: it is hidden now, in front at width 0.
				Assert.True(list.IsInitialized);
				Assert.Equal(0, d.Width);
				Assert.Equal(new[] { "D", "A", "B", "C" }, list.GetColumnsOfDisplayOrder(false).Select(h => h.Text));
				Assert.Equal(new[] { "A", "B", "C" }, list.GetColumnsOfDisplayOrder(true).Select(h => h.Text));
				// C starts at 110 because A is 50 and B is 60, and the hidden D takes 0.
				Assert.Equal(110, c.Bounds.X - list.ColumnHeaderBounds.X);

				b.Visible = false;
				Assert.Equal(0, b.Width);
				// With B hidden, C moves back to 50, right after A.
				Assert.Equal(50, c.Bounds.X - list.ColumnHeaderBounds.X);
				b.Visible = true;
				// Showing B again restores the width it had before it was hidden.
				Assert.Equal(60, b.Width);
				// A visible column set to width 0 can be widened again.
				b.Width = 0;
				b.Width = 60;
				Assert.Equal(60, b.Width);
				Assert.Equal(new[] { "D", "A", "B", "C" }, list.GetColumnsOfDisplayOrder(false).Select(h => h.Text));
				// A shown column goes in front of the first visible column after it, past another hidden one.
				a.Visible = false;
				c.Visible = false;
				a.Visible = true;
				Assert.Equal(new[] { "A", "B" }, list.GetColumnsOfDisplayOrder(true).Select(h => h.Text));
				c.Visible = true;
				Assert.Equal(new[] { "A", "B", "C" }, list.GetColumnsOfDisplayOrder(true).Select(h => h.Text));

				c.DisplayIndex = 1;
				Assert.Equal(new[] { "D", "C", "A", "B" }, list.GetColumnsOfDisplayOrder(false).Select(h => h.Text));
				// C moved to display index 1, behind the hidden D, so A now starts at 0 + 70 = 70.
				Assert.Equal(70, a.Bounds.X - list.ColumnHeaderBounds.X);

				// Dragging stops at MaxWidth and MinWidth; a fixed column keeps its width.
				DragDivider(list, c, 60);
				// 70 + 60 = 130 is capped at MaxWidth 100. Then 100 - 90 = 10 is raised to
				// MinWidth 40.
				Assert.Equal(100, c.Width);
				DragDivider(list, c, -90);
				Assert.Equal(40, c.Width);
				DragDivider(list, b, 20);
				// B is not limited, so it goes 60 + 20 = 80.
				Assert.Equal(80, b.Width);
				b.Fixed = true;
				DragDivider(list, b, 20);
				Assert.Equal(80, b.Width);

				// The layout round-trips through XML; a hidden column keeps its remembered width.
				var serializer = new XmlSerializer(typeof(GkColumnHeader[]));
				var text = new StringWriter();
				serializer.Serialize(text, new[] { c, d });
				var loaded = (GkColumnHeader[])serializer.Deserialize(new StringReader(text.ToString()));
				Assert.Equal(new[] { "C", "D" }, loaded.Select(h => h.Text));
				// The hidden D is stored at width 0, with MinWidth and MaxWidth 0, yet it comes
				// back at 80 when shown.
				Assert.Equal(new[] { 40, 0 }, loaded.Select(h => h.Width));
				Assert.Equal(new[] { 40, 0 }, loaded.Select(h => h.MinWidth));
				Assert.Equal(new[] { 100, 0 }, loaded.Select(h => h.MaxWidth));
				Assert.Equal(new[] { true, false }, loaded.Select(h => h.Visible));
				var other = new GkListView { View = View.Details, Dock = DockStyle.Bottom };
				other.Columns.AddRange(loaded);
				form.Controls.Add(other);
				// Adding the list to the shown form initializes it without another Show.
				Assert.True(other.IsInitialized);
				Assert.Equal(new[] { "C" }, other.GetColumnsOfDisplayOrder(true).Select(h => h.Text));
				Assert.True(loaded[1].Fixed);
				loaded[1].Visible = true;
				Assert.Equal(80, loaded[1].Width);
				// D comes after C, which is 40 wide, so D starts at 40.
				Assert.Equal(40, loaded[1].Bounds.X - other.ColumnHeaderBounds.X);
			}
		}

		[Fact]
		public void Renderers_DrawDropDownButtonMenuItemAndImagesNormalAndGray()
		{
			using (var bmp = new Bitmap(60, 20))
			using (var g = Graphics.FromImage(bmp))
			using (var red = new Bitmap(8, 8))
			{
				using (var r = Graphics.FromImage(red))
					r.Clear(Color.Red);
				Func<int, int, int[]> at = (x, y) => { Color p = bmp.GetPixel(x, y); return new int[] { p.R, p.G, p.B }; };
				var bounds = new Rectangle(0, 0, 60, 20);

				// Hot split button: framed hot fill, a divider before the 13-px arrow strip, the image at the left.
				g.Clear(Color.White);
				GkDropDownRenderer.DrawButton(g, bounds, new Padding(2), Color.White, false, red, red.Size, false, GkDropDownItemState.Hot);
				Color hot = ColorHelper.BlendColor(Color.FromArgb(96, 160, 255), Color.White, 60);
				Assert.Equal(new[] { 0, 0, 0 }, at(0, 0));
				Assert.Equal(new int[] { hot.R, hot.G, hot.B }, at(30, 2));
				// The divider is at x 47, which is the 60-pixel width minus the 13-pixel arrow
				// strip.
				Assert.Equal(new[] { 0, 0, 0 }, at(47, 10));
				Assert.True(at(5, 9)[0] > 200 && at(5, 9)[1] < 80);
				// Width is the 8-pixel image, plus padding 2 on each side, plus the 13-pixel
				// arrow. Height is 8 + 4.
				Assert.Equal(new Size(8 + 4 + 13, 8 + 4), GkDropDownRenderer.MeasureItem(g, new Padding(2), false, null, Control.DefaultFont, red, red.Size));

				// Dropped-down menu item: white outer and black inner frame; a disabled item's image is drawn grey.
				g.Clear(Color.White);
				GkDropDownMenuRenderer.DrawButton(g, bounds, new Padding(2), Color.Gray, red, red.Size, false, GkDropDownItemState.DroppedDown);
				Color dropped = ColorHelper.BlendColor(Color.White, Color.Gray, 90);
				Assert.Equal(new[] { 255, 255, 255 }, at(0, 0));
				Assert.Equal(new[] { 0, 0, 0 }, at(1, 1));
				Assert.Equal(new int[] { dropped.R, dropped.G, dropped.B }, at(30, 3));
				g.Clear(Color.White);
				GkDropDownMenuRenderer.DrawButton(g, bounds, new Padding(2), Color.Gray, red, red.Size, false, GkDropDownItemState.Disabled);
				int[] grey = at(5, 9);
				// Grey means the channels are within 2 of each other and red is below 200.
				Assert.True(grey[0] < 200 && Math.Abs(grey[0] - grey[1]) <= 2 && Math.Abs(grey[1] - grey[2]) <= 2);

				// Plain image drawing aligned in a rectangle.
				g.Clear(Color.White);
				GraphicsHelper.DrawNormalImage(g, red, red.Size, 1f, new Rectangle(0, 0, 20, 20), ContentAlignment.BottomRight);
				// BottomRight in a 20-pixel square puts the 8-pixel image at 12 to 19, so 11,11
				// stays white.
				Assert.Equal(new[] { 255, 0, 0 }, at(15, 15));
				Assert.Equal(new[] { 255, 255, 255 }, at(11, 11));
				GraphicsHelper.DrawGrayImage(g, red, red.Size, 1f, new Rectangle(0, 0, 20, 20), ContentAlignment.TopLeft);
				Assert.Equal(new[] { 76, 76, 76 }, at(3, 3));
				// x = 10 + (100 - 30) / 2 = 45. y = 10 + (11 - 4) / 2 = 13, because the odd pixel
				// goes below.
				Assert.Equal(new Rectangle(45, 13, 30, 4), RectangleHelper.GetAlignmentRect(new Rectangle(10, 10, 100, 11), new Size(30, 4), ContentAlignment.MiddleCenter));
				// The area is only 1 high, so the 4-high rectangle ends at its bottom: y = 11 - 4
				// = 7, and x = 110 - 30 = 80.
				Assert.Equal(new RectangleF(80, 7, 30, 4), RectangleHelper.GetAlignmentRect(new RectangleF(10, 10, 100, 1), new SizeF(30, 4), ContentAlignment.BottomRight));
			}
		}
	}
}
