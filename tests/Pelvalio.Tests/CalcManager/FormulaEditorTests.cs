/*
 * Drives the calc manager's formula editor, formula builder and function builder as live modal
 * dialogs. Most tests build a manager with one named reference plus a calc grid or a control's
 * settings. They hand a Services object to EditValue as both the service provider and the
 * type-descriptor context. When the editor opens its builder, Services.ShowDialog hooks the
 * dialog's Shown event so the test's OnShow callback can read private controls through Field,
 * insert operands and pick OK or Cancel. Other tests call PopulateOperandsTree directly, or use
 * BuildCall, which opens the function builder alone and returns the call text it builds.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.UltraWebCalcManager;
using Infragistics.WebUI.UltraWebCalcManager.Design;
using DesignHost;
using Xunit;

namespace Pelvalio.Tests.CalcManager
{
	/// <summary>The formula editor, the formula builder and the function builder (Infragistics.WebUI.UltraWebCalcManager.Design) on a page with a calc manager.</summary>
	public class FormulaEditorTests
	{
		/// <summary>The designer's services: the page's components, and a dialog service that lets the test act on the dialog.</summary>
		private class Services : IServiceProvider, IWindowsFormsEditorService, IReferenceService, ITypeDescriptorContext
		{
			/// <summary>
			/// The page's components as the reference service reports them. The editor looks for
			/// the manager among these, so leaving it out gives the no-manager error the refusal
			/// test expects.
			/// </summary>
			public object[] Components = new object[0];
			/// <summary>
			/// Runs once the dialog is on screen. Its result becomes both the dialog's result and
			/// what ShowDialog returns to the editor.
			/// </summary>
			public Func<Form, DialogResult> OnShow;
			/// <summary>
			/// When set, GetService answers null for the editor service, so the editor opens no
			/// dialog and hands the incoming value back.
			/// </summary>
			public bool NoEditorService;
			/// <summary>
			/// The object whose Formula property is being edited; the editor reads it from the
			/// context as the formula provider.
			/// </summary>
			public object Instance { get; set; }

			/// <summary>
			/// Only the dialog service and the reference service are answered; every other request
			/// gets null.
			/// </summary>
			public object GetService(Type serviceType)
			{
				if (serviceType == typeof(IWindowsFormsEditorService))
					return NoEditorService ? null : this;
				return serviceType == typeof(IReferenceService) ? this : null;
			}

			public DialogResult ShowDialog(Form dialog)
			{
				// Stays None if the dialog closes without ever being shown.
				DialogResult result = DialogResult.None;
				// Setting DialogResult from inside Shown closes the modal dialog. Without this
				// hook, ShowDialog would block the test with nobody to press a button.
				dialog.Shown += (s, e) => { result = OnShow(dialog); dialog.DialogResult = result; };
				dialog.ShowDialog();
				return result;
			}

			public void DropDownControl(Control control) { }
			public void CloseDropDown() { }
			public object[] GetReferences() => Components;
			/// <summary>
			/// Filters by runtime type, so a request for a manager type yields only the manager and
			/// not the grid.
			/// </summary>
			public object[] GetReferences(Type baseType) => Components.Where(baseType.IsInstanceOfType).ToArray();
			public IComponent GetComponent(object reference) => null;
			public string GetName(object reference) => null;
			public object GetReference(string name) => null;
			public IContainer Container => null;
			public PropertyDescriptor PropertyDescriptor => null;
			public bool OnComponentChanging() => true;
			public void OnComponentChanged() { }
		}

		private static T Field<T>(object owner, string name)
		{
			// GetType().GetField with NonPublic finds private fields declared on the object's own
			// type only, not private fields of its base types. An unknown name makes GetField
			// return null, and GetValue then throws NullReferenceException.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		private static UltraWebCalcManager Manager()
		{
			UltraWebCalcManager manager = new UltraWebCalcManager { ID = "UltraWebCalcManager1" };
			// The one named reference, TaxRate with formula 0.2, which the operand tree lists
			// under its NamedReferences node.
			manager.NamedReferences.Add(new NamedReference(manager, "TaxRate", "0.2"));
			return manager;
		}

		[Fact]
		public void TheEditorBindsTheFormulasParticipantToThePagesManagerAndReturnsTheBuiltFormulaOnOk()
		{
			UltraWebCalcManager manager = Manager();
			// The grid is built with the manager but its CalcManager is left unset. The editor
			// finds the manager among Components and binds it, which the first assertion checks.
			CalcGrid grid = new CalcGrid(manager, "Grid1", "Price", "Quantity", "Total");
			CalcColumn total = grid.Columns[2];
			total.Formula = "[Price]";
			Services services = new Services { Instance = total, Components = new object[] { grid, manager } };
			services.OnShow = form =>
			{
				FormulaBuilderDialog builder = (FormulaBuilderDialog)form;
				UltraTree operands = Field<UltraTree>(builder, "operandsTree");
				// The tree offers the sibling column by its relative name.
				UltraTreeNode quantity = operands.Nodes.Cast<UltraTreeNode>().First(n => n.Text == "Grid1").Nodes[0].Nodes[1];
				// The builder opens holding "[Price]". Text and operand are appended in turn, and
				// InsertOperand brackets the relative name, so "Quantity" gives "[Price] *
				// [Quantity]".
				builder.InsertText(" * ");
				builder.InsertOperand(((ReferenceTreeNode)quantity).RelativeName);
				return DialogResult.OK;
			};

			object result = new FormulaUITypeEditor().EditValue(services, services, total.Formula);

			Assert.Same(manager, grid.CalcManager);
			Assert.Equal("[Price] * [Quantity]", result);
		}

		[Fact]
		public void TheFormulaPropertiesOfAControlsSettingsAndANamedReferenceOpenTheFormulaEditor()
		{
			UltraWebCalcManager manager = Manager();
			// Settings are created for a text box with id Discount; they are the formula provider
			// here, not a grid column.
			CalcSettings discount = manager.GetCalcSettings(new System.Web.UI.WebControls.TextBox { ID = "Discount" });
			// The named reference's Formula property uses the same editor.
			Assert.IsType<FormulaUITypeEditor>(TypeDescriptor.GetProperties(manager.NamedReferences[0])["Formula"].GetEditor(typeof(UITypeEditor)));
			UITypeEditor editor = (UITypeEditor)TypeDescriptor.GetProperties(discount)["Formula"].GetEditor(typeof(UITypeEditor));
			Services services = new Services { Instance = discount, Components = new object[] { manager } };
			services.OnShow = form =>
			{
				FormulaBuilderDialog builder = (FormulaBuilderDialog)form;
				UltraTree operands = Field<UltraTree>(builder, "operandsTree");
				UltraTreeNode taxRate = operands.Nodes.Cast<UltraTreeNode>().First(n => n.Text == "NamedReferences").Nodes[0];
				builder.InsertOperand(((ReferenceTreeNode)taxRate).RelativeName);
				return DialogResult.OK;
			};

			// From a control's settings the reference climbs one level and comes out lower-cased,
			// giving "../namedreferences/taxrate"; from a grid column it climbs two levels
			// instead.
			Assert.Equal("[../namedreferences/taxrate]", editor.EditValue(services, services, null));
		}

		[Fact]
		public void CancelGivesTheFormulaReadBeforeAndNoEditorServiceGivesTheValueBack()
		{
			UltraWebCalcManager manager = Manager();
			CalcGrid grid = new CalcGrid(manager, "Grid1", "Price", "Quantity", "Total") { CalcManager = manager };
			CalcColumn total = grid.Columns[2];
			total.Formula = "[Price]";
			Services services = new Services { Instance = total };
			services.OnShow = form => { ((FormulaBuilderDialog)form).InsertText("+ 1"); return DialogResult.Cancel; };

			// After Cancel the result is the formula read from the column when the dialog opened,
			// not the value passed in and not the text typed into the builder.
			Assert.Equal("[Price]", new FormulaUITypeEditor().EditValue(services, services, "incoming"));

			services.NoEditorService = true;
			// With no dialog service, the value passed in returns unchanged.
			Assert.Equal("incoming", new FormulaUITypeEditor().EditValue(services, services, "incoming"));
		}

		[Fact]
		public void TheEditorRefusesWhatIsNoFormulaProviderHasNoManagerOrAManagerWithoutDesignInfo()
		{
			Services services = new Services { Instance = new object() };
			Assert.StartsWith("The formula editor can only edit", Assert.Throws<NotSupportedException>(() => new FormulaUITypeEditor().EditValue(services, services, null)).Message);

			// No manager on the page: the participant stays unbound.
			CalcGrid grid = new CalcGrid(Manager(), "Grid1", "Price", "Quantity", "Total");
			services = new Services { Instance = grid.Columns[2], Components = new object[] { grid } };
			Assert.StartsWith("No calc manager was found", Assert.Throws<NotSupportedException>(() => new FormulaUITypeEditor().EditValue(services, services, null)).Message);

			// Binding the grid moves the editor past the no-manager check to the design-info
			// check.
			grid.CalcManager = new PlainManager();
			Assert.StartsWith("The calc manager does not provide", Assert.Throws<NotSupportedException>(() => new FormulaUITypeEditor().EditValue(services, services, null)).Message);
		}

		/// <summary>
		/// Implements only the calc manager interface, so the editor finds no design info on it.
		/// </summary>
		private class PlainManager : IUltraCalcManager
		{
		}

		[Fact]
		public void TheOperandTreeHoldsTheManagersReferencesByTheirNamesRelativeToTheFormula()
		{
			UltraWebCalcManager manager = Manager();
			System.Web.UI.WebControls.TextBox discount = new System.Web.UI.WebControls.TextBox { ID = "Discount" };
			// Giving Discount a formula makes it appear as its own root node in the tree.
			manager.GetCalcSettings(discount).Formula = "5";
			CalcGrid grid = new CalcGrid(manager, "Grid1", "Price", "Quantity", "Total") { CalcManager = manager };
			UltraTree tree = new UltraTree();

			// Called directly, with Total as the column that owns the formula.
			FormulaUITypeEditor.PopulateOperandsTree(tree, manager, grid.Columns[2]);

			Assert.Equal(new[] { "Discount", "Grid1", "NamedReferences" }, tree.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));
			// Grid1's first child holds the columns in order: Price, Quantity, Total.
			UltraTreeNode[] columns = tree.Nodes[1].Nodes[0].Nodes.Cast<UltraTreeNode>().ToArray();
			Assert.Equal(new[] { "Price", "Quantity" }, columns.Take(2).Select(n => ((ReferenceTreeNode)n).RelativeName));
			// The formula's own column is shown grayed and cannot be picked.
			Assert.IsNotType<ReferenceTreeNode>(columns[2]);
			Assert.Equal(SystemColors.GrayText, columns[2].Override.NodeAppearance.ForeColor);
			// Discount is itself a pickable node, and from a column its name climbs two levels.
			Assert.Equal("../../discount", ((ReferenceTreeNode)tree.Nodes[0]).RelativeName);
			Assert.Equal("../../namedreferences/taxrate", ((ReferenceTreeNode)tree.Nodes[2].Nodes[0]).RelativeName);
			// Sibling columns are shown in bold, unlike the grayed own column.
			Assert.Equal(Infragistics.Win.DefaultableBoolean.True, columns[0].Override.NodeAppearance.FontData.Bold);
		}

		[Fact]
		public void TheFormulaBuilderOpensWithTheTreesExpandedAsTheLastOneClosed()
		{
			UltraWebCalcManager manager = Manager();
			CalcGrid grid = new CalcGrid(manager, "Grid1", "Price", "Quantity", "Total") { CalcManager = manager };
			Services services = new Services { Instance = grid.Columns[0] };
			// Slot 0 records the first opening and slot 1 the second.
			bool[] expanded = new bool[2];
			services.OnShow = form =>
			{
				UltraTree operands = Field<UltraTree>(form, "operandsTree");
				expanded[0] = operands.Nodes[0].Expanded;
				// The root is expanded and the dialog then cancelled. The second opening, on a new
				// editor instance, still shows it expanded.
				operands.Nodes[0].Expanded = true;
				return DialogResult.Cancel;
			};
			new FormulaUITypeEditor().EditValue(services, services, null);
			services.OnShow = form =>
			{
				expanded[1] = Field<UltraTree>(form, "operandsTree").Nodes[0].Expanded;
				return DialogResult.Cancel;
			};
			new FormulaUITypeEditor().EditValue(services, services, null);

			Assert.Equal(new[] { false, true }, expanded);
		}

		[Fact]
		public void TheFunctionBuilderOpensInTheSizeAndSplitLastSavedAndSavesThemOnClosing()
		{
			// The width and split the function builder should open with are seeded under the
			// current user.
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(FunctionBuilderDialog.DESIGNER_REG_KEY))
			{
				key.SetValue("DialogWidth", 700);
				key.SetValue("SplitterMainPosition", 200);
			}
			int width = 0, split = 0;
			BuildCall("round", args =>
			{
				Form dialog = args.FindForm();
				width = dialog.ClientSize.Width;
				split = Field<Splitter>(dialog, "splitterMain").SplitPosition;
				// The dialog is resized while open. The cancelled close still saves the new width
				// of 720.
				dialog.ClientSize = new Size(720, dialog.ClientSize.Height);
			});

			Assert.Equal(new[] { 700, 200 }, new[] { width, split });
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(FunctionBuilderDialog.DESIGNER_REG_KEY))
				Assert.Equal(720, key.GetValue("DialogWidth"));
		}

		/// <summary>Opens the function builder on the function, lets the test fill the arguments' grid, and gives the call it builds.</summary>
		private static string BuildCall(string functionName, Action<UltraGrid> fill)
		{
			UltraWebCalcManager manager = Manager();
			CalcGrid grid = new CalcGrid(manager, "Grid1", "Price", "Quantity", "Total") { CalcManager = manager };
			// The editor's design info and provider are set directly, skipping EditValue; the
			// function builder is opened on a formula builder made from this editor.
			FormulaUITypeEditor editor = new FormulaUITypeEditor { designInfo = manager, formulaProvider = grid.Columns[2] };
			// First throws when the manager has no function of that name.
			UltraCalcFunction function = manager.GetAllFunctions().First(f => f.Name == functionName);
			using (FunctionBuilderDialog dialog = new FunctionBuilderDialog(new FormulaBuilderDialog(editor), function))
			{
				string call = null;
				dialog.Shown += (s, e) =>
				{
					// The arguments are filled and Function is read before the dialog closes.
					// Cancel only closes the dialog, so call stays null if Shown never fires.
					fill(Field<UltraGrid>(dialog, "functionArgsGrid"));
					call = dialog.Function;
					dialog.DialogResult = DialogResult.Cancel;
				};
				dialog.ShowDialog();
				return call;
			}
		}

		[Fact]
		public void TheFunctionCallKeepsNumbersCallsReferencesAndQuotedTextAndQuotesTheRest()
		{
			string call = BuildCall("if", args =>
			{
				args.Rows[0].Cells["Value"].Value = "[Price] > 10";
				args.Rows[1].Cells["Value"].Value = "say \"hi\"";
				args.Rows[2].Cells["Value"].Value = "2.5";
			});
			// "[Price] > 10" is not a number, call, reference or quoted text, so it is quoted. Its
			// inner quotes in "say \"hi\"" are escaped with backslashes, and 2.5 is kept as a
			// number. Arguments are joined by " , " inside "( " and " )".
			Assert.Equal("if( \"[Price] > 10\" , \"say \\\"hi\\\"\" , 2.5 )", call);

			// A call, a bracketed reference and already quoted text all pass through as typed.
			Assert.Equal("if( round([Price]) , [Quantity] , \"no\" )", BuildCall("if", args =>
			{
				args.Rows[0].Cells["Value"].Value = "round([Price])";
				args.Rows[1].Cells["Value"].Value = "[Quantity]";
				args.Rows[2].Cells["Value"].Value = "\"no\"";
			}));
		}

		[Fact]
		public void BlankOptionalArgumentsAreLeftOutAndAnOpenListGrowsFromItsAddRowUpToTheLastFilledArgument()
		{
			// Only the first argument is filled; the blank optional one is left out of the call.
			Assert.Equal("round( 3.14159 )", BuildCall("round", args => args.Rows[0].Cells["Value"].Value = "3.14159"));

			string names = null;
			Assert.Equal("sum( 1 , [Price] )", BuildCall("sum", args =>
			{
				// A value typed into the add row becomes a new row, and the add row then waits for
				// the next argument.
				args.Rows.TemplateAddRow.Cells["Value"].Value = "1";
				args.Rows.TemplateAddRow.Cells["Value"].Value = "[Price]";
				// Collects the names of the two committed rows plus the add row's.
				names = string.Join(",", args.Rows.Cast<UltraGridRow>().Select(r => r.Cells["Name"].Value).Concat(new[] { args.Rows.TemplateAddRow.Cells["Name"].Value }));
			}));
			// An open list names its arguments from the {0} template.
			Assert.Equal("number0,number1,number2", names);
		}
	}
}
