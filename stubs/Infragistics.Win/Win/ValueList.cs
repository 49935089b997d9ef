// Stand-in for the suite's value lists (namespace Infragistics.Win): items pairing a data value
// with the text a list or combo shows for it.
using System;
using System.Collections;

namespace Infragistics.Win
{
	public class ValueListItem
	{
		public ValueListItem()
		{
		}

		public ValueListItem(object dataValue, string displayText)
		{
			DataValue = dataValue;
			DisplayText = displayText;
		}

		public object DataValue { get; set; }
		public string DisplayText { get; set; }
		public object Tag { get; set; }

		public override string ToString()
		{
			return DisplayText ?? (DataValue == null ? string.Empty : DataValue.ToString());
		}
	}

	/// <summary>A list of ValueListItems; a value added that is not one becomes the data value of a new item.</summary>
	public class ValueListItemsCollection : CollectionBase
	{
		/// <summary>Raised after the items change, so an owning control can show them.</summary>
		internal event EventHandler Changed;

		public ValueListItem this[int index]
		{
			get { return (ValueListItem)List[index]; }
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			return Add(new ValueListItem(dataValue, displayText));
		}

		public ValueListItem Add(object dataValue)
		{
			return Add(dataValue as ValueListItem ?? new ValueListItem(dataValue, null));
		}

		public ValueListItem Add(ValueListItem item)
		{
			List.Add(item);
			return item;
		}

		protected override void OnValidate(object value)
		{
			if (!(value is ValueListItem))
				throw new ArgumentException("Only ValueListItems are held.", "value");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			OnChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnChanged();
		}

		protected override void OnClearComplete()
		{
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	public class ValueList
	{
		private readonly ValueListItemsCollection valueListItems = new ValueListItemsCollection();

		public ValueListItemsCollection ValueListItems
		{
			get { return valueListItems; }
		}
	}
}
