// Stand-in for the suite's presentation elements (namespace Infragistics.Win): an element stands for
// a part of a control, knows its parent and the object it shows (its context), its rectangle and its
// child elements; it positions its children when they are dirty and draws itself with System.Drawing.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.Win.v6.3")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Pelvalio.Win.UltraWinGrid.v6.3")]

namespace Infragistics.Win
{
	public enum UIElementInputType
	{
		MouseMove,
		MouseDown,
		MouseUp,
		DoubleClick,
		MouseWheel
	}

	/// <summary>An element's child elements.</summary>
	public class UIElementsCollection : ArrayList
	{
	}

	public abstract class UIElement
	{
		protected UIElementsCollection childElementsCollection;
		protected bool childElementsCollectionDirty = true;

		protected UIElement(UIElement parent, object primaryContext)
		{
			Parent = parent;
			PrimaryContext = primaryContext;
		}

		public UIElement Parent { get; internal set; }

		/// <summary>The object this element shows: a node, a row, a cell...</summary>
		public object PrimaryContext { get; set; }

		public Rectangle Rect { get; set; }

		/// <summary>The part of the rectangle that the ancestors leave in view.</summary>
		public Rectangle ClipRect
		{
			get { return Parent == null ? Rect : Rectangle.Intersect(Rect, Parent.ClipRect); }
		}

		/// <summary>The rectangle less one pixel on each side that draws a border.</summary>
		public Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = Rect;
				if (BorderStyle == UIElementBorderStyle.None || BorderStyle == UIElementBorderStyle.Default)
					return rect;
				Border3DSide sides = BorderSides;
				int left = (sides & Border3DSide.Left) != 0 ? 1 : 0, top = (sides & Border3DSide.Top) != 0 ? 1 : 0;
				return new Rectangle(rect.X + left, rect.Y + top, rect.Width - left - ((sides & Border3DSide.Right) != 0 ? 1 : 0), rect.Height - top - ((sides & Border3DSide.Bottom) != 0 ? 1 : 0));
			}
		}

		public UIElementsCollection ChildElements
		{
			get
			{
				if (childElementsCollection == null)
					childElementsCollection = new UIElementsCollection();
				return childElementsCollection;
			}
		}

		public bool Disposed { get; private set; }

		/// <summary>Makes the element position its children again when next verified.</summary>
		public void DirtyChildElements()
		{
			childElementsCollectionDirty = true;
		}

		/// <summary>Takes the element and its children out: they are no longer drawn or hit.</summary>
		public void Dispose()
		{
			Disposed = true;
			if (childElementsCollection != null)
				foreach (UIElement child in childElementsCollection)
					child.Dispose();
		}

		/// <summary>Moves the element, and its children when recursive.</summary>
		public void Offset(int deltaX, int deltaY, bool recursive)
		{
			Rectangle rect = Rect;
			rect.Offset(deltaX, deltaY);
			Rect = rect;
			if (recursive && childElementsCollection != null)
				foreach (UIElement child in childElementsCollection)
					child.Offset(deltaX, deltaY, true);
		}

		/// <summary>The context of the given type of this element or of the nearest ancestor that has one; null when none has.</summary>
		public object GetContext(Type type)
		{
			return GetContext(type, true);
		}

		public virtual object GetContext(Type type, bool checkParentElementContexts)
		{
			if (PrimaryContext != null && type.IsInstanceOfType(PrimaryContext))
				return PrimaryContext;
			return checkParentElementContexts && Parent != null ? Parent.GetContext(type, true) : null;
		}

		/// <summary>The nearest ancestor of the given type; null when there is none.</summary>
		public UIElement GetAncestor(Type type)
		{
			for (UIElement element = Parent; element != null; element = element.Parent)
				if (type.IsInstanceOfType(element))
					return element;
			return null;
		}

		public UIElement GetDescendant(Type type)
		{
			return GetDescendant(type, (object[])null);
		}

		public UIElement GetDescendant(Type type, object context)
		{
			return GetDescendant(type, context == null ? null : new object[] { context });
		}

		/// <summary>This element or the first descendant of the type whose contexts hold every one given.</summary>
		public virtual UIElement GetDescendant(Type type, object[] contexts)
		{
			if (IsContextOfType(this, type) && HasContexts(contexts))
				return this;
			if (childElementsCollection != null)
				foreach (UIElement child in childElementsCollection)
				{
					UIElement found = child.Disposed ? null : child.GetDescendant(type, contexts);
					if (found != null)
						return found;
				}
			return null;
		}

		private bool HasContexts(object[] contexts)
		{
			if (contexts != null)
				foreach (object context in contexts)
					if (context != null && !object.Equals(GetContext(context.GetType(), false), context))
						return false;
			return true;
		}

		public bool IsDescendantOf(UIElement ancestor)
		{
			for (UIElement element = Parent; element != null; element = element.Parent)
				if (element == ancestor)
					return true;
			return false;
		}

		/// <summary>Whether the mouse, as the control last reported it, is over the element.</summary>
		public bool IsMouseOver
		{
			get
			{
				ControlUIElementBase root = this as ControlUIElementBase ?? GetAncestor(typeof(ControlUIElementBase)) as ControlUIElementBase;
				return root != null && root.MousePosition.HasValue && Contains(root.MousePosition.Value, false);
			}
		}

		public static bool IsContextOfType(UIElement element, Type type)
		{
			return element != null && type.IsInstanceOfType(element);
		}

		/// <summary>The first element of the type in the list, taken out of it when remove is set; null when none is there.</summary>
		public static UIElement ExtractExistingElement(ArrayList elements, Type type, bool remove)
		{
			if (elements == null)
				return null;
			foreach (UIElement element in elements)
				if (element != null && !element.Disposed && type.IsInstanceOfType(element))
				{
					if (remove)
						elements.Remove(element);
					return element;
				}
			return null;
		}

		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		public virtual Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		/// <summary>The area the element takes when it is not its rectangle; null when it is.</summary>
		public virtual Region Region
		{
			get { return null; }
		}

		public virtual Region ThemedElementRegion
		{
			get { return null; }
		}

		public virtual bool Contains(Point point, bool ignoreClipping)
		{
			return (ignoreClipping ? Rect : ClipRect).Contains(point);
		}

		/// <summary>The deepest element under the point, this one when no child is; null off the element.</summary>
		public virtual UIElement ElementFromPoint(Point point)
		{
			if (Disposed || !Contains(point, false))
				return null;
			if (childElementsCollection != null)
				for (int i = childElementsCollection.Count - 1; i >= 0; i--)
				{
					UIElement found = ((UIElement)childElementsCollection[i]).ElementFromPoint(point);
					if (found != null)
						return found;
				}
			return this;
		}

		/// <summary>Whether the element is drawn through its Region rather than its rectangle.</summary>
		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		protected virtual bool DrawsFocusRect
		{
			get { return false; }
		}

		protected virtual void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
		}

		internal void ResolveElementAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			InitAppearance(ref appData, ref requestedProps);
		}

		protected virtual bool WantsInputNotification(UIElementInputType inputType, Point point)
		{
			return true;
		}

		protected virtual Rectangle IntersectInvalidRect(Rectangle invalidRect)
		{
			return Rectangle.Intersect(invalidRect, Rect);
		}

		/// <summary>Positions the children when they are dirty, then verifies theirs when recursive.</summary>
		protected virtual void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			if (childElementsCollectionDirty)
			{
				PositionChildElements();
				childElementsCollectionDirty = false;
			}
			if (!recursive || childElementsCollection == null)
				return;
			foreach (UIElement child in childElementsCollection.ToArray())
				if (!child.Disposed)
					child.VerifyChildElements(controlElement, true);
			foreach (UIElement child in childElementsCollection.ToArray())
				if (child.Disposed)
					childElementsCollection.Remove(child);
		}

		protected virtual void PositionChildElements()
		{
		}

		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			AppearanceData app = drawParams.AppearanceData;
			if (app.BackColor.IsEmpty || Rect.Width <= 0 || Rect.Height <= 0)
				return;
			if (!app.BackColor2.IsEmpty)
				using (LinearGradientBrush brush = new LinearGradientBrush(Rect, app.BackColor, app.BackColor2, 90f))
					drawParams.Graphics.FillRectangle(brush, Rect);
			else
				using (SolidBrush brush = new SolidBrush(app.BackColor))
					drawParams.Graphics.FillRectangle(brush, Rect);
		}

		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>A one-pixel line on each of the border sides, or a sunken edge for Inset.</summary>
		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
			UIElementBorderStyle style = BorderStyle;
			Rectangle r = Rect;
			Border3DSide sides = BorderSides;
			if (style == UIElementBorderStyle.Inset)
				ControlPaint.DrawBorder3D(drawParams.Graphics, r, Border3DStyle.SunkenOuter, sides);
			if (style != UIElementBorderStyle.Solid)
				return;
			Color color = drawParams.AppearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : drawParams.AppearanceData.BorderColor;
			using (Pen pen = new Pen(color))
			{
				if ((sides & Border3DSide.Left) != 0)
					drawParams.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
				if ((sides & Border3DSide.Top) != 0)
					drawParams.Graphics.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
				if ((sides & Border3DSide.Right) != 0)
					drawParams.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
				if ((sides & Border3DSide.Bottom) != 0)
					drawParams.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
			}
		}

		/// <summary>Draws what the element shows over its background: text, an image, a glyph.</summary>
		protected virtual void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			if (childElementsCollection == null)
				return;
			foreach (UIElement child in childElementsCollection.ToArray())
				child.DrawElement(ref drawParams);
		}

		protected virtual void DrawFocus(ref UIElementDrawParams drawParams)
		{
			drawParams.DrawFocusRectangle(RectInsideBorders);
		}

		/// <summary>
		/// Draws the element within its clip (its Region when it clips itself): background, image,
		/// borders, foreground, children, then the focus rectangle. Appearance the element leaves
		/// unresolved is taken from its parent's.
		/// </summary>
		internal void DrawElement(ref UIElementDrawParams parentParams)
		{
			if (Disposed || Rect.Width <= 0 || Rect.Height <= 0)
				return;
			Graphics g = parentParams.Graphics;
			GraphicsState state = g.Save();
			try
			{
				Region region = ClipSelf ? Region : null;
				if (region != null)
					using (region)
						g.IntersectClip(region);
				else
					g.IntersectClip(ClipRect);
				UIElementDrawParams drawParams = parentParams;
				drawParams.AppearanceData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				InitAppearance(ref drawParams.AppearanceData, ref flags);
				AppearanceData.Merge(ref drawParams.AppearanceData, ref parentParams.AppearanceData, ref flags);
				DrawBackColor(ref drawParams);
				DrawImageBackground(ref drawParams);
				DrawBorders(ref drawParams);
				DrawForeground(ref drawParams);
				DrawChildElements(ref drawParams);
				if (DrawsFocusRect)
					DrawFocus(ref drawParams);
			}
			finally
			{
				g.Restore(state);
			}
		}
	}

	/// <summary>An element the user may size or move; the flags say in which directions.</summary>
	public class AdjustableUIElement : UIElement
	{
		public AdjustableUIElement(UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments) : base(parent, null)
		{
			SupportsLeftRightAdjustments = supportsLeftRightAdjustments;
			SupportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		public bool SupportsLeftRightAdjustments { get; private set; }
		public bool SupportsUpDownAdjustments { get; private set; }
	}

	/// <summary>The root element of a control: lays its tree out and paints it when the control paints, and follows the mouse.</summary>
	public class ControlUIElementBase : UIElement
	{
		public ControlUIElementBase(Control control) : base(null, control)
		{
			Control = control;
			Rect = control.ClientRectangle;
			control.Paint += (s, e) => Draw(e.Graphics);
			control.MouseMove += (s, e) => MousePosition = e.Location;
			control.MouseLeave += (s, e) => MousePosition = null;
		}

		public Control Control { get; private set; }

		/// <summary>Where the mouse last moved over the control; null once it left.</summary>
		internal Point? MousePosition { get; private set; }

		/// <summary>Positions every dirty element of the tree.</summary>
		public void VerifyChildElements()
		{
			VerifyChildElements(this, true);
		}

		/// <summary>Lays the tree out and draws it.</summary>
		public void Draw(Graphics graphics)
		{
			VerifyChildElements();
			UIElementDrawParams drawParams = new UIElementDrawParams(graphics);
			DrawElement(ref drawParams);
		}

		public override UIElement ElementFromPoint(Point point)
		{
			VerifyChildElements();
			return base.ElementFromPoint(point);
		}
	}

	/// <summary>What an element draws with: the graphics and its resolved appearance.</summary>
	public struct UIElementDrawParams
	{
		public AppearanceData AppearanceData;

		public UIElementDrawParams(Graphics graphics)
		{
			Graphics = graphics;
			AppearanceData = new AppearanceData();
		}

		public Graphics Graphics { get; private set; }

		public void DrawFocusRectangle(Rectangle rect)
		{
			ControlPaint.DrawFocusRectangle(Graphics, rect);
		}
	}

	/// <summary>A column or group header's element.</summary>
	public class HeaderUIElementBase : UIElement
	{
		public HeaderUIElementBase(UIElement parent, object header) : base(parent, header)
		{
		}
	}
}
