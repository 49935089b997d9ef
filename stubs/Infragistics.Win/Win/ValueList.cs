// Stand-in for the suite's value lists (namespace Infragistics.Win): items pairing a data value
// with the text a list or combo shows for it.
using System.Collections;
using System.Collections.Generic;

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

		public override string ToString()
		{
			return DisplayText ?? (DataValue == null ? string.Empty : DataValue.ToString());
		}
	}

	public class ValueListItemsCollection : IEnumerable
	{
		private readonly List<ValueListItem> items = new List<ValueListItem>();

		public int Count
		{
			get { return items.Count; }
		}

		public ValueListItem this[int index]
		{
			get { return items[index]; }
		}

		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			items.Add(item);
			return item;
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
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
