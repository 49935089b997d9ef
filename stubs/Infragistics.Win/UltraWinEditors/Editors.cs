// Stand-in for the suite's editors (namespace Infragistics.Win.UltraWinEditors): a text box, a combo
// of ValueListItems, a check box, a group of option buttons and a numeric editor, on their WinForms
// counterparts.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private Appearance appearance = new Appearance();

		public event EventHandler ValueChanged;

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); appearance.ApplyTo(this, Font); }
		}

		public new UIElementBorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : base.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle ? UIElementBorderStyle.Solid : UIElementBorderStyle.Inset; }
			set { base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : value == UIElementBorderStyle.Solid ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D; }
		}

		public ScrollBars Scrollbars
		{
			get { return ScrollBars; }
			set { ScrollBars = value; }
		}

		/// <summary>A text box is always in edit mode.</summary>
		public bool AlwaysInEditMode { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>A drop-down list of ValueListItems; Value is the data value of the selected item.</summary>
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();

		public UltraComboEditor()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			items.Changed += (s, e) =>
			{
				base.Items.Clear();
				foreach (ValueListItem item in items)
					base.Items.Add(item);
			};
		}

		public event EventHandler ValueChanged;

		public new ValueListItemsCollection Items
		{
			get { return items; }
		}

		public new ValueListItem SelectedItem
		{
			get { return base.SelectedItem as ValueListItem; }
			set { base.SelectedItem = value; }
		}

		/// <summary>The selected item's data value; setting it selects the first item with that value, or none.</summary>
		public object Value
		{
			get { return SelectedItem == null ? null : SelectedItem.DataValue; }
			set
			{
				foreach (ValueListItem item in items)
					if (Equals(item.DataValue, value))
					{
						SelectedItem = item;
						return;
					}
				SelectedIndex = -1;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}
	}

	public class UltraCheckEditor : CheckBox
	{
	}

	public class UltraNumericEditor : NumericUpDown
	{
	}

	/// <summary>A column of option buttons, one per item; CheckedIndex is the one checked, or -1.</summary>
	public class UltraOptionSet : Control, ISupportInitialize
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private Appearance itemAppearance = new Appearance();
		private int checkedIndex = -1;
		private int itemSpacingVertical;

		public UltraOptionSet()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
			items.Changed += (s, e) => Invalidate();
		}

		public event EventHandler ValueChanged;

		public ValueListItemsCollection Items
		{
			get { return items; }
		}

		public Appearance ItemAppearance
		{
			get { return itemAppearance; }
			set { itemAppearance = value ?? new Appearance(); Invalidate(); }
		}

		public int ItemSpacingVertical
		{
			get { return itemSpacingVertical; }
			set { itemSpacingVertical = value; Invalidate(); }
		}

		public int CheckedIndex
		{
			get { return checkedIndex; }
			set
			{
				if (value < -1 || value >= items.Count)
					throw new ArgumentOutOfRangeException("value");
				if (value == checkedIndex)
					return;
				checkedIndex = value;
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		public ValueListItem CheckedItem
		{
			get { return checkedIndex < 0 ? null : items[checkedIndex]; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private int RowHeight
		{
			get { return Math.Max(Font.Height, 16) + itemSpacingVertical; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < items.Count; i++)
			{
				int top = i * RowHeight;
				ControlPaint.DrawRadioButton(e.Graphics, new Rectangle(0, top + 1, 13, 13), (i == checkedIndex ? ButtonState.Checked : ButtonState.Normal) | (Enabled ? 0 : ButtonState.Inactive));
				Rectangle text = new Rectangle(18, top, Width - 18, Math.Max(Font.Height, 16));
				AppearancePainter.Paint(e.Graphics, text, new Appearance { ForeColor = Enabled ? itemAppearance.ForeColor : SystemColors.GrayText, BackColor = BackColor == Color.Transparent ? Color.Empty : BackColor, TextVAlign = VAlign.Middle }, this, items[i].ToString(), Size.Empty, false);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int index = e.Y / RowHeight;
			if (e.Button == MouseButtons.Left && index < items.Count && e.Y - index * RowHeight < Math.Max(Font.Height, 16))
				CheckedIndex = index;
		}
	}
}
