// Stand-in for the suite's toolbar tools (namespace Infragistics.Win.UltraWinToolbars): each root
// tool of a manager becomes one ToolStrip item wherever a toolbar lists a tool of its key.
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

	public class SharedProps
	{
		private readonly ToolBase owner;
		private readonly AppearancesSmall appearancesSmall = new AppearancesSmall();
		private string caption;
		private string toolTipText;
		private bool enabled = true;

		internal SharedProps(ToolBase owner)
		{
			this.owner = owner;
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; owner.Refresh(); }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; owner.Refresh(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; owner.Refresh(); }
		}

		public AppearancesSmall AppearancesSmall
		{
			get { return appearancesSmall; }
		}
	}

	public abstract class ToolBase
	{
		private readonly SharedProps sharedProps;
		private ToolStripItem item;

		protected ToolBase(string key)
		{
			Key = key;
			sharedProps = new SharedProps(this);
		}

		public string Key { get; private set; }

		public SharedProps SharedProps
		{
			get { return sharedProps; }
		}

		internal UltraToolbarsManager Manager { get; set; }

		internal ToolStripItem GetItem()
		{
			if (item == null)
			{
				item = CreateItem();
				Refresh();
			}
			return item;
		}

		protected abstract ToolStripItem CreateItem();

		internal void Refresh()
		{
			if (item == null)
				return;
			item.Text = SharedProps.Caption ?? Key;
			item.ToolTipText = SharedProps.ToolTipText;
			item.Enabled = SharedProps.Enabled;
			Image image = SharedProps.AppearancesSmall.Appearance.Image as Image;
			if (image != null && !(item is ToolStripComboBox))
			{
				item.Image = image;
				item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			}
		}

		protected void OnClick(object sender, EventArgs e)
		{
			if (Manager != null)
				Manager.OnToolClick(new ToolClickEventArgs(this));
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}

		protected override ToolStripItem CreateItem()
		{
			ToolStripButton button = new ToolStripButton();
			button.Click += OnClick;
			return button;
		}
	}

	public class StateButtonTool : ToolBase
	{
		public StateButtonTool(string key) : base(key)
		{
		}

		protected override ToolStripItem CreateItem()
		{
			ToolStripButton button = new ToolStripButton();
			button.CheckOnClick = true;
			button.Click += OnClick;
			return button;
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
			get { return (ToolStripComboBox)GetItem(); }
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

		protected override ToolStripItem CreateItem()
		{
			ToolStripComboBox combo = new ToolStripComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Width = 160;
			return combo;
		}
	}

	public class ToolsCollection : IEnumerable
	{
		private readonly List<ToolBase> tools = new List<ToolBase>();
		private readonly UltraToolbarsManager manager;

		internal ToolsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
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
				ToolBase tool = tools.Find(t => t.Key == key);
				if (tool == null)
					throw new KeyNotFoundException("No tool with key '" + key + "'.");
				return tool;
			}
		}

		internal bool Exists(string key)
		{
			return tools.Exists(t => t.Key == key);
		}

		public void Add(ToolBase tool)
		{
			if (manager != null)
				tool.Manager = manager;
			tools.Add(tool);
		}

		public void AddRange(ToolBase[] range)
		{
			foreach (ToolBase tool in range)
				Add(tool);
		}

		public IEnumerator GetEnumerator()
		{
			return tools.GetEnumerator();
		}
	}
}
