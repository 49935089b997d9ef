// Stand-in for the suite's toolbars manager (namespace Infragistics.Win.UltraWinToolbars): a
// component that puts one ToolStrip per toolbar into the dock area of the toolbar's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition
	{
		Left,
		Right,
		Top,
		Bottom
	}

	public enum ToolbarStyle
	{
		Default,
		Office2000,
		OfficeXP,
		Office2003
	}

	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);
	public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);

	public class BeforeToolDropdownEventArgs : CancelEventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool)
		{
			Tool = tool;
		}

		public ToolBase Tool { get; private set; }
	}

	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
	{
	}

	public class BeforeDisplayCustomizeDialogEventArgs : CancelEventArgs
	{
	}

	/// <summary>What users may do with a toolbar: a WinForms strip here is neither customized, moved nor floated.</summary>
	public class ToolbarSettings
	{
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }
		public DefaultableBoolean FillEntireRow { get; set; }
	}

	public class UltraToolbar
	{
		private readonly ToolsCollection tools = new ToolsCollection();
		private readonly ToolbarSettings settings = new ToolbarSettings();

		public UltraToolbar(string key)
		{
			Key = key;
			Text = key;
			DockedPosition = DockedPosition.Top;
			tools.Toolbar = this;
		}

		public string Key { get; private set; }
		public string Text { get; set; }
		public DockedPosition DockedPosition { get; set; }
		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }

		public ToolbarSettings Settings
		{
			get { return settings; }
		}

		internal UltraToolbarsManager Manager { get; set; }

		/// <summary>The instances shown, each standing for the manager's root tool of its key.</summary>
		public ToolsCollection Tools
		{
			get { return tools; }
		}
	}

	public class UltraToolbarsCollection : IEnumerable
	{
		private readonly List<UltraToolbar> toolbars = new List<UltraToolbar>();
		private readonly UltraToolbarsManager manager;

		internal UltraToolbarsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		public int Count
		{
			get { return toolbars.Count; }
		}

		public UltraToolbar this[int index]
		{
			get { return toolbars[index]; }
		}

		public void AddRange(UltraToolbar[] range)
		{
			foreach (UltraToolbar toolbar in range)
			{
				toolbar.Manager = manager;
				toolbar.Tools.SetManager(manager);
				toolbars.Add(toolbar);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return toolbars.GetEnumerator();
		}
	}

	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private readonly ToolsCollection tools;
		private readonly UltraToolbarsCollection toolbars;
		private readonly ToolbarSettings toolbarSettings = new ToolbarSettings();
		private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
		private readonly List<ToolStrip> strips = new List<ToolStrip>();
		private bool initializing;
		private bool enabled = true;

		public UltraToolbarsManager()
		{
			tools = new ToolsCollection(this);
			toolbars = new UltraToolbarsCollection(this);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			container.Add(this);
		}

		public event ToolClickEventHandler ToolClick;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		/// <summary>Raised before the list of toolbars would open; a WinForms strip has no such list.</summary>
		public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;
		/// <summary>Raised before the customize dialog would open; this manager has no such dialog.</summary>
		public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog;

		/// <summary>The root tools, one per key.</summary>
		public ToolsCollection Tools
		{
			get { return tools; }
		}

		public UltraToolbarsCollection Toolbars
		{
			get { return toolbars; }
		}

		public ToolbarSettings ToolbarSettings
		{
			get { return toolbarSettings; }
		}

		public Control DockWithinContainer { get; set; }
		public bool LockToolbars { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }
		public ToolbarStyle Style { get; set; }

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				foreach (ToolStrip strip in strips)
					strip.Enabled = value;
			}
		}

		internal void OnToolClick(ToolClickEventArgs e)
		{
			if (ToolClick != null)
				ToolClick(this, e);
		}

		internal void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e)
		{
			if (BeforeToolDropdown != null)
				BeforeToolDropdown(this, e);
		}

		/// <summary>Refreshes every root tool and instance of the key.</summary>
		internal void RefreshKey(string key)
		{
			List<ToolBase> all = new List<ToolBase>();
			Collect(tools, all);
			foreach (UltraToolbar toolbar in toolbars)
				Collect(toolbar.Tools, all);
			foreach (ToolBase tool in all)
				if (tool.Key == key)
					tool.Refresh();
		}

		private static void Collect(ToolsCollection collection, List<ToolBase> all)
		{
			foreach (ToolBase tool in collection)
			{
				if (all.Contains(tool))
					continue;
				all.Add(tool);
				PopupMenuTool menu = tool as PopupMenuTool;
				if (menu != null && menu.Root == menu)
					Collect(menu.Tools, all);
			}
		}

		internal void AddDockArea(UltraToolbarsDockArea area)
		{
			dockAreas.Add(area);
			if (!initializing)
				Build();
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			Build();
		}

		/// <summary>Puts each toolbar not yet shown into the dock area of its side, once that area exists.</summary>
		private void Build()
		{
			foreach (UltraToolbar toolbar in toolbars)
			{
				if (strips.Exists(s => s.Tag == toolbar))
					continue;
				UltraToolbarsDockArea area = dockAreas.Find(a => a.DockedPosition == toolbar.DockedPosition);
				if (area == null)
					continue;
				ToolStrip strip = new ToolStrip();
				strip.Tag = toolbar;
				strip.Text = toolbar.Text;
				strip.GripStyle = ToolStripGripStyle.Hidden;
				strip.Enabled = enabled;
				Fill(strip, toolbar);
				area.AddStrip(strip);
				strips.Add(strip);
			}
		}

		private static void Fill(ToolStrip strip, UltraToolbar toolbar)
		{
			strip.Items.Clear();
			foreach (ToolBase instance in toolbar.Tools)
			{
				if (!instance.InstanceProps.Visible)
					continue;
				if (instance.InstanceProps.IsFirstInGroup && strip.Items.Count > 0)
					strip.Items.Add(new ToolStripSeparator());
				strip.Items.Add(instance.PlaceInstance(false));
			}
		}

		/// <summary>Shows a toolbar's tools again after they changed.</summary>
		internal void Rebuild(UltraToolbar toolbar)
		{
			ToolStrip strip = strips.Find(s => s.Tag == toolbar);
			if (strip != null)
				Fill(strip, toolbar);
		}
	}

	/// <summary>The strip of the form's edge where the toolbars of one side are docked.</summary>
	public class UltraToolbarsDockArea : Panel
	{
		private DockedPosition dockedPosition;
		private UltraToolbarsManager toolbarsManager;

		public DockedPosition DockedPosition
		{
			get { return dockedPosition; }
			set
			{
				dockedPosition = value;
				Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
				if (Controls.Count == 0)
					Size = new System.Drawing.Size(0, 0);
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return toolbarsManager; }
			set
			{
				toolbarsManager = value;
				if (value != null)
					value.AddDockArea(this);
			}
		}

		internal void AddStrip(ToolStrip strip)
		{
			bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
			if (vertical)
				strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
			Controls.Add(strip);
			int extent = 0;
			foreach (Control c in Controls)
				extent += vertical ? c.PreferredSize.Width : c.PreferredSize.Height;
			if (vertical)
				Width = extent;
			else
				Height = extent;
		}
	}
}
