using System;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>Edits a band's columns in the property grid.</summary>
	public class ColumnsEditor : CollectionEditor
	{
		/// <summary>Creates the editor for the collection type.</summary>
		public ColumnsEditor(Type type) : base(type)
		{
		}

		/// <summary>Plain and templated columns.</summary>
		protected override Type[] CreateNewItemTypes()
		{
			return new Type[] { typeof(UltraGridColumn), typeof(TemplatedColumn) };
		}
	}

	/// <summary>Edits a grid's rows in the property grid.</summary>
	public class RowsEditor : CollectionEditor
	{
		/// <summary>Creates the editor for the collection type.</summary>
		public RowsEditor(Type type) : base(type)
		{
		}
	}
}
