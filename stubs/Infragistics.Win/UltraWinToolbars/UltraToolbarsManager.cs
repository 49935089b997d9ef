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

	public class UltraToolbar
	{
		private readonly ToolsCollection tools = new ToolsCollection(null);

		public UltraToolbar(string key)
		{
			Key = key;
			Text = key;
			DockedPosition = DockedPosition.Top;
		}

		public string Key { get; private set; }
		public string Text { get; set; }
		public DockedPosition DockedPosition { get; set; }

		/// <summary>The tools shown, by key: each stands for the manager's root tool of that key.</summary>
		public ToolsCollection Tools
		{
			get { return tools; }
		}
	}

	public class UltraToolbarsCollection : IEnumerable
	{
		private readonly List<UltraToolbar> toolbars = new List<UltraToolbar>();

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
			toolbars.AddRange(range);
		}

		public IEnumerator GetEnumerator()
		{
			return toolbars.GetEnumerator();
		}
	}

	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private readonly ToolsCollection tools;
		private readonly UltraToolbarsCollection toolbars = new UltraToolbarsCollection();
		private readonly List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
		private readonly List<ToolStrip> strips = new List<ToolStrip>();
		private bool initializing;
		private bool enabled = true;

		public UltraToolbarsManager()
		{
			tools = new ToolsCollection(this);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			container.Add(this);
		}

		public event ToolClickEventHandler ToolClick;

		/// <summary>The root tools, one per key.</summary>
		public ToolsCollection Tools
		{
			get { return tools; }
		}

		public UltraToolbarsCollection Toolbars
		{
			get { return toolbars; }
		}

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
				foreach (ToolBase instance in toolbar.Tools)
					strip.Items.Add((tools.Exists(instance.Key) ? tools[instance.Key] : instance).GetItem());
				area.AddStrip(strip);
				strips.Add(strip);
			}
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
