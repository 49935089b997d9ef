/*
 * Static helpers for designer editors: re-adding list box items so their text is redrawn,
 * refilling a list from values, and filling a value list with an enum's members.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Win;
using System.Reflection;
using Infragistics.UltraChart.Resources.Editor;

namespace Infragistics.UltraChart.Design {
	public class Util {
		/// <summary>
		/// Clearing and re-adding the same objects makes the ListBox read each item's text again;
		/// the item selected beforehand is selected again.
		/// </summary>
		public static void RefreshListBox(ListBox listBox) {
			object item = listBox.SelectedItem;
			// Make a clone of the items. 
			object[] objArray = new object[listBox.Items.Count];
			listBox.Items.CopyTo(objArray,0);
			// Clear listBox contents 
			listBox.Items.Clear();
			// Copy objArray contents. 
			listBox.Items.AddRange(objArray);
			listBox.SelectedItem = item;
		}

		public static void PopulateItems(IList items, IList values) {
			items.Clear();
			// Value list collections are filled through their own typed Add instead of IList.Add.
			if(items is ValueListItemsCollection) {
				ValueListItemsCollection list = (ValueListItemsCollection)items;
				foreach(object obj in values) {
					list.Add(obj);
				}
			}
			else {
				foreach(object obj in values) {
					items.Add(obj);
				}
			}
		}
		
		public static void AddEnumValues(Type enumType, ValueListItemsCollection items) {
			Array enumValues = Enum.GetValues(enumType);

			// gets all the static fields
			FieldInfo[] info = enumType.GetFields();
            // Public fields of an enum include the instance field that holds the underlying value,
            // whose type is not the enum, so the type check keeps only the members. Members marked
            // CompositeChartBrowsableAttribute are left out.
            foreach (FieldInfo field in info)
            {
                if (field.FieldType == enumType)
                {
                    if (field.GetCustomAttributes(typeof(CompositeChartBrowsableAttribute), false).Length == 0)
                        items.Add( field.GetValue(enumType));
                }
            }
        }


    }
}
