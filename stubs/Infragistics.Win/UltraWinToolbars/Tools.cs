// Stand-in for the suite's toolbar tools (namespace Infragistics.Win.UltraWinToolbars). A manager
// holds one root tool per key; toolbars and popup menus hold instances of those keys, which share the
// root's SharedProps (and a popup's tools) and keep InstanceProps of their own. Each shown instance
// is one ToolStrip item; a click raises ToolClick on the instance, on the root of its key and on the
// manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool)
		{
			Tool = tool;
		}

		public ToolBase Tool { get; private set; }
	}

	public class AppearancesSmall
	{
		private Appearance appearance = new Appearance();

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); }
		}
	}

	/// <summary>The properties of a tool that are shown; each change refreshes the tools of the key.</summary>
	public class ToolPropsBase
	{
		private readonly ToolBase owner;
		private readonly AppearancesSmall appearancesSmall = new AppearancesSmall();
		private string caption;
		private string toolTipText;
		private bool enabled = true;

		internal ToolPropsBase(ToolBase owner)
		{
			this.owner = owner;
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; owner.RefreshKey(); }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; owner.RefreshKey(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; owner.RefreshKey(); }
		}

		public object Tag { get; set; }
		public string Category { get; set; }
		public string CustomizerCaption { get; set; }
		public string CustomizerDescription { get; set; }

		public AppearancesSmall AppearancesSmall
		{
			get { return appearancesSmall; }
		}
	}

	/// <summary>Shared by every instance of a key.</summary>
	public class SharedProps : ToolPropsBase
	{
		internal SharedProps(ToolBase owner) : base(owner)
		{
		}
	}

	/// <summary>The props of one instance; a caption set here wins over the shared one.</summary>
	public class InstanceProps : ToolPropsBase
	{
		private bool visible = true;

		internal InstanceProps(ToolBase owner) : base(owner)
		{
		}

		public bool IsFirstInGroup { get; set; }

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}
	}

	public abstract class ToolBase
	{
		private readonly SharedProps sharedProps;
		private readonly InstanceProps instanceProps;
		private ToolStripItem item;
		private ToolBase placed;
		private bool placedItself;

		protected ToolBase(string key)
		{
			Key = key;
			sharedProps = new SharedProps(this);
			instanceProps = new InstanceProps(this);
		}

		public event ToolClickEventHandler ToolClick;

		public string Key { get; private set; }
		public object Tag { get; set; }

		/// <summary>The manager's root tool of this key, or this tool when it is the root or has none.</summary>
		internal ToolBase Root
		{
			get
			{
				ToolBase root = ToolbarsManager == null ? null : ToolbarsManager.Tools.Find(Key);
				return root ?? this;
			}
		}

		public SharedProps SharedProps
		{
			get { return Root == this ? sharedProps : Root.SharedProps; }
		}

		public InstanceProps InstanceProps
		{
			get { return instanceProps; }
		}

		public UltraToolbarsManager ToolbarsManager { get; set; }

		/// <summary>The item showing this tool in a toolbar (inMenu false) or a menu; created once.</summary>
		internal ToolStripItem GetItem(bool inMenu)
		{
			if (item == null)
			{
				item = CreateItem(inMenu);
				item.Click += (s, e) => PerformClick();
				Refresh();
			}
			return item;
		}

		/// <summary>The item for an instance of this key: the root's item while the root shows nowhere, so state set on the root shows.</summary>
		internal ToolStripItem PlaceInstance(bool inMenu)
		{
			ToolBase root = Root;
			if (root != this && (root.placed == null || root.placed == this) && !root.placedItself && root.GetType() == GetType())
			{
				root.placed = this;
				return root.GetItem(inMenu);
			}
			if (root == this)
				placedItself = true;
			return GetItem(inMenu);
		}

		protected abstract ToolStripItem CreateItem(bool inMenu);

		/// <summary>A new instance of this tool's type and key.</summary>
		internal ToolBase CreateInstance()
		{
			ToolBase instance = (ToolBase)Activator.CreateInstance(GetType(), Key);
			instance.ToolbarsManager = ToolbarsManager;
			return instance;
		}

		internal void RefreshKey()
		{
			if (ToolbarsManager != null)
				ToolbarsManager.RefreshKey(Key);
			else
				Refresh();
		}

		internal virtual void Refresh()
		{
			if (item == null)
				return;
			ToolBase shownAs = placed ?? this;
			ToolPropsBase shared = shownAs.SharedProps;
			item.Text = shownAs.InstanceProps.Caption ?? shared.Caption ?? Key;
			item.ToolTipText = shared.ToolTipText;
			item.Enabled = shared.Enabled && shownAs.InstanceProps.Enabled;
			Image image = shared.AppearancesSmall.Appearance.GetImage(null);
			if (!(item is ToolStripComboBox))
			{
				if (image != null)
				{
					item.Image = image;
					item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				}
				if (shared.AppearancesSmall.Appearance.FontData.Bold == DefaultableBoolean.True)
					item.Font = new Font(item.Font, FontStyle.Bold);
			}
		}

		/// <summary>Raises ToolClick on the instance clicked, on the root tool of its key, then on the manager.</summary>
		internal void PerformClick()
		{
			ToolBase instance = placed ?? this;
			ToolClickEventArgs e = new ToolClickEventArgs(instance);
			instance.OnToolClick(e);
			ToolBase root = instance.Root;
			if (root != instance)
				root.OnToolClick(e);
			if (instance.ToolbarsManager != null)
				instance.ToolbarsManager.OnToolClick(e);
		}

		private void OnToolClick(ToolClickEventArgs e)
		{
			if (ToolClick != null)
				ToolClick(this, e);
		}

	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}

		protected override ToolStripItem CreateItem(bool inMenu)
		{
			return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
		}
	}

	public class StateButtonTool : ToolBase
	{
		public StateButtonTool(string key) : base(key)
		{
		}

		protected override ToolStripItem CreateItem(bool inMenu)
		{
			if (inMenu)
				return new ToolStripMenuItem { CheckOnClick = true };
			return new ToolStripButton { CheckOnClick = true };
		}
	}

	public enum DropDownArrowStyle
	{
		Default,
		Standard,
		Segmented,
		DoNotShowDropDownArrow
	}

	public enum PopupStyle
	{
		Default,
		Menu,
		Popup,
		System,
		Toolbar
	}

	public class PopupMenuSettings
	{
		public PopupStyle PopupStyle { get; set; }

		/// <summary>Text the suite draws down the side of the menu; a WinForms menu has no side strip.</summary>
		public string SideStripText { get; set; }
	}

	/// <summary>A button that drops down a menu of its Tools; the manager's BeforeToolDropdown may cancel the drop-down.</summary>
	public class PopupMenuTool : ToolBase
	{
		private readonly ToolsCollection tools;
		private readonly PopupMenuSettings settings = new PopupMenuSettings();

		public PopupMenuTool(string key) : base(key)
		{
			tools = new ToolsCollection(this);
		}

		public DropDownArrowStyle DropDownArrowStyle { get; set; }

		public PopupMenuSettings Settings
		{
			get { return settings; }
		}

		/// <summary>The tools of the menu, shared by every instance of this key.</summary>
		public ToolsCollection Tools
		{
			get { return Root == this ? tools : ((PopupMenuTool)Root).Tools; }
		}

		protected override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			if (item is ToolStripDropDownButton)
				((ToolStripDropDownButton)item).ShowDropDownArrow = DropDownArrowStyle != DropDownArrowStyle.DoNotShowDropDownArrow;
			item.DropDownItems.Add(new ToolStripMenuItem());
			item.DropDownOpening += (s, e) => FillMenu(item);
			return item;
		}

		/// <summary>Fills the menu from the tools afresh, unless BeforeToolDropdown cancels; a cancelled menu closes empty.</summary>
		private void FillMenu(ToolStripDropDownItem item)
		{
			item.DropDownItems.Clear();
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(this);
			if (ToolbarsManager != null)
				ToolbarsManager.OnBeforeToolDropdown(e);
			if (e.Cancel)
				return;
			foreach (ToolBase tool in Tools)
			{
				if (!tool.InstanceProps.Visible)
					continue;
				if (tool.InstanceProps.IsFirstInGroup && item.DropDownItems.Count > 0)
					item.DropDownItems.Add(new ToolStripSeparator());
				item.DropDownItems.Add(tool.PlaceInstance(true));
			}
		}
	}

	/// <summary>A drop-down list of the items of its ValueList.</summary>
	public class ComboBoxTool : ToolBase
	{
		private ValueList valueList = new ValueList();

		public ComboBoxTool(string key) : base(key)
		{
		}

		private ToolStripComboBox Combo
		{
			get { return (ToolStripComboBox)GetItem(false); }
		}

		public ValueList ValueList
		{
			get { return valueList; }
			set
			{
				valueList = value ?? new ValueList();
				Combo.Items.Clear();
				foreach (ValueListItem listItem in valueList.ValueListItems)
					Combo.Items.Add(listItem);
			}
		}

		public int SelectedIndex
		{
			get { return Combo.SelectedIndex; }
			set { Combo.SelectedIndex = value; }
		}

		/// <summary>The selected ValueListItem, or null.</summary>
		public object SelectedItem
		{
			get { return Combo.SelectedItem; }
		}

		protected override ToolStripItem CreateItem(bool inMenu)
		{
			ToolStripComboBox combo = new ToolStripComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Width = 160;
			return combo;
		}
	}

	/// <summary>The root tools of a manager, or the instances on a toolbar or in a popup menu.</summary>
	public class ToolsCollection : IEnumerable
	{
		private readonly List<ToolBase> tools = new List<ToolBase>();
		private readonly UltraToolbarsManager manager;
		private readonly PopupMenuTool menu;

		/// <summary>The manager's root tools.</summary>
		internal ToolsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		/// <summary>A popup menu's tools.</summary>
		internal ToolsCollection(PopupMenuTool menu)
		{
			this.menu = menu;
		}

		/// <summary>A toolbar's tools; the toolbar's manager is set once the toolbar joins one.</summary>
		internal ToolsCollection()
		{
		}

		internal UltraToolbar Toolbar { get; set; }

		private UltraToolbarsManager Manager
		{
			get
			{
				if (manager != null)
					return manager;
				if (menu != null)
					return menu.ToolbarsManager;
				return Toolbar == null ? null : Toolbar.Manager;
			}
		}

		public int Count
		{
			get { return tools.Count; }
		}

		public ToolBase this[int index]
		{
			get { return tools[index]; }
		}

		/// <summary>The tool with this key; KeyNotFoundException when there is none.</summary>
		public ToolBase this[string key]
		{
			get
			{
				ToolBase tool = Find(key);
				if (tool == null)
					throw new KeyNotFoundException("No tool with key '" + key + "'.");
				return tool;
			}
		}

		internal ToolBase Find(string key)
		{
			return tools.Find(t => t.Key == key);
		}

		internal bool Exists(string key)
		{
			return Find(key) != null;
		}

		public void Add(ToolBase tool)
		{
			Insert(tools.Count, tool);
		}

		public void AddRange(ToolBase[] range)
		{
			foreach (ToolBase tool in range)
				Add(tool);
		}

		/// <summary>Adds a new instance of the manager's root tool of this key and returns it.</summary>
		public ToolBase AddTool(string key)
		{
			return InsertTool(tools.Count, key);
		}

		/// <summary>Inserts a new instance of the manager's root tool of this key and returns it.</summary>
		public ToolBase InsertTool(int index, string key)
		{
			UltraToolbarsManager owner = Manager;
			if (owner == null || !owner.Tools.Exists(key))
				throw new ArgumentException("The toolbars manager has no tool with key '" + key + "'.", "key");
			ToolBase instance = owner.Tools[key].CreateInstance();
			Insert(index, instance);
			return instance;
		}

		private void Insert(int index, ToolBase tool)
		{
			if (manager != null && Exists(tool.Key))
				throw new ArgumentException("A tool with key '" + tool.Key + "' already exists.", "tool");
			if (Manager != null)
				tool.ToolbarsManager = Manager;
			tools.Insert(index, tool);
			Changed();
		}

		public void RemoveAt(int index)
		{
			tools.RemoveAt(index);
			Changed();
		}

		public void Clear()
		{
			tools.Clear();
			Changed();
		}

		internal void SetManager(UltraToolbarsManager owner)
		{
			foreach (ToolBase tool in tools)
				tool.ToolbarsManager = owner;
		}

		private void Changed()
		{
			if (Toolbar != null && Toolbar.Manager != null)
				Toolbar.Manager.Rebuild(Toolbar);
		}

		public IEnumerator GetEnumerator()
		{
			return tools.GetEnumerator();
		}
	}
}
