using System;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A ComboBox for selecting a value of an enumeration.
	/// </summary>
	public class EnumSelector : System.Windows.Forms.ComboBox
	{
		private object _property;
		private Type _enumeration;
		private object _value;


		#region GetValue

		/// <summary>
		/// Return the current value of the ComboBox
		/// </summary>
		/// <returns></returns>
		public object GetValue()
		{ return _value;}

		#endregion //GetValue

		#region constructor
		/// <summary>
		/// Creates a new <see cref="EnumSelector"/> instance.
		/// </summary>
		public EnumSelector()
			:base()
		{
			this.SelectionChangeCommitted+= new EventHandler(this.EnumSelector_SelectionChangeCommitted);
		}
		
		#endregion constructor
		#region InitializeValue

		/// <summary>
		/// Fills the list with the names of the enumeration and selects the current value.
		/// </summary>
		/// <param name="enumeration"></param>
		/// <param name="property"></param>
		public void InitializeValue(Type enumeration, object property)
		{
			// A non-enum type leaves the list empty and the value null. property must not be null,
			// since its ToString is compared below.
			if (! enumeration.IsEnum)
				return;

			_property = property;
			_enumeration = enumeration;

			System.Reflection.FieldInfo[] fields = enumeration.GetFields();

			String name;
			int index;

			foreach( System.Reflection.FieldInfo fi in fields )
			{
				name = fi.Name;

				// The instance field holding an enum's underlying value; only the named constants
				// belong in the list.
				if(name == "value__")
					continue;

				// Appends without clearing, so a second call lists every name twice.
				index = this.Items.Add(fi.Name);

				// Matches by name, so a combined flags value or one with no named constant selects
				// nothing and leaves the value null.
				if(fi.Name == property.ToString())
				{
					this.SelectedIndex = index;
					_value = fi.GetValue(enumeration);

				}
			}
		}
		#endregion

		#region EnumSelector_SelectionChangeCommitted

		/// <summary>
		/// Stores the selected enumeration value and marks the parent picker dirty.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EnumSelector_SelectionChangeCommitted(object sender, EventArgs e)
		{
			string selected = Convert.ToString(this.SelectedItem);

			// Needs InitializeValue to have set the enumeration first.
			System.Reflection.FieldInfo[] fields = _enumeration.GetFields();

			foreach( System.Reflection.FieldInfo fi in fields )
			{
				if(fi.Name == selected)
				{
					_value = fi.GetValue(_enumeration);
					// Only a picker that is the direct parent gets marked dirty.
					if(this.Parent is SmartFeaturePicker)
						((SmartFeaturePicker)this.Parent).SetDirty();
					break;
				}
			}

		}

		#endregion // EnumSelector_SelectionChangeCommitted
	}
}
