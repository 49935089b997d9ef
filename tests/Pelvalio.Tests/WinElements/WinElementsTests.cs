using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using ButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

namespace Pelvalio.Tests.WinElements
{
	/// <summary>Infragistics.Win.UltraWinGrid's merged cell element and column drop order, Infragistics.Win's combo element, Infragistics.Win.UltraWinExplorerBar.Serialization's binder, on the suite stand-in's element tree.</summary>
	public class WinElementsTests
	{
		/// <summary>A control the tests move the mouse over.</summary>
		private class Surface : Control
		{
			public void MoveMouse(Point point)
			{
				OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
			}
		}

		/// <summary>A data area of 24-pixel rows (25 with the shared border) with one 121-pixel column, whose equal values merge.</summary>
		private class Grid
		{
			public readonly ControlUIElementBase Root;
			public readonly DataAreaUIElement DataArea;
			public readonly UltraGridLayout Layout = new UltraGridLayout();
			public readonly UltraGridColumn Column;
			public readonly RowUIElement[] Rows;
			public readonly CellUIElement[] Cells;

			public Grid(int dataAreaHeight, params object[] values)
			{
				Control surface = new Control();
				surface.Size = new Size(121, 200);
				Root = new ControlUIElementBase(surface);
				DataArea = new DataAreaUIElement(Root);
				DataArea.Rect = new Rectangle(0, 0, 121, dataAreaHeight);
				Root.ChildElements.Add(DataArea);
				UltraGridBand band = new UltraGridBand();
				Layout.Bands.Add(band);
				Column = band.Columns.Add("Region");
				Column.MergedCellStyle = MergedCellStyle.Always;
				Rows = new RowUIElement[values.Length];
				Cells = new CellUIElement[values.Length];
				for (int i = 0; i < values.Length; i++)
				{
					UltraGridRow row = new UltraGridRow(band);
					row.Cells[Column].Value = values[i];
					Rows[i] = new RowUIElement(DataArea, row);
					Rows[i].Rect = new Rectangle(0, i * 24, 121, 25);
					RowCellAreaUIElement cellArea = new RowCellAreaUIElement(Rows[i], row);
					cellArea.Rect = Rows[i].Rect;
					Rows[i].ChildElements.Add(cellArea);
					Cells[i] = new CellUIElement(cellArea, row.Cells[Column]);
					Cells[i].Rect = Rows[i].Rect;
					cellArea.ChildElements.Add(Cells[i]);
					DataArea.ChildElements.Add(Rows[i]);
				}
			}

			public UltraGridRow Row(int index)
			{
				return Rows[index].Row;
			}

			/// <summary>The merged element over the rows from first, added in place of the last one as the grid adds it, then laid out.</summary>
			public MergedCellUIElement Merge(int first, int count)
			{
				UIElement.ExtractExistingElement(DataArea.ChildElements, typeof(MergedCellUIElement), true);
				MergedCellUIElement element = new MergedCellUIElement(DataArea, Row(first), Column);
				element.Initialize(Column.GetMergedCell(Row(first)), first * 24, count * 24 + 1);
				for (int i = first; i < first + count; i++)
					element.RowElements.Add(Rows[i]);
				DataArea.ChildElements.Add(element);
				Root.VerifyChildElements();
				return element;
			}
		}

		[Fact]
		public void MergedCellSpansItsRowsAndAnswersForThem()
		{
			Grid grid = new Grid(200, "North", "North", "North", "South");
			MergedCellUIElement merged = grid.Merge(0, 3);

			Assert.Equal(new Rectangle(0, 0, 121, 73), merged.Rect);
			Assert.Same(merged, grid.Cells[2].MergedCellElement);
			Assert.Null(grid.Cells[3].MergedCellElement);
			UIElement child = Assert.IsAssignableFrom<EmbeddableUIElementBase>(Assert.Single(merged.ChildElements));
			Assert.Equal(new Rectangle(1, 1, 119, 71), child.Rect);
			Assert.Equal("North", ((EmbeddableUIElementBase)child).Owner.GetValue(((EmbeddableUIElementBase)child).OwnerContext));

			// A point over the third row's part is the merged cell, which answers with its first row's cell.
			UIElement hit = grid.Root.ElementFromPoint(new Point(60, 60));
			Assert.True(hit == merged || hit.IsDescendantOf(merged));
			Assert.Same(grid.Row(0).Cells[grid.Column], hit.GetContext(typeof(UltraGridCell)));
			Assert.Same(grid.Row(0), merged.GetContext(typeof(UltraGridRow)));
			Assert.Same(grid.Cells[3], grid.Root.ElementFromPoint(new Point(60, 84)).GetAncestor(typeof(CellUIElement)));

			Assert.Same(merged, grid.DataArea.GetDescendant(typeof(MergedCellUIElement), grid.Row(2)));
			Assert.Null(grid.DataArea.GetDescendant(typeof(MergedCellUIElement), grid.Row(3)));
		}

		[Fact]
		public void MergedCellIsClippedToTheRowsInView()
		{
			// The data area shows 60 pixels: the third row is cut off at its bottom.
			Grid grid = new Grid(60, "North", "North", "North");
			MergedCellUIElement merged = grid.Merge(0, 3);

			Assert.True(merged.Contains(new Point(60, 58), false));
			Assert.False(merged.Contains(new Point(60, 65), true));
			Assert.Equal(new Rectangle(1, 1, 119, 71), ((UIElement)merged.ChildElements[0]).Rect);

			// Shown in its visible part, the value is centred in what is in view.
			grid.Column.MergedCellContentArea = MergedCellContentArea.VisibleRect;
			merged = grid.Merge(0, 3);
			Assert.Equal(new Rectangle(1, 1, 119, 59), ((UIElement)merged.ChildElements[0]).Rect);
		}

		[Fact]
		public void MergedCellNeedsAMergedCellAndItsCells()
		{
			Grid grid = new Grid(200, "North", "North", "South");
			Assert.Throws<InvalidOperationException>(() => new MergedCellUIElement(grid.DataArea, grid.Row(2), grid.Column));

			// With no row element to find its cells in, the element disposes itself and leaves the tree.
			MergedCellUIElement merged = new MergedCellUIElement(grid.DataArea, grid.Row(0), grid.Column);
			grid.DataArea.ChildElements.Add(merged);
			grid.Root.VerifyChildElements();
			Assert.True(merged.Disposed);
			Assert.False(grid.DataArea.ChildElements.Contains(merged));
		}

		[Fact]
		public void ImageValuesAreShownByTheImageRenderer()
		{
			Bitmap image = new Bitmap(8, 8);
			Grid grid = new Grid(200, image, image);
			MergedCellUIElement merged = grid.Merge(0, 2);

			Assert.Same(grid.Layout.ImageRenderer, ((EmbeddableUIElementBase)merged.ChildElements[0]).Editor);
		}

		[Fact]
		public void ActiveCellInEditModeIsLeftOutOfTheMergedCell()
		{
			Grid grid = new Grid(200, "North", "North", "North");
			grid.Layout.ActiveCell = grid.Row(1).Cells[grid.Column];
			MergedCellUIElement merged = grid.Merge(0, 3);
			Assert.Same(merged, grid.Cells[1].MergedCellElement);
			using (Region region = merged.Region)
				Assert.True(region.IsVisible(new Point(60, 36)));

			EmbeddableUIElementBase editorElement = (EmbeddableUIElementBase)merged.ChildElements[0];
			Assert.True(grid.Column.GetEditor(grid.Row(1)).EnterEditMode(editorElement));
			merged = grid.Merge(0, 3);

			// The edited cell's own element shows the editor, so the merged cell leaves that cell's area out.
			Assert.Null(grid.Cells[1].MergedCellElement);
			using (Region region = merged.Region)
			{
				Assert.False(region.IsVisible(new Point(60, 36)));
				Assert.True(region.IsVisible(new Point(60, 12)));
			}
		}

		/// <summary>A text editor whose elements note the clip bounds of each drawing.</summary>
		private class RecordingEditor : EditorWithText
		{
			public readonly System.Collections.Generic.List<RectangleF> Clips = new System.Collections.Generic.List<RectangleF>();

			private class Element : EmbeddableUIElementBase
			{
				public Element(UIElement parent, EmbeddableEditorOwnerBase owner, RecordingEditor editor, object ownerContext) : base(parent, owner, editor, ownerContext)
				{
				}

				protected override void DrawForeground(ref UIElementDrawParams drawParams)
				{
					((RecordingEditor)Editor).Clips.Add(drawParams.Graphics.ClipBounds);
				}
			}

			public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
			{
				return new Element(parent, owner, this, ownerContext);
			}
		}

		[Fact]
		public void ActiveAndSelectedSubCellsAreDrawnAgain()
		{
			Grid grid = new Grid(200, "North", "North", "North");
			RecordingEditor editor = new RecordingEditor();
			grid.Column.Editor = editor;
			grid.Layout.ActiveCell = grid.Row(1).Cells[grid.Column];
			grid.Row(2).Selected = true;
			MergedCellUIElement merged = grid.Merge(0, 3);
			using (Bitmap bitmap = new Bitmap(121, 200))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				grid.Root.Draw(g);
				// The selected row's part is drawn in the selected colours.
				Assert.Equal(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(60, 60).ToArgb());
			}

			// The whole cell less the active and selected parts, then the active cell, then the selected row's part.
			Assert.Equal(3, editor.Clips.Count);
			Assert.True(editor.Clips[0].Contains(60, 12) && !editor.Clips[0].Contains(60, 36) && !editor.Clips[0].Contains(60, 60));
			Assert.True(editor.Clips[1].Contains(60, 36) && !editor.Clips[1].Contains(60, 12) && !editor.Clips[1].Contains(60, 60));
			Assert.True(editor.Clips[2].Contains(60, 60) && !editor.Clips[2].Contains(60, 36));

			// With every cell selected the element is drawn once, in the selected appearance.
			editor.Clips.Clear();
			grid.Row(0).Selected = grid.Row(1).Selected = true;
			grid.Layout.ActiveCell = null;
			grid.Layout.ActiveRow = null;
			merged = grid.Merge(0, 3);
			using (Bitmap bitmap = new Bitmap(121, 200))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				grid.Root.Draw(g);
				Assert.Single(editor.Clips);
				Assert.Equal(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(60, 36).ToArgb());
			}
		}

		/// <summary>A group with columns A, B on level 0 and C, D on level 1.</summary>
		private static UltraGridColumn[] Group(out UltraGridGroup group)
		{
			UltraGridBand band = new UltraGridBand();
			new UltraGridLayout().Bands.Add(band);
			band.LevelCount = 2;
			group = band.Groups.Add("Group");
			UltraGridColumn[] columns = new UltraGridColumn[4];
			for (int i = 0; i < 4; i++)
			{
				columns[i] = band.Columns.Add(((char)('A' + i)).ToString());
				columns[i].Level = i / 2;
				columns[i].Header.VisiblePosition = 1 - i % 2;
				columns[i].Group = group;
			}
			return columns;
		}

		private static string Order(OrderedDropColumns order)
		{
			string text = "";
			foreach (ColumnHeader header in order.GetHeaderList())
			{
				PositionInfo position = order.GetPositionInfo(header);
				text += header.Column.Key + position.Level + position.VisiblePos + " ";
			}
			return text.Trim();
		}

		[Fact]
		public void DroppedColumnsTakeTheirPlaceByLevel()
		{
			UltraGridGroup group;
			UltraGridColumn[] columns = Group(out group);
			// Visible positions put B before A and D before C.
			OrderedGroupColLevels levels = new OrderedGroupColLevels(new ArrayList { columns[1].Header, columns[0].Header, columns[3].Header, columns[2].Header }, 2);
			Assert.Equal(new object[] { columns[3].Header, columns[2].Header }, levels.GetLevelColHeaderList(1).ToArray());
			// A header out of level order starts the last level, which takes the rest.
			levels = new OrderedGroupColLevels(new ArrayList { columns[2].Header, columns[0].Header }, 2);
			Assert.Equal(new object[] { columns[2].Header, columns[0].Header }, levels.GetLevelColHeaderList(1).ToArray());

			DropLocationInfo drop = new DropLocationInfo();
			drop.GroupHeader = group.Header;
			drop.ColumnHeader = columns[3].Header;
			drop.DropLocation = DropLocation.After;
			OrderedDropColumns after = new OrderedDropColumns(drop, new ArrayList { columns[1].Header });
			Assert.True(after.Valid);
			Assert.Equal("A00 D10 B11 C12", Order(after));

			drop.DropLocation = DropLocation.Before;
			Assert.Equal("A00 B10 D11 C12", Order(new OrderedDropColumns(drop, new ArrayList { columns[1].Header })));

			// Dropped on the group's empty second level: first on that level.
			drop.ColumnHeader = null;
			drop.IsDropTargetEmptyLevel = true;
			drop.Level = 1;
			Assert.Equal("A00 B10 D11 C12", Order(new OrderedDropColumns(drop, new ArrayList { columns[1].Header })));

			// A target column that is not in the group gives no order.
			UltraGridGroup other;
			drop.ColumnHeader = Group(out other)[0].Header;
			drop.IsDropTargetEmptyLevel = false;
			Assert.False(new OrderedDropColumns(drop, new ArrayList { columns[1].Header }).Valid);
		}

		private class Owner : EmbeddableEditorOwnerBase
		{
			public DefaultableBoolean Active;
			public bool HotTracking;

			public override DefaultableBoolean DrawAsActive(object ownerContext)
			{
				return Active;
			}

			public override bool IsHotTrackingEnabled(object ownerContext)
			{
				return HotTracking;
			}
		}

		/// <summary>The combo element's drop-down button after layout, or null; mouse over puts the mouse on the element.</summary>
		private static UIElement Button(ButtonDisplayStyle style, DefaultableBoolean active, bool hotTracking, bool mouseOver, bool editMode)
		{
			Surface surface = new Surface();
			surface.Size = new Size(100, 20);
			ControlUIElementBase root = new ControlUIElementBase(surface);
			EditorWithCombo editor = new EditorWithCombo();
			editor.ButtonDisplayStyle = style;
			Owner owner = new Owner();
			owner.Active = active;
			owner.HotTracking = hotTracking;
			EmbeddableUIElementBase element = editor.GetEmbeddableElement(root, owner, null, true, false, false, false, null);
			element.Rect = root.Rect;
			root.ChildElements.Add(element);
			if (mouseOver)
				surface.MoveMouse(new Point(10, 10));
			if (editMode)
				editor.EnterEditMode(element);
			root.VerifyChildElements();
			return UIElement.ExtractExistingElement(element.ChildElements, typeof(EditorWithComboDropDownButtonUIElement), false);
		}

		[Fact]
		public void ComboShowsItsButtonByStyleOwnerAndMouse()
		{
			Assert.Null(Button(ButtonDisplayStyle.Never, DefaultableBoolean.True, true, true, true));
			Assert.NotNull(Button(ButtonDisplayStyle.Always, DefaultableBoolean.False, false, false, false));
			// Otherwise the owner decides, and when it leaves it open, hot tracking with the mouse over or edit mode.
			Assert.NotNull(Button(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.True, false, false, false));
			Assert.Null(Button(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.False, true, true, true));
			Assert.Null(Button(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.Default, false, true, true));
			Assert.Null(Button(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.Default, true, false, false));
			Assert.NotNull(Button(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.Default, true, true, false));
			Assert.NotNull(Button(ButtonDisplayStyle.OnMouseEnter, DefaultableBoolean.Default, true, false, true));
		}

		[Fact]
		public void ComboKeepsItsButtonAndPlacesItOnItsSide()
		{
			Control surface = new Control();
			surface.Size = new Size(100, 20);
			ControlUIElementBase root = new ControlUIElementBase(surface);
			EditorWithCombo editor = new EditorWithCombo();
			editor.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			// The suite's combo editor makes this element, and keeps it from one layout to the next.
			Owner owner = new Owner();
			EditorWithComboUIElement element = Assert.IsType<EditorWithComboUIElement>(editor.GetEmbeddableElement(root, owner, null, true, false, false, false, null));
			Assert.Same(element, editor.GetEmbeddableElement(root, owner, null, true, false, false, false, element));
			element.Rect = root.Rect;
			root.ChildElements.Add(element);
			root.VerifyChildElements();
			UIElement button = Assert.IsType<EditorWithComboDropDownButtonUIElement>(Assert.Single(element.ChildElements));
			Assert.Equal(100, button.Rect.Right);

			editor.ButtonAlignment = ButtonAlignment.Left;
			element.DirtyChildElements();
			root.VerifyChildElements();
			Assert.Same(button, Assert.Single(element.ChildElements));
			Assert.Equal(0, button.Rect.Left);
		}

		/// <summary>Writes types under an old explorer-bar assembly name, as a saved layout holds them.</summary>
		private class OldNameBinder : SerializationBinder
		{
			public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
			{
				bool suite = serializedType.Assembly == typeof(Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar).Assembly;
				assemblyName = suite ? "Infragistics.Win.UltraWinExplorerBar.v5.1, Version=5.1.20051.1, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" : null;
				typeName = suite ? serializedType.FullName : null;
			}

			public override Type BindToType(string assemblyName, string typeName)
			{
				return null;
			}
		}

		[Fact]
		public void BinderReadsOldExplorerBarNamesFromTheExplorerBarAssembly()
		{
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter { Binder = new OldNameBinder() }.Serialize(stream, new ArrayList { DefaultableBoolean.False });
			stream.Position = 0;
			Assert.Throws<SerializationException>(() => new BinaryFormatter().Deserialize(stream));

			stream.Position = 0;
			BinaryFormatter formatter = new BinaryFormatter { Binder = new Infragistics.Win.UltraWinExplorerBar.Serialization.Binder() };
			ArrayList read = (ArrayList)formatter.Deserialize(stream);
			Assert.Equal(DefaultableBoolean.False, read[0]);
		}
	}
}
