// Stand-in for the suite's presentation elements (namespace Infragistics.Win): an element stands for
// a part of a control, knows its parent and the object it shows (its context).
using System;

namespace Infragistics.Win
{
	public abstract class UIElement
	{
		protected UIElement(UIElement parent, object primaryContext)
		{
			Parent = parent;
			PrimaryContext = primaryContext;
		}

		public UIElement Parent { get; private set; }

		/// <summary>The object this element shows: a node, a row, a cell...</summary>
		public object PrimaryContext { get; set; }

		/// <summary>The context of the given type of this element or of the nearest ancestor that has one; null when none has.</summary>
		public object GetContext(Type type)
		{
			for (UIElement element = this; element != null; element = element.Parent)
				if (element.PrimaryContext != null && type.IsInstanceOfType(element.PrimaryContext))
					return element.PrimaryContext;
			return null;
		}

		/// <summary>The nearest ancestor of the given type; null when there is none.</summary>
		public UIElement GetAncestor(Type type)
		{
			for (UIElement element = Parent; element != null; element = element.Parent)
				if (type.IsInstanceOfType(element))
					return element;
			return null;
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
