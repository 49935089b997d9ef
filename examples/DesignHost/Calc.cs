using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Web.UI.WebControls;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.UltraWebCalcManager;
using Infragistics.WebUI.UltraWebCalcManager.Design;

namespace DesignHost
{
	/// <summary>
	/// A page for the formula editor (Infragistics.WebUI.UltraWebCalcManager.Design): a calc manager with a named reference and a library of
	/// its own, a grid-like participant with columns, bound to the manager, and a text box with a formula. The editor edits
	/// the text box's formula through the editor its CalcSettings.Formula names, as the property grid would.
	/// </summary>
	public static class Calc
	{
		public static void EditFormula(Host host)
		{
			UltraWebCalcManager manager = (UltraWebCalcManager)MakePage(host).CalcManager;
			CalcSettings discount = manager.GetCalcSettings((TextBox)host.Container.Components["Discount"]);
			host.AddService(typeof(IReferenceService), new ReferenceService(host));
			host.Write("formula before: " + discount.Formula);
			host.EditValue((UITypeEditor)TypeDescriptor.GetProperties(discount)["Formula"].GetEditor(typeof(UITypeEditor)), discount, "Formula");
			host.Write("formula after: " + discount.Formula);
		}

		/// <summary>The function builder as the formula builder opens it, on the "round" function.</summary>
		public static void BuildFunction(Host host)
		{
			CalcGrid grid = MakePage(host);
			UltraWebCalcManager manager = (UltraWebCalcManager)grid.CalcManager;
			FormulaUITypeEditor editor = new FormulaUITypeEditor { designInfo = manager, formulaProvider = grid.Columns.Last() };
			UltraCalcFunction function = manager.GetFunctions("Math").First(f => f.Name == "round");
			using (FunctionBuilderDialog dialog = new FunctionBuilderDialog(new FormulaBuilderDialog(editor), function))
			{
				host.ShowDialog(dialog);
				host.Write("function: " + dialog.Function);
			}
		}

		private static CalcGrid MakePage(Host host)
		{
			UltraWebCalcManager manager = host.Add(new UltraWebCalcManager { ID = "UltraWebCalcManager1" }, "UltraWebCalcManager1");
			manager.NamedReferences.Add(new NamedReference(manager, "TaxRate", "0.2"));
			manager.Libraries.Add(new PriceLibrary());
			TextBox discount = host.Add(new TextBox { ID = "Discount" }, "Discount");
			manager.GetCalcSettings(discount).Formula = "5";
			return host.Add(new CalcGrid(manager, "Grid1", "Price", "Quantity", "Total") { Formula = "[Price] * [Quantity]", CalcManager = manager }, "Grid1");
		}

		/// <summary>The designer's reference service: the components of the page.</summary>
		private class ReferenceService : IReferenceService
		{
			private readonly Host host;

			public ReferenceService(Host host)
			{
				this.host = host;
			}

			public object[] GetReferences() => host.Container.Components.Cast<object>().ToArray();
			public object[] GetReferences(Type baseType) => GetReferences().Where(baseType.IsInstanceOfType).ToArray();
			public IComponent GetComponent(object reference) => reference as IComponent;
			public string GetName(object reference) => (reference as IComponent)?.Site?.Name;
			public object GetReference(string name) => host.Container.Components[name];
		}
	}

	/// <summary>A grid-like calc participant: its columns are references under //manager/grid.</summary>
	public class CalcGrid : WebControl, IUltraCalcParticipant
	{
		private readonly UltraWebCalcManager page;
		private IUltraCalcManager calcManager;

		public CalcGrid(UltraWebCalcManager page, string id, params string[] columns)
		{
			this.page = page;
			ID = id;
			Reference = new CalcReference(page.Reference, id, this);
			Columns = columns.Select(c => new CalcColumn(this, c)).ToList();
		}

		public IUltraCalcReference Reference { get; }
		public List<CalcColumn> Columns { get; }

		/// <summary>The formula of the last column.</summary>
		public string Formula { set { Columns.Last().Formula = value; } }

		/// <summary>Joining a manager registers the grid's references with it.</summary>
		public IUltraCalcManager CalcManager
		{
			get { return calcManager; }
			set
			{
				calcManager = value;
				UltraWebCalcManager manager = value as UltraWebCalcManager;
				if (manager != null)
					manager.ParticipantReferences.Add(new ReferenceNode(Reference, ID, false, ReferenceNodeType.ReferenceRoot,
						new ReferenceNode(new CalcReference(Reference, "Columns", null), "Columns", false, ReferenceNodeType.GridColumnCollection,
							Columns.Select(c => new ReferenceNode(c.Reference, c.Reference.ElementName, true, ReferenceNodeType.GridColumn)).ToArray()),
						new ReferenceNode(new CalcReference(Reference, "Rows", null), "Rows", false, ReferenceNodeType.GridRowCollection)));
			}
		}

		public void RecreateReference()
		{
		}
	}

	public class CalcColumn : IFormulaProvider
	{
		private readonly CalcGrid grid;

		public CalcColumn(CalcGrid grid, string key)
		{
			this.grid = grid;
			Reference = new CalcReference(grid.Reference, key, this);
		}

		public IUltraCalcReference Reference { get; }
		public IUltraCalcManager CalcManager => grid.CalcManager;
		public string Formula { get; set; }
	}

	/// <summary>A user-defined library: its function shows as a custom one, with no category.</summary>
	public class PriceLibrary : UltraCalcUserDefinedLibraryBase
	{
		public override UltraCalcFunction[] GetFunctions() => new UltraCalcFunction[] { new Discounted() };

		private class Discounted : UltraCalcFunction
		{
			public override string Name => "discounted";
			public override string Description => "A price less a discount in percent.";
			public override string Category => null;
			public override int MinArgs => 2;
			public override int MaxArgs => 2;
			public override string[] ArgList => new[] { "price", "percent" };
			public override string[] ArgDescriptors => new[] { "The full price.", "The discount in percent." };
		}
	}
}
