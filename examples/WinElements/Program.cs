// Builds a small grid element tree by hand (nothing in the tree creates these elements): a data area
// with four rows whose Region cells merge over the first three, shown through the combo editor's
// element; lays it out, draws it to a PNG, and prints the rectangles, the combo element's button
// decisions and a column order after a drop.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

namespace WinElements
{
	/// <summary>An owner that shows a fixed text and answers the active and hot-tracking questions as set.</summary>
	internal class Owner : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// HasButton sets this and HotTracking before building an element, to feed the combo's
		/// button decision.
		/// </summary>
		public DefaultableBoolean Active;
		public bool HotTracking;

		public override object GetValue(object ownerContext)
		{
			// The same text is returned for every context, so the combo element shows it
			// regardless of where it sits.
			return "Choose...";
		}

		public override DefaultableBoolean DrawAsActive(object ownerContext)
		{
			return Active;
		}

		public override bool IsHotTrackingEnabled(object ownerContext)
		{
			return HotTracking;
		}
	}

	/// <summary>A control the example moves the mouse over.</summary>
	internal class Surface : Control
	{
		/// <summary>
		/// OnMouseMove is protected; this public wrapper lets HasButton raise it at a chosen point.
		/// </summary>
		public void MoveMouse(Point point)
		{
			OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
		}
	}

	internal static class Program
	{
		private static void Main(string[] args)
		{
			// The optional first argument is the PNG path.
			string file = args.Length > 0 ? args[0] : "WinElements.png";
			// A plain Control is used because the main tree is never hovered.
			Control surface = new Control();
			surface.Size = new Size(361, 150);
			ControlUIElementBase root = new ControlUIElementBase(surface);
			DataAreaUIElement dataArea = new DataAreaUIElement(root);
			// The data area takes y 0 to 96 of the 150-pixel surface, which leaves room below it
			// for the combo element.
			dataArea.Rect = new Rectangle(0, 0, 361, 97);
			root.ChildElements.Add(dataArea);

			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand band = new UltraGridBand();
			layout.Bands.Add(band);
			UltraGridColumn region = band.Columns.Add("Region"), city = band.Columns.Add("City"), sales = band.Columns.Add("Sales");
			region.MergedCellStyle = MergedCellStyle.Always;
			region.Editor = new EditorWithCombo();
			region.CellAppearance.TextVAlign = VAlign.Middle;
			region.CellAppearance.FontData.Bold = DefaultableBoolean.True;
			// Three "North" rows come first and then one "South" row, so Region's values merge
			// over rows 0 to 2.
			string[,] data = { { "North", "Oslo", "120" }, { "North", "Bergen", "80" }, { "North", "Tromsø", "45" }, { "South", "Kristiansand", "60" } };
			UltraGridColumn[] columns = { region, city, sales };
			RowUIElement[] rowElements = new RowUIElement[4];
			for (int i = 0; i < 4; i++)
			{
				UltraGridRow row = new UltraGridRow(band);
				RowUIElement rowElement = new RowUIElement(dataArea, row);
				// Rows start 24 apart but are 25 tall, so neighbours share a border line. Row 1
				// covers y 24 to 48, and row 3 covers y 72 to 96.
				rowElement.Rect = new Rectangle(0, i * 24, 361, 25);
				RowCellAreaUIElement cellArea = new RowCellAreaUIElement(rowElement, row);
				cellArea.Rect = rowElement.Rect;
				rowElement.ChildElements.Add(cellArea);
				for (int c = 0; c < 3; c++)
				{
					// The cell's value is set before its element is created.
					row.Cells[columns[c]].Value = data[i, c];
					CellUIElement cell = new CellUIElement(cellArea, row.Cells[columns[c]]);
					// Cells start at x 0, 120 and 240 and are 121 wide, overlapping by one pixel
					// like the rows; the last one ends at 361.
					cell.Rect = new Rectangle(c * 120, i * 24, 121, 25);
					cellArea.ChildElements.Add(cell);
				}
				dataArea.ChildElements.Add(rowElement);
				rowElements[i] = rowElement;
			}

			MergedCell merged = region.GetMergedCell(rowElements[0].Row);
			MergedCellUIElement mergedElement = new MergedCellUIElement(dataArea, rowElements[0].Row, region);
			// The last argument is RowCount*24+1. For three rows that is 73, which matches the
			// bottom edge of row 2 (48+25).
			mergedElement.Initialize(merged, 0, merged.RowCount * 24 + 1);
			for (int i = 0; i < merged.RowCount; i++)
				mergedElement.RowElements.Add(rowElements[i]);
			// The merged element is added after the row elements, so it follows them in the data
			// area's child list.
			dataArea.ChildElements.Add(mergedElement);

			layout.ActiveCell = rowElements[1].Row.Cells[region];
			rowElements[2].Row.Selected = true;

			// A combo editor element on its own, showing its drop-down button.
			Owner owner = new Owner();
			EditorWithCombo combo = new EditorWithCombo();
			combo.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			// This call differs from HasButton's only in the sixth argument, which is true here.
			EmbeddableUIElementBase comboElement = combo.GetEmbeddableElement(root, owner, null, true, false, true, false, null);
			// At y 112 the element sits below the data area, which ends at 97.
			comboElement.Rect = new Rectangle(8, 112, 160, 22);
			root.ChildElements.Add(comboElement);

			using (Bitmap bitmap = new Bitmap(surface.Width, surface.Height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(SystemColors.Control);
					root.Draw(g);
				}
				bitmap.Save(file, ImageFormat.Png);
			}
			Console.WriteLine("Merged cell over rows 0-" + (merged.RowCount - 1) + ": " + mergedElement.Rect + ", children: " + Describe(mergedElement.ChildElements));
			// (60,60) lies in row 2's Region cell and inside the merged span. GetContext finds the
			// element's row, and IndexOf maps it to an index, or to -1 if it is not one of the
			// four.
			Console.WriteLine("Point (60,60) hits: " + root.ElementFromPoint(new Point(60, 60)).GetType().Name + " of row " + IndexOf(rowElements, (UltraGridRow)root.ElementFromPoint(new Point(60, 60)).GetContext(typeof(UltraGridRow))));
			// (60,84) lies in row 3, below the merged span.
			Console.WriteLine("Point (60,84) hits: " + root.ElementFromPoint(new Point(60, 84)).GetType().Name + " of row " + IndexOf(rowElements, (UltraGridRow)root.ElementFromPoint(new Point(60, 84)).GetContext(typeof(UltraGridRow))));
			Console.WriteLine("Combo element alone: " + comboElement.Rect + ", children: " + Describe(comboElement.ChildElements));

			Console.WriteLine("Drop-down button shown (style, owner's DrawAsActive, hot tracking, mouse over):");
			Console.WriteLine("  Never, True: " + HasButton(ButtonDisplayStyle.Never, DefaultableBoolean.True, true, true));
			Console.WriteLine("  Always, False: " + HasButton(ButtonDisplayStyle.Always, DefaultableBoolean.False, false, false));
			Console.WriteLine("  OnMouseEnter, True: " + HasButton(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.True, false, false));
			Console.WriteLine("  OnMouseEnter, False, hot tracking, mouse over: " + HasButton(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.False, true, true));
			Console.WriteLine("  OnMouseEnter, Default, no hot tracking, mouse over: " + HasButton(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.Default, false, true));
			Console.WriteLine("  OnMouseEnter, Default, hot tracking, mouse away: " + HasButton(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.Default, true, false));
			Console.WriteLine("  OnMouseEnter, Default, hot tracking, mouse over: " + HasButton(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.Default, true, true));

			// Columns A, B on level 0 and C, D on level 1 of one group; A is dropped after C.
			band.LevelCount = 2;
			// The group is added after LevelCount is 2, so that its columns can take level 1.
			UltraGridGroup group = band.Groups.Add("Group");
			string[] keys = { "A", "B", "C", "D" };
			UltraGridColumn[] groupColumns = new UltraGridColumn[4];
			for (int i = 0; i < 4; i++)
			{
				groupColumns[i] = band.Columns.Add(keys[i]);
				// i/2 puts A and B on level 0 and C and D on level 1, and i%2 gives each pair
				// positions 0 and 1.
				groupColumns[i].Level = i / 2;
				groupColumns[i].Header.VisiblePosition = i % 2;
				groupColumns[i].Group = group;
			}
			DropLocationInfo drop = new DropLocationInfo();
			drop.DropLocation = DropLocation.After;
			drop.GroupHeader = group.Header;
			drop.ColumnHeader = groupColumns[2].Header;
			// Only A's header is being dragged.
			OrderedDropColumns order = new OrderedDropColumns(drop, new ArrayList { groupColumns[0].Header });
			string text = "";
			foreach (ColumnHeader header in order.GetHeaderList())
			{
				// Reads each header's level and position as the drop would leave them.
				PositionInfo position = order.GetPositionInfo(header);
				text += " " + header.Column.Key + "(level " + position.Level + ", position " + position.VisiblePos + ")";
			}
			Console.WriteLine("Order after dropping A after C:" + text);
			Console.WriteLine("Saved " + file);
		}

		/// <summary>
		/// Each call builds its own surface, root and owner, so no case shares state with another.
		/// It returns whether a drop-down button element exists after layout.
		/// </summary>
		private static bool HasButton(ButtonDisplayStyle style, DefaultableBoolean active, bool hotTracking, bool mouseOver)
		{
			Surface surface = new Surface();
			surface.Size = new Size(100, 20);
			ControlUIElementBase root = new ControlUIElementBase(surface);
			Owner owner = new Owner();
			owner.Active = active;
			owner.HotTracking = hotTracking;
			EditorWithCombo combo = new EditorWithCombo();
			combo.ButtonDisplayStyle = style;
			EmbeddableUIElementBase element = combo.GetEmbeddableElement(root, owner, null, true, false, false, false, null);
			// The element fills the root, so the point (10,10) falls inside it.
			element.Rect = root.Rect;
			root.ChildElements.Add(element);
			if (mouseOver)
				surface.MoveMouse(new Point(10, 10));
			// This runs after the optional mouse move, so the child elements are built with the
			// hover state already set.
			root.VerifyChildElements();
			// The search is limited to the element's direct children; a non-null result means the
			// button was created.
			return UIElement.ExtractExistingElement(element.ChildElements, typeof(EditorWithComboDropDownButtonUIElement), false) != null;
		}

		private static int IndexOf(RowUIElement[] rowElements, UltraGridRow row)
		{
			return Array.FindIndex(rowElements, e => e.Row == row);
		}

		private static string Describe(UIElementsCollection elements)
		{
			string text = "";
			foreach (UIElement element in elements)
				text += (text.Length > 0 ? ", " : "") + element.GetType().Name + " " + element.Rect;
			return text;
		}
	}
}
