// Stand-in for the formula engine (namespace Infragistics.WebUI.CalcEngine): the references, functions
// and design-time interfaces the calc manager's designer and formula builder read. It parses reference
// names and values; it evaluates no formula.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace Infragistics.WebUI.CalcEngine
{
	/// <summary>A calc manager: the object formulas are registered with.</summary>
	public interface IUltraCalcManager
	{
	}

	/// <summary>A named value a formula can refer to, e.g. //Manager/Grid1/Band/Column.</summary>
	public interface IUltraCalcReference
	{
		string AbsoluteName { get; }
		string ElementName { get; }
		IUltraCalcReference Parent { get; }
		/// <summary>The object behind the reference (a control, a column...).</summary>
		object Context { get; }
	}

	/// <summary>An object that holds a formula.</summary>
	public interface IFormulaProvider
	{
		IUltraCalcReference Reference { get; }
		IUltraCalcManager CalcManager { get; }
		string Formula { get; }
	}

	/// <summary>A control whose values take part in calculations (a grid, a text box...).</summary>
	public interface IUltraCalcParticipant
	{
		IUltraCalcManager CalcManager { get; set; }
		/// <summary>Makes the participant's reference again after its name changed.</summary>
		void RecreateReference();
	}

	/// <summary>What a designer asks a calc manager: its references and functions.</summary>
	public interface IDesignInfo
	{
		ReferenceNode[] GetReferenceTree();
		UltraCalcFunction[] GetAllFunctions();
		UltraCalcFunction[] GetUnassignedFunctions();
		UltraCalcFunction[] GetFunctions(string category);
		string[] GetUniqueFunctionCategories();
		/// <summary>Runs what the manager does when its page loads, so the references exist at design time.</summary>
		void ForceOnLoad();
	}

	public enum ReferenceNodeType
	{
		ReferenceRoot,
		GridColumn,
		GridColumnCollection,
		GridRowCollection,
		GridRow,
		GridCell,
		NamedReference
	}

	/// <summary>A node of the manager's reference tree; a data reference can stand in a formula.</summary>
	public class ReferenceNode
	{
		public ReferenceNode(IUltraCalcReference reference, string displayName, bool isDataReference, ReferenceNodeType referenceNodeType, params ReferenceNode[] childReferences)
		{
			Reference = reference;
			DisplayNameResolved = displayName ?? (reference == null ? string.Empty : reference.ElementName);
			IsDataReference = isDataReference;
			ReferenceNodeType = referenceNodeType;
			ChildReferences = childReferences ?? new ReferenceNode[0];
		}

		public IUltraCalcReference Reference { get; private set; }
		public string DisplayNameResolved { get; private set; }
		public bool IsDataReference { get; private set; }
		public ReferenceNodeType ReferenceNodeType { get; private set; }
		public ReferenceNode[] ChildReferences { get; private set; }
	}

	/// <summary>A reference named by its parent's absolute name and its element name.</summary>
	public class CalcReference : IUltraCalcReference
	{
		public CalcReference(IUltraCalcReference parent, string elementName, object context)
		{
			Parent = parent;
			ElementName = elementName;
			Context = context;
		}

		public IUltraCalcReference Parent { get; private set; }
		public string ElementName { get; set; }
		public object Context { get; private set; }

		public string AbsoluteName
		{
			get { return (Parent == null ? "/" : Parent.AbsoluteName) + "/" + ElementName; }
		}
	}

	/// <summary>A function formulas can call.</summary>
	public abstract class UltraCalcFunction
	{
		public abstract string Name { get; }
		public abstract string Description { get; }
		public abstract string Category { get; }
		public abstract int MinArgs { get; }
		/// <summary>int.MaxValue for an open-ended list.</summary>
		public abstract int MaxArgs { get; }
		/// <summary>The argument names; for an open-ended list the last holds {0} for the argument's number.</summary>
		public abstract string[] ArgList { get; }
		public abstract string[] ArgDescriptors { get; }

		public virtual string HelpURL
		{
			get { return null; }
		}
	}

	/// <summary>A function made of its parts: what a user-defined library declares.</summary>
	public class CalcFunction : UltraCalcFunction
	{
		private readonly string name, description, category;
		private readonly int minArgs, maxArgs;
		private readonly string[] argList, argDescriptors;

		public CalcFunction(string name, string category, string description, int minArgs, int maxArgs, string[] argList, string[] argDescriptors)
		{
			this.name = name;
			this.category = category;
			this.description = description;
			this.minArgs = minArgs;
			this.maxArgs = maxArgs;
			this.argList = argList;
			this.argDescriptors = argDescriptors;
		}

		public override string Name { get { return name; } }
		public override string Description { get { return description; } }
		public override string Category { get { return category; } }
		public override int MinArgs { get { return minArgs; } }
		public override int MaxArgs { get { return maxArgs; } }
		public override string[] ArgList { get { return argList; } }
		public override string[] ArgDescriptors { get { return argDescriptors; } }
		public string Url { get; set; }
		public override string HelpURL { get { return Url; } }
	}

	/// <summary>A value of a formula.</summary>
	public class UltraCalcValue
	{
		private readonly object value;

		public UltraCalcValue(object value)
		{
			this.value = value;
		}

		/// <summary>The value as a number: numbers, and text that reads as one in the invariant culture.</summary>
		public bool ToDouble(out double result)
		{
			result = 0;
			if (value == null || value is DBNull)
				return false;
			if (value is string)
				return double.TryParse(((string)value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
			if (value is IConvertible && !(value is bool) && !(value is char) && !(value is DateTime))
			{
				result = Convert.ToDouble(value, CultureInfo.InvariantCulture);
				return true;
			}
			return false;
		}
	}

	/// <summary>One step of a reference name: its name, with its index or scope after it.</summary>
	public class RefTuple
	{
		private readonly string text;

		internal RefTuple(string text)
		{
			this.text = text;
			int end = text.IndexOfAny(new char[] { '(', '[' });
			Name = (end < 0 ? text : text.Substring(0, end)).Trim();
		}

		public string Name { get; private set; }

		public override string ToString()
		{
			return text;
		}
	}

	/// <summary>Splits a reference name ("//a/b[0]/c" or a relative "../c") into its steps.</summary>
	public class RefParser
	{
		private readonly List<RefTuple> tuples = new List<RefTuple>();

		public RefParser(string reference)
		{
			string text = reference ?? string.Empty;
			if (text.StartsWith("//"))
				text = text.Substring(2);
			StringBuilder part = new StringBuilder();
			int depth = 0;
			bool quoted = false;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					part.Append(c).Append(text[++i]);
					continue;
				}
				if (c == '"')
					quoted = !quoted;
				else if (!quoted && (c == '[' || c == '('))
					depth++;
				else if (!quoted && (c == ']' || c == ')'))
					depth--;
				if (c == '/' && depth == 0 && !quoted)
				{
					Add(part);
					continue;
				}
				part.Append(c);
			}
			Add(part);
		}

		private void Add(StringBuilder part)
		{
			if (part.Length > 0)
				tuples.Add(new RefTuple(part.ToString()));
			part.Length = 0;
		}

		public int TupleCount
		{
			get { return tuples.Count; }
		}

		public RefTuple this[int index]
		{
			get { return tuples[index]; }
		}

		/// <summary>
		/// Puts a backslash before each character that would end the text: the quote and the
		/// backslash inside a quoted string, and also the reference delimiters outside one. No quotes are added.
		/// </summary>
		public static string EscapeString(string text, bool inQuotes)
		{
			string special = inQuotes ? "\"\\" : "\"\\[]()/,";
			StringBuilder sb = new StringBuilder();
			foreach (char c in text)
			{
				if (special.IndexOf(c) >= 0)
					sb.Append('\\');
				sb.Append(c);
			}
			return sb.ToString();
		}
	}

	/// <summary>A component holding user-defined functions, registered with a calc manager.</summary>
	public abstract class UltraCalcUserDefinedLibraryBase : Component
	{
		public IUltraCalcManager CalcManager { get; set; }

		/// <summary>The functions the library adds.</summary>
		public abstract UltraCalcFunction[] GetFunctions();
	}
}
