/*
 * Gives Infragistics design dialogs and UITypeEditors the design-time services they look up, so
 * they can run in a plain WinForms process. The constructor registers the host under four service
 * interfaces and its HostContainer under IContainer. Components sited through Add or
 * CreateComponent reach those services through their site. EditValue gives an editor a Context
 * that sends change notifications back to the host. Open transactions are kept as a stack of
 * descriptions, and change notifications, closed transactions, dialog results and messages each
 * become a log line through Write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DesignHost
{
	/// <summary>
	/// The designer's side of a design session: a container that sites the components being designed
	/// and the services their dialogs and editors ask for. It never creates a designer (GetDesigner
	/// answers null). Component changes are written to the log as "changed: Name.Property".
	/// </summary>
	public class Host : IDesignerHost, IComponentChangeService, IUIService, IWindowsFormsEditorService
	{
		/// <summary>
		/// Sites the components; its GetService asks the host before falling back to its own
		/// services.
		/// </summary>
		private readonly HostContainer container;
		private readonly ServiceContainer services;
		/// <summary>
		/// Returned as IUIService.Styles; the constructor fills in the DialogFont and
		/// HighlightColor keys.
		/// </summary>
		private readonly IDictionary styles = new Hashtable();
		/// <summary>
		/// The descriptions of the open transactions, innermost on top; a non-empty stack means
		/// InTransaction is true.
		/// </summary>
		private readonly Stack<string> transactions = new Stack<string>();
		/// <summary>
		/// Set only while DropDownControl is showing a drop-down.
		/// </summary>
		private Form dropDown;

		public Host()
		{
			container = new HostContainer(this);
			services = new ServiceContainer();
			services.AddService(typeof(IDesignerHost), this);
			services.AddService(typeof(IContainer), container);
			services.AddService(typeof(IComponentChangeService), this);
			services.AddService(typeof(IUIService), this);
			services.AddService(typeof(IWindowsFormsEditorService), this);
			styles["DialogFont"] = Control.DefaultFont;
			styles["HighlightColor"] = SystemColors.Highlight;
		}

		/// <summary>What the session did, one line per change or message.</summary>
		public List<string> Log { get; } = new List<string>();

		/// <summary>Sites the component under the name, as dropping it on a page would.</summary>
		public T Add<T>(T component, string name) where T : IComponent
		{
			// A name that is already sited in this container makes Container.Add throw.
			container.Add(component, name);
			// The first component added becomes the root; later calls leave it unchanged.
			if (RootComponent == null)
				RootComponent = component;
			return component;
		}

		/// <summary>Runs a UITypeEditor on the component's property as the property grid does, and sets the value it returns.</summary>
		public object EditValue(UITypeEditor editor, object component, string propertyName)
		{
			// The name must be a public property of the component. Example: "ControlStyle" on
			// StyledControl.
			PropertyDescriptor property = TypeDescriptor.GetProperties(component)[propertyName];
			// The host is passed as the service provider, so the editor finds
			// IWindowsFormsEditorService here for its drop-downs.
			object value = editor.EditValue(new Context(this, component, property), this, property.GetValue(component));
			// The value is written back only if the property is writable and the value changed.
			// StyleEditor on the get-only ControlStyle edits the Style in place, so nothing is
			// set.
			if (!property.IsReadOnly && !Equals(value, property.GetValue(component)))
				property.SetValue(component, value);
			return value;
		}

		/// <summary>Adds the line to the log and prints it.</summary>
		public void Write(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		#region IServiceProvider, IServiceContainer
		public object GetService(Type serviceType) => services.GetService(serviceType);
		public void AddService(Type serviceType, object serviceInstance) => services.AddService(serviceType, serviceInstance);
		public void AddService(Type serviceType, object serviceInstance, bool promote) => services.AddService(serviceType, serviceInstance, promote);
		public void AddService(Type serviceType, ServiceCreatorCallback callback) => services.AddService(serviceType, callback);
		public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote) => services.AddService(serviceType, callback, promote);
		public void RemoveService(Type serviceType) => services.RemoveService(serviceType);
		public void RemoveService(Type serviceType, bool promote) => services.RemoveService(serviceType, promote);
		#endregion

		#region IDesignerHost
		public IContainer Container => container;
		public bool InTransaction => transactions.Count > 0;
		public bool Loading => false;
		public IComponent RootComponent { get; private set; }
		/// <summary>
		/// The name includes the namespace, and a nested type gets a '+'. Example:
		/// "DesignHost.DesignBaseEntries+StyledControl".
		/// </summary>
		public string RootComponentClassName => RootComponent == null ? null : RootComponent.GetType().FullName;
		public string TransactionDescription => transactions.Count > 0 ? transactions.Peek() : null;

		public event EventHandler Activated;
		public event EventHandler Deactivated;
		public event EventHandler LoadComplete;
		public event DesignerTransactionCloseEventHandler TransactionClosed;
		public event DesignerTransactionCloseEventHandler TransactionClosing;
		public event EventHandler TransactionOpened;
		public event EventHandler TransactionOpening;

		public void Activate()
		{
			Activated?.Invoke(this, EventArgs.Empty);
		}

		public IComponent CreateComponent(Type componentClass) => CreateComponent(componentClass, null);

		public IComponent CreateComponent(Type componentClass, string name)
		{
			// componentClass needs a public parameterless constructor and must implement
			// IComponent.
			IComponent component = (IComponent)Activator.CreateInstance(componentClass);
			// Adding fires before the component is sited and Added after, so Added handlers can
			// read the site.
			ComponentAdding?.Invoke(this, new ComponentEventArgs(component));
			container.Add(component, name);
			ComponentAdded?.Invoke(this, new ComponentEventArgs(component));
			Write("added: " + component.Site.Name);
			return component;
		}

		public void DestroyComponent(IComponent component)
		{
			// The name is read before Remove because Container.Remove clears the component's site.
			string name = component.Site == null ? component.GetType().Name : component.Site.Name;
			ComponentRemoving?.Invoke(this, new ComponentEventArgs(component));
			container.Remove(component);
			ComponentRemoved?.Invoke(this, new ComponentEventArgs(component));
			component.Dispose();
			Write("removed: " + name);
		}

		public DesignerTransaction CreateTransaction() => CreateTransaction(null);

		public DesignerTransaction CreateTransaction(string description)
		{
			TransactionOpening?.Invoke(this, EventArgs.Empty);
			// The description is pushed between Opening and Opened, so Opened handlers already see
			// it as TransactionDescription.
			transactions.Push(description);
			TransactionOpened?.Invoke(this, EventArgs.Empty);
			return new Transaction(this, description);
		}

		private void CloseTransaction(bool commit)
		{
			// The lastTransaction flag is computed before the pop (count 1) for Closing and after
			// it (count 0) for Closed. With one open transaction, both events report true; closing
			// an inner nested one, both report false.
			TransactionClosing?.Invoke(this, new DesignerTransactionCloseEventArgs(commit, transactions.Count == 1));
			// The innermost description is popped whichever Transaction object closes, so nested
			// transactions must close innermost first for the log to name the right one.
			string description = transactions.Pop();
			Write((commit ? "committed: " : "cancelled: ") + description);
			TransactionClosed?.Invoke(this, new DesignerTransactionCloseEventArgs(commit, transactions.Count == 0));
		}

		/// <summary>Always null: designers are not created here.</summary>
		public IDesigner GetDesigner(IComponent component) => null;

		/// <summary>
		/// Unless the name is assembly-qualified, Type.GetType searches only the calling assembly
		/// and mscorlib.
		/// </summary>
		public Type GetType(string typeName) => Type.GetType(typeName);

		private class Transaction : DesignerTransaction
		{
			private readonly Host host;

			public Transaction(Host host, string description) : base(description)
			{
				this.host = host;
			}

			/// <summary>
			/// DesignerTransaction calls OnCommit or OnCancel at most once. Disposing an open
			/// transaction cancels it, which logs "cancelled".
			/// </summary>
			protected override void OnCommit() => host.CloseTransaction(true);

			protected override void OnCancel() => host.CloseTransaction(false);
		}
		#endregion

		#region IComponentChangeService
		public event ComponentEventHandler ComponentAdded;
		public event ComponentEventHandler ComponentAdding;
		public event ComponentChangedEventHandler ComponentChanged;
		public event ComponentChangingEventHandler ComponentChanging;
		public event ComponentEventHandler ComponentRemoved;
		public event ComponentEventHandler ComponentRemoving;
		public event ComponentRenameEventHandler ComponentRename;

		public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
		{
			IComponent c = component as IComponent;
			// The component is named by its site name if it is sited, "(none)" if it is null, and
			// otherwise by its type. Example: "changed: StyledControl1.ControlStyle".
			Write("changed: " + (c != null && c.Site != null ? c.Site.Name : component == null ? "(none)" : component.GetType().Name) + (member == null ? string.Empty : "." + member.Name));
			ComponentChanged?.Invoke(this, new ComponentChangedEventArgs(component, member, oldValue, newValue));
		}

		public void OnComponentChanging(object component, MemberDescriptor member)
		{
			// Changing notifications are passed on but not logged.
			ComponentChanging?.Invoke(this, new ComponentChangingEventArgs(component, member));
		}
		#endregion

		#region IUIService
		public IDictionary Styles => styles;

		public bool CanShowComponentEditor(object component) => false;

		public IWin32Window GetDialogOwnerWindow() => null;

		public void SetUIDirty()
		{
			Write("dirty");
		}

		public bool ShowComponentEditor(object component, IWin32Window parent) => false;

		public DialogResult ShowDialog(Form form)
		{
			// Modal. The logged line pairs the form's type with the result, for example
			// "DesignerBaseForm: OK".
			DialogResult result = form.ShowDialog();
			Write(form.GetType().Name + ": " + result);
			return result;
		}

		public void ShowError(string message) => ShowMessage(message, "Error", MessageBoxButtons.OK);
		public void ShowError(Exception ex) => ShowError(ex.Message);
		public void ShowError(Exception ex, string message) => ShowError(message + ": " + ex.Message);
		public void ShowMessage(string message) => ShowMessage(message, null, MessageBoxButtons.OK);
		public void ShowMessage(string message, string caption) => ShowMessage(message, caption, MessageBoxButtons.OK);

		public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons)
		{
			Write("message: " + (caption == null ? string.Empty : caption + ": ") + message);
			// The message is logged before the box is shown. A null caption is shown as an empty
			// title.
			return MessageBox.Show(message, caption ?? string.Empty, buttons);
		}

		public bool ShowToolWindow(Guid toolWindow) => false;
		#endregion

		#region IWindowsFormsEditorService
		/// <summary>Shows the control in a borderless window under the mouse until CloseDropDown or a click elsewhere.</summary>
		public void DropDownControl(Control control)
		{
			// The window opens at the mouse pointer, sized to the control as it is before it is
			// docked to fill.
			dropDown = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = Cursor.Position, ClientSize = control.Size };
			control.Dock = DockStyle.Fill;
			dropDown.Controls.Add(control);
			// Clicking elsewhere deactivates the window and closes it, as a drop-down would.
			dropDown.Deactivate += (s, e) => CloseDropDown();
			dropDown.ShowDialog();
			// The control is taken out before Dispose, because disposing a form disposes its child
			// controls.
			dropDown.Controls.Remove(control);
			dropDown.Dispose();
			dropDown = null;
		}

		public void CloseDropDown()
		{
			// The call does nothing when no drop-down is open or the drop-down is already hidden.
			if (dropDown != null && dropDown.Visible)
				dropDown.Close();
		}
		#endregion

		/// <summary>Sites components so that they reach the host's services.</summary>
		private class HostContainer : System.ComponentModel.Container
		{
			private readonly Host host;

			public HostContainer(Host host)
			{
				this.host = host;
			}

			/// <summary>
			/// The host's own services come first; the base Container answers only what they don't.
			/// </summary>
			protected override object GetService(Type service) => host.GetService(service) ?? base.GetService(service);
		}

		/// <summary>The property being edited, as the property grid describes it to a UITypeEditor.</summary>
		private class Context : ITypeDescriptorContext
		{
			private readonly Host host;

			public Context(Host host, object instance, PropertyDescriptor property)
			{
				this.host = host;
				Instance = instance;
				PropertyDescriptor = property;
			}

			public IContainer Container => host.Container;
			public object Instance { get; }
			public PropertyDescriptor PropertyDescriptor { get; }
			public object GetService(Type serviceType) => host.GetService(serviceType);

			public bool OnComponentChanging()
			{
				host.OnComponentChanging(Instance, PropertyDescriptor);
				// Always true, so no edit can be vetoed.
				return true;
			}

			/// <summary>
			/// The old and new values are passed as null, so listeners learn only which property
			/// changed.
			/// </summary>
			public void OnComponentChanged() => host.OnComponentChanged(Instance, PropertyDescriptor, null, null);
		}
	}
}
