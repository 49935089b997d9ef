// Stand-in for the web calc manager (namespace Infragistics.WebUI.UltraWebCalcManager): a page control
// that keeps the formulas of the page's controls (CalcSettings, one per control ID), named references,
// the reference roots of its participants and the functions formulas can call. It runs no calculation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using Infragistics.WebUI.CalcEngine;

namespace Infragistics.WebUI.UltraWebCalcManager
{
	/// <summary>A formula kept for one control of the page, under the control's ID.</summary>
	public class CalcSettings : IFormulaProvider
	{
		/// <summary>The formula editor of the calc manager's design assembly.</summary>
		internal const string FormulaEditor = "Infragistics.WebUI.UltraWebCalcManager.Design.FormulaUITypeEditor, Pelvalio.WebUI.UltraWebCalcManager.v6.3.Design";

		private readonly UltraWebCalcManager manager;
		private readonly CalcReference reference;

		public CalcSettings(UltraWebCalcManager manager, string key, Control control)
		{
			this.manager = manager;
			Control = control;
			reference = new CalcReference(manager.Reference, key, control);
		}

		public string Key
		{
			get { return reference.ElementName; }
			set { reference.ElementName = value; }
		}

		public Control Control { get; private set; }
		[Editor(FormulaEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string Formula { get; set; }
		public IUltraCalcReference Reference { get { return reference; } }
		public IUltraCalcManager CalcManager { get { return manager; } }

		/// <summary>Whether the settings hold anything to write into the page.</summary>
		public bool ShouldSerialize()
		{
			return !string.IsNullOrEmpty(Formula);
		}
	}

	public class CalcSettingsCollection : IEnumerable
	{
		private readonly List<CalcSettings> items = new List<CalcSettings>();

		public int Count { get { return items.Count; } }

		public bool Contains(string key)
		{
			return this[key] != null;
		}

		/// <summary>The settings of the key; null when there are none.</summary>
		public CalcSettings this[string key]
		{
			get { return items.Find(s => string.Equals(s.Key, key, StringComparison.OrdinalIgnoreCase)); }
		}

		public void Add(CalcSettings settings)
		{
			items.Add(settings);
		}

		public void Remove(CalcSettings settings)
		{
			items.Remove(settings);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>A formula of the manager's own, under a name other formulas refer to.</summary>
	public class NamedReference : IFormulaProvider
	{
		private readonly UltraWebCalcManager manager;
		private readonly CalcReference reference;

		public NamedReference(UltraWebCalcManager manager, string name, string formula)
		{
			this.manager = manager;
			reference = new CalcReference(new CalcReference(manager.Reference, "NamedReferences", null), name, this);
			Formula = formula;
		}

		public string Name { get { return reference.ElementName; } }
		[Editor(CalcSettings.FormulaEditor, typeof(System.Drawing.Design.UITypeEditor))]
		public string Formula { get; set; }
		public IUltraCalcReference Reference { get { return reference; } }
		public IUltraCalcManager CalcManager { get { return manager; } }
	}

	[ProvideProperty("CalcSettings", typeof(Control))]
	[Designer("Infragistics.WebUI.UltraWebCalcManager.Design.UltraWebCalcManagerDesigner, Pelvalio.WebUI.UltraWebCalcManager.v6.3.Design")]
	public class UltraWebCalcManager : Control, IUltraCalcManager, IDesignInfo, IExtenderProvider, Infragistics.WebUI.Shared.IUltraLicensedComponent
	{
		private readonly CalcSettingsCollection calcSettings = new CalcSettingsCollection();
		private readonly List<NamedReference> namedReferences = new List<NamedReference>();
		private readonly List<ReferenceNode> references = new List<ReferenceNode>();
		private readonly List<UltraCalcUserDefinedLibraryBase> libraries = new List<UltraCalcUserDefinedLibraryBase>();
		private CalcReference reference;

		/// <summary>The manager's reference, the root of every other: //ID.</summary>
		public IUltraCalcReference Reference
		{
			get { return reference ?? (reference = new CalcReference(null, string.IsNullOrEmpty(ID) ? "UltraWebCalcManager1" : ID, this)); }
		}

		/// <summary>None: the stand-in is granted no licence (its About box shows it unlicensed).</summary>
		public Infragistics.WebUI.Shared.UltraLicense License { get { return null; } }

		public CalcSettingsCollection CalcSettingsCollection { get { return calcSettings; } }
		public List<NamedReference> NamedReferences { get { return namedReferences; } }

		/// <summary>The reference trees the page's participants (grids and other controls) registered.</summary>
		public List<ReferenceNode> ParticipantReferences { get { return references; } }

		/// <summary>The libraries whose functions formulas may call besides the built-in ones.</summary>
		public List<UltraCalcUserDefinedLibraryBase> Libraries { get { return libraries; } }

		public CalcSettings GetCalcSettings(Control control)
		{
			CalcSettings settings = calcSettings[control.ID];
			if (settings == null)
				calcSettings.Add(settings = new CalcSettings(this, control.ID, control));
			return settings;
		}

		/// <summary>Replaces the control's settings; null drops them.</summary>
		public void SetCalcSettings(Control control, CalcSettings settings)
		{
			CalcSettings old = calcSettings[control.ID];
			if (old != null)
				calcSettings.Remove(old);
			if (settings != null)
				calcSettings.Add(settings);
		}

		bool IExtenderProvider.CanExtend(object extendee)
		{
			return extendee is Control && !(extendee is UltraWebCalcManager);
		}

		public ReferenceNode[] GetReferenceTree()
		{
			List<ReferenceNode> roots = new List<ReferenceNode>();
			foreach (CalcSettings settings in calcSettings)
				roots.Add(new ReferenceNode(settings.Reference, settings.Key, true, ReferenceNodeType.ReferenceRoot));
			roots.AddRange(references);
			if (namedReferences.Count > 0)
				roots.Add(new ReferenceNode(namedReferences[0].Reference.Parent, "NamedReferences", false, ReferenceNodeType.ReferenceRoot,
					namedReferences.Select(n => new ReferenceNode(n.Reference, n.Name, true, ReferenceNodeType.NamedReference)).ToArray()));
			return roots.ToArray();
		}

		public UltraCalcFunction[] GetAllFunctions()
		{
			return BuiltInFunctions.All.Concat(libraries.SelectMany(l => l.GetFunctions())).ToArray();
		}

		public UltraCalcFunction[] GetUnassignedFunctions()
		{
			return GetAllFunctions().Where(f => string.IsNullOrEmpty(f.Category)).ToArray();
		}

		public UltraCalcFunction[] GetFunctions(string category)
		{
			return GetAllFunctions().Where(f => f.Category == category).ToArray();
		}

		public string[] GetUniqueFunctionCategories()
		{
			return GetAllFunctions().Select(f => f.Category).Where(c => !string.IsNullOrEmpty(c)).Distinct().OrderBy(c => c).ToArray();
		}

		/// <summary>Does what the page's Load does for the manager.</summary>
		public void ForceOnLoad()
		{
			OnLoad(EventArgs.Empty);
		}
	}

	/// <summary>The functions every manager offers.</summary>
	internal static class BuiltInFunctions
	{
		internal static readonly UltraCalcFunction[] All =
		{
			new CalcFunction("sum", "Math", "Adds its arguments.", 1, int.MaxValue, new[] { "number{0}" }, new[] { "Number {0} to add." }),
			new CalcFunction("average", "Statistical", "Returns the average (arithmetic mean) of its arguments.", 1, int.MaxValue, new[] { "number{0}" }, new[] { "Number {0} to average." }),
			new CalcFunction("round", "Math", "Rounds a number to a number of digits.", 1, 2, new[] { "number", "digits" }, new[] { "The number to round.", "The digits to keep; 0 when left out." }),
			new CalcFunction("if", "Logical", "Returns one value when a condition is true and another when it is false.", 2, 3, new[] { "condition", "value_if_true", "value_if_false" }, new[] { "The condition to test.", "The value when the condition is true.", "The value when it is false; false when left out." }),
			new CalcFunction("concatenate", "Text", "Joins its texts into one.", 1, int.MaxValue, new[] { "text{0}" }, new[] { "Text {0} to join." }),
		};
	}
}
