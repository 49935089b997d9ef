using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// The property grid of the designer dialogs. <see cref="Initialize"/> names the component being
	/// designed: the grid takes its site, so property editors reach the designer's services, and a
	/// changed value is reported to the designer as a change of that component.
	/// </summary>
	public class UltraPropPagePropertyGrid : PropertyGrid
	{
		private object component;

		/// <summary>Names the component being designed.</summary>
		public void Initialize(object component)
		{
			this.component = component;
			IComponent c = component as IComponent;
			if (c != null && c.Site != null)
				this.Site = c.Site;
		}

		/// <summary>Reports the change to the designer of the component being designed.</summary>
		protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
		{
			IComponent c = this.component as IComponent;
			IComponentChangeService changes = c == null || c.Site == null ? null : c.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changes != null)
				changes.OnComponentChanged(c, null, null, null);
			base.OnPropertyValueChanged(e);
		}
	}

	/// <summary>
	/// A page listing a control and every object among its properties in a tree; the object
	/// selected in the tree is edited in an <see cref="UltraPropPagePropertyGrid"/> beside it.
	/// </summary>
	public class UltraObjectPropertiesPage : UserControl
	{
		private readonly TreeView tree = new TreeView();
		private readonly UltraPropPagePropertyGrid grid = new UltraPropPagePropertyGrid();
		private readonly Splitter splitter = new Splitter();

		/// <summary>Raised when a property value is changed on the page.</summary>
		public event EventHandler StateDirtied;

		/// <summary>Builds the page for the control.</summary>
		public UltraObjectPropertiesPage(System.Web.UI.Control control)
		{
			this.tree.Dock = DockStyle.Left;
			this.tree.Width = 200;
			this.tree.HideSelection = false;
			this.splitter.Dock = DockStyle.Left;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Initialize(control);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.tree);

			if (control != null)
			{
				TreeNode root = new TreeNode(control.ID == null || control.ID.Length == 0 ? control.GetType().Name : control.ID);
				root.Tag = control;
				AddObjectNodes(root, control, 0);
				this.tree.Nodes.Add(root);
				root.Expand();
				this.tree.SelectedNode = root;
				this.grid.SelectedObject = control;
			}
			this.tree.AfterSelect += delegate(object sender, TreeViewEventArgs e) { this.grid.SelectedObject = e.Node.Tag; };
			this.grid.PropertyValueChanged += delegate { OnStateDirtied(EventArgs.Empty); };
		}

		// Adds a node for each object-valued property whose content the designer serializes.
		private static void AddObjectNodes(TreeNode parent, object value, int depth)
		{
			if (depth > 4)
				return;
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value))
			{
				if (!property.IsBrowsable || property.SerializationVisibility != DesignerSerializationVisibility.Content)
					continue;
				object child;
				try { child = property.GetValue(value); }
				catch (Exception) { continue; }
				if (child == null || child is string || child.GetType().IsValueType)
					continue;
				TreeNode node = new TreeNode(property.Name);
				node.Tag = child;
				parent.Nodes.Add(node);
				if (child is IList)
				{
					int i = 0;
					foreach (object item in (IList)child)
					{
						TreeNode itemNode = new TreeNode(property.Name + "[" + i++ + "]");
						itemNode.Tag = item;
						node.Nodes.Add(itemNode);
						AddObjectNodes(itemNode, item, depth + 1);
					}
				}
				else
					AddObjectNodes(node, child, depth + 1);
			}
		}

		/// <summary>Shows or hides the help pane of the grid.</summary>
		public bool PropertyGridHelpVisible
		{
			get { return this.grid.HelpVisible; }
			set { this.grid.HelpVisible = value; }
		}

		/// <summary>Raises <see cref="StateDirtied"/>.</summary>
		protected virtual void OnStateDirtied(EventArgs e)
		{
			if (this.StateDirtied != null)
				this.StateDirtied(this, e);
		}
	}

	/// <summary>
	/// Replaces resource strings of a product: a string customised under a name is returned in
	/// place of the resource string of that name.
	/// </summary>
	public class ResourceCustomizer
	{
		private readonly Hashtable strings = new Hashtable();

		/// <summary>Creates a customizer with no customised string.</summary>
		public ResourceCustomizer()
		{
		}

		/// <summary>Returns the string customised under the name, or null.</summary>
		public string GetCustomizedString(string name)
		{
			lock (this.strings)
				return name == null ? null : this.strings[name] as string;
		}

		/// <summary>Customises the string of the name; null restores the resource string.</summary>
		public void SetCustomizedString(string name, string value)
		{
			lock (this.strings)
			{
				if (value == null)
					this.strings.Remove(name);
				else
					this.strings[name] = value;
			}
		}
	}
}
