/*
 * Runs the spell checker's dialog ID editor against a host that serves as both designer host and
 * drop-down service. It checks that only dialogs from the host's container would be listed. A text
 * box and a plain component are added, and since no dialog can be built here, the shown list stays
 * empty while the value comes back unchanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.WebSpellChecker.Design;
using Xunit;

namespace Pelvalio.Tests.WebSpellChecker
{
	/// <summary>The dialog ID editor of the design assembly, on a designer host holding a page's components.</summary>
	public class DialogEditorTests
	{
		/// <summary>
		/// GetService returns the host itself for the designer host and the drop-down service, and
		/// returns null for anything else. The editor therefore finds both roles on the same
		/// object.
		/// </summary>
		private sealed class Host : IDesignerHost, IWindowsFormsEditorService, IServiceProvider
		{
			/// <summary>
			/// The components the editor scans for dialogs live here.
			/// </summary>
			private readonly Container container = new Container();
			public ListBox Shown;
			public IContainer Container { get { return this.container; } }
			public object GetService(Type serviceType) { return serviceType == typeof(IDesignerHost) || serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
			/// <summary>
			/// Keeps the list control so the test can read its items. Nothing is selected, so no
			/// new value is picked.
			/// </summary>
			public void DropDownControl(Control control) { this.Shown = (ListBox)control; }
			public void CloseDropDown() { }
			/// <summary>
			/// Throwing makes any attempt to open a modal dialog fail the test.
			/// </summary>
			public DialogResult ShowDialog(Form dialog) { throw new NotSupportedException(); }

			/// <summary>
			/// The remaining members only satisfy IDesignerHost. Queries return fixed empty
			/// answers, and creation or transactions throw.
			/// </summary>
			public bool Loading { get { return false; } }
			public bool InTransaction { get { return false; } }
			public IComponent RootComponent { get { return null; } }
			public string RootComponentClassName { get { return null; } }
			public string TransactionDescription { get { return null; } }
			public event EventHandler Activated { add { } remove { } }
			public event EventHandler Deactivated { add { } remove { } }
			public event EventHandler LoadComplete { add { } remove { } }
			public event DesignerTransactionCloseEventHandler TransactionClosed { add { } remove { } }
			public event DesignerTransactionCloseEventHandler TransactionClosing { add { } remove { } }
			public event EventHandler TransactionOpened { add { } remove { } }
			public event EventHandler TransactionOpening { add { } remove { } }
			public void Activate() { }
			public IComponent CreateComponent(Type componentClass) { throw new NotSupportedException(); }
			public IComponent CreateComponent(Type componentClass, string name) { throw new NotSupportedException(); }
			public DesignerTransaction CreateTransaction() { throw new NotSupportedException(); }
			public DesignerTransaction CreateTransaction(string description) { throw new NotSupportedException(); }
			public void DestroyComponent(IComponent component) { }
			public IDesigner GetDesigner(IComponent component) { return null; }
			public Type GetType(string typeName) { return Type.GetType(typeName); }
			public void AddService(Type serviceType, object serviceInstance) { }
			public void AddService(Type serviceType, object serviceInstance, bool promote) { }
			public void AddService(Type serviceType, ServiceCreatorCallback callback) { }
			public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote) { }
			public void RemoveService(Type serviceType) { }
			public void RemoveService(Type serviceType, bool promote) { }
		}

		[Fact]
		public void The_editor_lists_only_dialogs_among_the_pages_components()
		{
			Host host = new Host();
			host.Container.Add(new System.Web.UI.WebControls.TextBox { ID = "Text1" });
			// A component that is no control is passed over.
			host.Container.Add(new Component());
			// The context is null and the host goes in as the service provider. With nothing
			// picked in the drop-down, the editor hands back the value it was given.
			Assert.Equal("Dialog1", new WebSpellCheckerDialogEditor().EditValue(null, host, "Dialog1"));
			// No dialog can be made without a licence: the list is empty.
			Assert.Empty(host.Shown.Items);
		}
	}
}
