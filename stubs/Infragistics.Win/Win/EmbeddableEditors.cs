// Stand-in for the suite's embeddable editors (namespace Infragistics.Win): an editor hands an owner
// (a grid column, a control) an element that shows the owner's value for a context inside any
// element tree; the owner answers what the editor asks about that context.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum ButtonAlignment
	{
		Right,
		Left
	}

	/// <summary>When an editor shows its buttons.</summary>
	public enum ButtonDisplayStyle
	{
		OnMouseEnter,
		Always,
		Never
	}

	public class EmbeddableMouseDownEventArgs : EventArgs
	{
		public EmbeddableMouseDownEventArgs(MouseEventArgs mouseArgs)
		{
			MouseArgs = mouseArgs;
		}

		public MouseEventArgs MouseArgs { get; private set; }
	}

	/// <summary>What an editor asks the object that embeds it, per context.</summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		public virtual object GetValue(object ownerContext)
		{
			return null;
		}

		public virtual bool IsReadOnly(object ownerContext)
		{
			return false;
		}

		public virtual bool IsEnabled(object ownerContext)
		{
			return true;
		}

		/// <summary>True or False to show the element as active or not; Default leaves it to the editor.</summary>
		public virtual DefaultableBoolean DrawAsActive(object ownerContext)
		{
			return DefaultableBoolean.Default;
		}

		public virtual bool IsHotTrackingEnabled(object ownerContext)
		{
			return false;
		}

		/// <summary>The appearance of the context: a context that is an element resolves its own.</summary>
		public virtual void ResolveAppearance(object ownerContext, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			UIElement element = ownerContext as UIElement;
			if (element != null)
				element.ResolveElementAppearance(ref appData, ref requestedProps);
		}
	}

	public abstract class EmbeddableEditorBase
	{
		public bool IsInEditMode
		{
			get { return ElementBeingEdited != null; }
		}

		/// <summary>The element being edited; null when the editor is not in edit mode.</summary>
		public EmbeddableUIElementBase ElementBeingEdited { get; private set; }

		public virtual bool EnterEditMode(EmbeddableUIElementBase element)
		{
			if (element == null || element.Owner == null || element.Owner.IsReadOnly(element.OwnerContext) || !element.Owner.IsEnabled(element.OwnerContext))
				return false;
			ElementBeingEdited = element;
			return true;
		}

		public virtual void ExitEditMode()
		{
			ElementBeingEdited = null;
		}

		/// <summary>The element that shows the owner's value in the parent: the previous one when it is this editor's, else a new one.</summary>
		public virtual EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			if (previousElement != null && previousElement.Editor == this && previousElement.GetType() == ElementType)
			{
				previousElement.Initialize(parent, owner, ownerContext);
				return previousElement;
			}
			return CreateElement(parent, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

		internal virtual Type ElementType
		{
			get { return typeof(EmbeddableUIElementBase); }
		}

		internal virtual EmbeddableUIElementBase CreateElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			return new EmbeddableUIElementBase(parent, owner, this, ownerContext);
		}
	}

	/// <summary>An editor's element: shows the owner's value for its context as text, or its image.</summary>
	public class EmbeddableUIElementBase : UIElement
	{
		public EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, null)
		{
			Editor = editor;
			Initialize(parent, owner, ownerContext);
		}

		internal void Initialize(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Parent = parent;
			Owner = owner;
			OwnerContext = ownerContext;
			childElementsCollectionDirty = true;
		}

		public EmbeddableEditorBase Editor { get; private set; }
		public EmbeddableEditorOwnerBase Owner { get; private set; }
		public object OwnerContext { get; private set; }

		public bool IsInEditMode
		{
			get { return Editor != null && Editor.ElementBeingEdited == this; }
		}

		/// <summary>Where the value is drawn; an element with buttons leaves them out.</summary>
		internal virtual Rectangle ContentRect
		{
			get { return RectInsideBorders; }
		}

		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if (Owner != null)
				Owner.ResolveAppearance(OwnerContext, ref appData, ref requestedProps);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			object value = Owner != null ? Owner.GetValue(OwnerContext) : null;
			Rectangle rect = ContentRect;
			Image image = value as Image ?? drawParams.AppearanceData.Image as Image;
			if (image != null)
			{
				drawParams.Graphics.DrawImage(image, rect.X + (rect.Width - image.Width) / 2, rect.Y + (rect.Height - image.Height) / 2, image.Width, image.Height);
				return;
			}
			if (value == null || value is DBNull)
				return;
			AppearanceData app = drawParams.AppearanceData;
			TextFormatFlags flags = app.TextHAlign == HAlign.Center ? TextFormatFlags.HorizontalCenter : app.TextHAlign == HAlign.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
			flags |= app.TextVAlign == VAlign.Middle ? TextFormatFlags.VerticalCenter : app.TextVAlign == VAlign.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top;
			Font font = app.FontBold == DefaultableBoolean.True ? new Font(Control.DefaultFont, FontStyle.Bold) : Control.DefaultFont;
			TextRenderer.DrawText(drawParams.Graphics, value.ToString(), font, rect, app.ForeColor.IsEmpty ? SystemColors.ControlText : app.ForeColor, flags | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
		}
	}

	/// <summary>The editor that shows a text.</summary>
	public class EditorWithText : EmbeddableEditorBase
	{
	}

	/// <summary>The editor that shows an Image value.</summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
	}

	/// <summary>The editor that shows a boolean as a check box.</summary>
	public class CheckEditor : EmbeddableEditorBase
	{
		internal override Type ElementType
		{
			get { return typeof(CheckEditorUIElement); }
		}

		internal override EmbeddableUIElementBase CreateElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			return new CheckEditorUIElement(parent, owner, this, ownerContext);
		}
	}

	public class CheckEditorUIElement : EmbeddableUIElementBase
	{
		public CheckEditorUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
		{
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			object value = Owner != null ? Owner.GetValue(OwnerContext) : null;
			Rectangle rect = ContentRect;
			Rectangle box = new Rectangle(rect.X + (rect.Width - 13) / 2, rect.Y + (rect.Height - 13) / 2, 13, 13);
			ControlPaint.DrawCheckBox(drawParams.Graphics, box, true.Equals(value) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
		}
	}

	/// <summary>The editor of a text with a drop-down list.</summary>
	public class EditorWithCombo : EditorWithText
	{
		public ButtonAlignment ButtonAlignment { get; set; }
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

		/// <summary>The combo editor's element, EditorWithComboUIElement of Pelvalio.Win.v6.3, which builds on this assembly: it is made by name.</summary>
		internal override Type ElementType
		{
			get { return Type.GetType("Infragistics.Win.EditorWithComboUIElement, Pelvalio.Win.v6.3", true); }
		}

		internal override EmbeddableUIElementBase CreateElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			return (EmbeddableUIElementBase)Activator.CreateInstance(ElementType, parent, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

		/// <summary>Gives the drop-down button the colors of a push button where nothing set them.</summary>
		public virtual void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			AppearanceData button = new AppearanceData();
			button.BackColor = SystemColors.Control;
			button.ForeColor = SystemColors.ControlText;
			button.BorderColor = SystemColors.ControlDark;
			AppearanceData.Merge(ref appData, ref button, ref requestedProps);
		}
	}

	/// <summary>
	/// An editor element with a text area and, when IncludeDropDownButton says so, a drop-down
	/// button at the side ButtonAlignment names.
	/// </summary>
	public abstract class EditorWithTextAndDropDownUIElementBase : EmbeddableUIElementBase
	{
		private readonly bool includeEditElements;
		private readonly bool reserveSpaceForEditElements;
		private Rectangle contentRect;

		protected EditorWithTextAndDropDownUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip) : base(parentElement, owner, editor, ownerContext)
		{
			this.includeEditElements = includeEditElements;
			this.reserveSpaceForEditElements = reserveSpaceForEditElements;
			DrawOuterBorders = drawOuterBorders;
			IsToolTip = isToolTip;
		}

		public bool DrawOuterBorders { get; private set; }
		public bool IsToolTip { get; private set; }

		public override UIElementBorderStyle BorderStyle
		{
			get { return DrawOuterBorders ? UIElementBorderStyle.Solid : UIElementBorderStyle.None; }
		}

		protected virtual EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements)
		{
			EditorWithTextBaseDropDownButtonUIElement button = (EditorWithTextBaseDropDownButtonUIElement)ExtractExistingElement(oldElements, typeof(EditorWithTextBaseDropDownButtonUIElement), true);
			return button ?? new EditorWithTextBaseDropDownButtonUIElement(this);
		}

		protected internal virtual ButtonAlignment ButtonAlignment
		{
			get { return ButtonAlignment.Right; }
		}

		protected virtual void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
		}

		internal void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
		}

		protected virtual bool IncludeDropDownButton
		{
			get { return true; }
		}

		internal override Rectangle ContentRect
		{
			get { return contentRect; }
		}

		/// <summary>Places the drop-down button (a scroll bar wide) and gives the text the rest.</summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = new UIElementsCollection();
			oldElements.AddRange(ChildElements);
			ChildElements.Clear();
			Rectangle rect = RectInsideBorders;
			int width = Math.Min(SystemInformation.VerticalScrollBarWidth, rect.Width);
			bool button = includeEditElements && IncludeDropDownButton;
			if (button || reserveSpaceForEditElements)
			{
				Rectangle buttonRect = new Rectangle(ButtonAlignment == ButtonAlignment.Left ? rect.X : rect.Right - width, rect.Y, width, rect.Height);
				if (button)
				{
					EditorWithTextBaseDropDownButtonUIElement dropDown = CreateDropDownButton(oldElements);
					dropDown.Rect = buttonRect;
					ChildElements.Add(dropDown);
				}
				rect.Width -= width;
				if (ButtonAlignment == ButtonAlignment.Left)
					rect.X += width;
			}
			contentRect = rect;
		}
	}

	/// <summary>The drop-down button of an editor element: a box with a down arrow.</summary>
	public class EditorWithTextBaseDropDownButtonUIElement : UIElement
	{
		public EditorWithTextBaseDropDownButtonUIElement(UIElement parent) : base(parent, null)
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			EditorWithTextAndDropDownUIElementBase editorElement = Parent as EditorWithTextAndDropDownUIElementBase;
			if (editorElement != null)
				editorElement.ResolveButtonAppearance(ref appData, ref requestedProps);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle r = RectInsideBorders;
			int x = r.X + r.Width / 2, y = r.Y + r.Height / 2;
			Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor;
			using (SolidBrush brush = new SolidBrush(color))
				drawParams.Graphics.FillPolygon(brush, new Point[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
		}
	}

	public class EditorWithComboDropDownButtonUIElement : EditorWithTextBaseDropDownButtonUIElement
	{
		public EditorWithComboDropDownButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
