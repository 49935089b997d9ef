// Stand-in for the suite's tab control (namespace Infragistics.Win.UltraWinTabControl): a WinForms
// TabControl whose tabs are keyed; a tab page added to the controls shows once a tab claims it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
		{
			PreviousSelectedTab = previousSelectedTab;
			Tab = tab;
		}

		public UltraTab PreviousSelectedTab { get; private set; }
		public UltraTab Tab { get; private set; }
	}

	/// <summary>The page of one tab.</summary>
	public class UltraTabPageControl : TabPage
	{
	}

	/// <summary>The page holding controls shared by every tab; never shown as a tab of its own.</summary>
	public class UltraTabSharedControlsPage : Panel
	{
	}

	public class UltraTab
	{
		private string text;
		private string toolTipText;
		private UltraTabPageControl tabPage;

		public UltraTab()
		{
		}

		internal UltraTabControl Owner { get; set; }

		public string Key { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value; if (tabPage != null) tabPage.Text = value; }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; if (tabPage != null) tabPage.ToolTipText = value; }
		}

		/// <summary>The page shown under the tab; a tab given none gets an empty page.</summary>
		public UltraTabPageControl TabPage
		{
			get { return tabPage; }
			set
			{
				UltraTabPageControl old = tabPage;
				tabPage = value;
				if (tabPage != null)
				{
					tabPage.Text = text;
					tabPage.ToolTipText = toolTipText;
				}
				if (Owner != null)
					Owner.ReplacePage(old, this);
			}
		}

		public bool Selected
		{
			get { return Owner != null && tabPage != null && Owner.SelectedTab == tabPage; }
			set
			{
				if (value && Owner != null && tabPage != null)
					Owner.SelectedTab = tabPage;
			}
		}
	}

	public class UltraTabsCollection : IEnumerable
	{
		private readonly List<UltraTab> tabs = new List<UltraTab>();
		private readonly UltraTabControl owner;

		internal UltraTabsCollection(UltraTabControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return tabs.Count; }
		}

		public UltraTab this[int index]
		{
			get { return tabs[index]; }
		}

		/// <summary>The tab with the key; KeyNotFoundException when there is none.</summary>
		public UltraTab this[string key]
		{
			get
			{
				UltraTab tab = tabs.Find(t => t.Key == key);
				if (tab == null)
					throw new KeyNotFoundException("No tab with key '" + key + "'.");
				return tab;
			}
		}

		public UltraTab Add(string key, string text)
		{
			UltraTab tab = new UltraTab();
			tab.Key = key;
			tab.Text = text;
			Add(tab);
			return tab;
		}

		public void Add(UltraTab tab)
		{
			tabs.Add(tab);
			if (tab.TabPage == null)
				tab.TabPage = new UltraTabPageControl();
			tab.Owner = owner;
			owner.ReplacePage(null, tab);
		}

		public void AddRange(UltraTab[] range)
		{
			foreach (UltraTab tab in range)
				Add(tab);
		}

		internal UltraTab Find(TabPage page)
		{
			return tabs.Find(t => t.TabPage == page);
		}

		public IEnumerator GetEnumerator()
		{
			return tabs.GetEnumerator();
		}
	}

	public class UltraTabControl : TabControl, ISupportInitialize
	{
		private readonly UltraTabsCollection tabs;
		private UltraTab selectedTab;
		private bool placing;

		public UltraTabControl()
		{
			tabs = new UltraTabsCollection(this);
		}

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTabsCollection Tabs
		{
			get { return tabs; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new PageCollection(this);
		}

		/// <summary>Shows the tab's page in the tab's place, in place of the page it had before.</summary>
		internal void ReplacePage(UltraTabPageControl old, UltraTab tab)
		{
			placing = true;
			try
			{
				int index = old == null ? -1 : TabPages.IndexOf(old);
				if (index >= 0)
					TabPages.RemoveAt(index);
				if (tab.TabPage == null || TabPages.Contains(tab.TabPage))
					return;
				if (index < 0)
				{
					index = 0;
					foreach (UltraTab other in tabs)
					{
						if (other == tab)
							break;
						if (other.TabPage != null && TabPages.Contains(other.TabPage))
							index++;
					}
				}
				TabPages.Insert(index, tab.TabPage);
			}
			finally
			{
				placing = false;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			UltraTab previous = selectedTab;
			selectedTab = tabs.Find(SelectedTab);
			if (SelectedTabChanged != null && previous != selectedTab)
				SelectedTabChanged(this, new SelectedTabChangedEventArgs(previous, selectedTab));
		}

		/// <summary>Pages added before a tab claims them, and the shared controls page, wait out of sight.</summary>
		private class PageCollection : TabControl.ControlCollection
		{
			private readonly UltraTabControl owner;

			public PageCollection(UltraTabControl owner) : base(owner)
			{
				this.owner = owner;
			}

			public override void Add(Control value)
			{
				if (owner.placing || !(value is UltraTabSharedControlsPage || value is UltraTabPageControl))
					base.Add(value);
				else if (value is UltraTabPageControl && owner.tabs.Find((TabPage)value) != null)
					owner.ReplacePage(null, owner.tabs.Find((TabPage)value));
			}
		}
	}
}
