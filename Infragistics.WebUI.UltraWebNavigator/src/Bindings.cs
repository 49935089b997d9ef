namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Web.UI;

	/// <summary>
	/// How records of a hierarchical data source become menu items or tree nodes: a binding
	/// applies to the records of its <see cref="DataMember"/> (their type, e.g. the XML element
	/// name) and, when <see cref="Depth"/> is set, only at that depth; its fields name the record
	/// values the item takes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class NavigatorBindingBase : ICloneable, IDataSourceViewSchemaAccessor
	{
		private string dataMember = string.Empty;
		private int depth = -1;
		private string textField = string.Empty;
		private string targetUrlField = string.Empty;
		private string imageUrlField = string.Empty;
		private string toolTipField = string.Empty;
		private object schema;

		/// <summary>The type of record the binding applies to; empty for any.</summary>
		[DefaultValue("")]
		public string DataMember { get { return this.dataMember; } set { this.dataMember = value ?? string.Empty; } }

		/// <summary>The depth the binding applies to; -1 for any.</summary>
		[DefaultValue(-1)]
		public int Depth { get { return this.depth; } set { this.depth = value; } }

		/// <summary>The field that gives the text; empty takes the record's own text.</summary>
		[DefaultValue("")]
		public string TextField { get { return this.textField; } set { this.textField = value ?? string.Empty; } }

		/// <summary>The field that gives the link URL.</summary>
		[DefaultValue("")]
		public string TargetUrlField { get { return this.targetUrlField; } set { this.targetUrlField = value ?? string.Empty; } }

		/// <summary>The field that gives the image URL.</summary>
		[DefaultValue("")]
		public string ImageUrlField { get { return this.imageUrlField; } set { this.imageUrlField = value ?? string.Empty; } }

		/// <summary>The field that gives the tooltip.</summary>
		[DefaultValue("")]
		public string ToolTipField { get { return this.toolTipField; } set { this.toolTipField = value ?? string.Empty; } }

		object IDataSourceViewSchemaAccessor.DataSourceViewSchema { get { return this.schema; } set { this.schema = value; } }

		/// <summary>A copy of the binding.</summary>
		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>The data member, or empty.</summary>
		public override string ToString()
		{
			return this.dataMember;
		}

		/// <summary>
		/// The binding for a record of the type at the depth: one naming both wins, then one
		/// naming the type, then one naming the depth, then one naming neither; null when none fits.
		/// </summary>
		internal static T Find<T>(IEnumerable<T> bindings, string type, int depth) where T : NavigatorBindingBase
		{
			T best = null;
			int bestScore = 0;
			foreach (T binding in bindings)
			{
				bool memberSet = binding.dataMember.Length > 0;
				if (memberSet && !string.Equals(binding.dataMember, type, StringComparison.OrdinalIgnoreCase))
					continue;
				if (binding.depth >= 0 && binding.depth != depth)
					continue;
				int score = 1 + (memberSet ? 2 : 0) + (binding.depth >= 0 ? 1 : 0);
				if (score > bestScore)
				{
					best = binding;
					bestScore = score;
				}
			}
			return best;
		}

		/// <summary>
		/// Gives the item the record's values: the named fields, else the record's own text.
		/// </summary>
		internal static void Apply(NavigatorBindingBase binding, IHierarchyData data, NavigatorItemBase item, Action<string> setImageUrl)
		{
			item.DataKey = data.Path;
			if (binding == null || binding.textField.Length == 0)
				item.Text = data.ToString();
			if (binding == null)
				return;
			if (binding.textField.Length > 0)
				item.Text = Field(data, binding.textField);
			if (binding.targetUrlField.Length > 0)
				item.TargetUrl = Field(data, binding.targetUrlField);
			if (binding.toolTipField.Length > 0)
				item.ToolTip = Field(data, binding.toolTipField);
			if (binding.imageUrlField.Length > 0)
				setImageUrl(Field(data, binding.imageUrlField));
		}

		private static string Field(IHierarchyData data, string field)
		{
			PropertyDescriptor property = TypeDescriptor.GetProperties(data)[field];
			object value = property != null ? property.GetValue(data) : DataBinder.GetPropertyValue(data.Item, field);
			return value == null ? string.Empty : value.ToString();
		}
	}

	/// <summary>
	/// A binding of a menu's records to its items.
	/// </summary>
	public class ItemBinding : NavigatorBindingBase
	{
		/// <summary>Creates a binding that applies to every record.</summary>
		public ItemBinding()
		{
		}
	}

	/// <summary>
	/// A binding of a tree's records to its nodes.
	/// </summary>
	public class NodeBinding : NavigatorBindingBase
	{
		/// <summary>Creates a binding that applies to every record.</summary>
		public NodeBinding()
		{
		}
	}

	/// <summary>The item bindings of a menu.</summary>
	public class ItemBindingCollection : List<ItemBinding>
	{
		/// <summary>Empty, so the designer shows no text for the bindings.</summary>
		public override string ToString() { return string.Empty; }
	}

	/// <summary>The node bindings of a tree.</summary>
	public class NodeBindingCollection : List<NodeBinding>
	{
		/// <summary>Empty, so the designer shows no text for the bindings.</summary>
		public override string ToString() { return string.Empty; }
	}
}
