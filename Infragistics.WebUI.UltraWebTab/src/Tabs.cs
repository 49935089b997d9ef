using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// An entry of an <see cref="UltraWebTab"/>'s <see cref="Tabs"/>: a <see cref="Tab"/> or a
	/// <see cref="TabSeparator"/>. Its settings are kept in view state.
	/// </summary>
	[ParseChildren(true), PersistChildren(false)]
	public abstract class TabItem : Infragistics.WebUI.Shared.WebComponentBase
	{
		internal UltraWebTab owner;
		internal bool addedInCode;

		/// <summary>A name the item can be found by in code.</summary>
		[DefaultValue(""), LocalizedDescription("LD_TabItem_P_Key")]
		public string Key
		{
			get { return StyleHelper.GetProp(this.ViewState, "Key", string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, "Key", value, string.Empty); }
		}

		/// <summary>Marks every setting as changed, so that an item added after tracking began saves them all.</summary>
		internal void SetDirty()
		{
			this.ViewState.SetDirty(true);
		}
	}

	/// <summary>
	/// A gap between two tabs of the strip.
	/// </summary>
	public class TabSeparator : TabItem
	{
		/// <summary>Makes a separator.</summary>
		public TabSeparator()
		{
		}
	}

	/// <summary>
	/// A tab: its header shows <see cref="Text"/>; its <see cref="ContentPane"/> shows the page at
	/// <see cref="TargetUrl"/>, the user control at <see cref="UserControlUrl"/>, or the
	/// <see cref="ContentTemplate"/> and the child controls of the pane.
	/// </summary>
	public class Tab : TabItem
	{
		private ContentPane contentPane;
		private ITemplate contentTemplate;

		/// <summary>Makes a tab with an empty content pane.</summary>
		public Tab()
		{
			this.contentPane = new ContentPane();
			this.contentPane.SetOwner(this, true);
		}

		/// <summary>The text of the tab's header.</summary>
		[DefaultValue(""), LocalizedDescription("LD_Tab_P_Text")]
		public string Text
		{
			get { return StyleHelper.GetProp(this.ViewState, "Text", string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, "Text", value, string.Empty); }
		}

		/// <summary>The ID of the tab's content pane.</summary>
		[DefaultValue(""), LocalizedDescription("LD_Tab_P_ID")]
		public string ID
		{
			get { return StyleHelper.GetProp(this.ViewState, "ID", string.Empty); }
			set
			{
				StyleHelper.SetProp(this.ViewState, "ID", value, string.Empty);
				// An empty ID lets the page number the pane.
				this.contentPane.BaseID = value == null || value.Length == 0 ? null : value;
			}
		}

		/// <summary>The url shown in a frame in the content pane.</summary>
		[DefaultValue(""), LocalizedDescription("LD_ContentPane_P_TargetUrl")]
		public string TargetUrl
		{
			get { return StyleHelper.GetProp(this.ViewState, "TargetUrl", string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, "TargetUrl", value, string.Empty); }
		}

		/// <summary>The url of the user control loaded into the content pane.</summary>
		[DefaultValue(""), LocalizedDescription("LD_ContentPane_P_UserControlUrl")]
		public string UserControlUrl
		{
			get { return StyleHelper.GetProp(this.ViewState, "UserControlUrl", string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, "UserControlUrl", value, string.Empty); }
		}

		/// <summary>The title of the frame that shows <see cref="TargetUrl"/>.</summary>
		[DefaultValue(""), LocalizedDescription("LD_ContentPane_P_FrameTitle")]
		public string FrameTitle
		{
			get { return StyleHelper.GetProp(this.ViewState, "FrameTitle", string.Empty); }
			set { StyleHelper.SetProp(this.ViewState, "FrameTitle", value, string.Empty); }
		}

		/// <summary>The border color of the content pane.</summary>
		[DefaultValue(typeof(Color), ""), LocalizedDescription("LD_ContentPane_P_BorderColor")]
		public Color BorderColor
		{
			get { object o = this.ViewState["BorderColor"]; return o == null ? Color.Empty : (Color)o; }
			set { this.ViewState["BorderColor"] = value; }
		}

		/// <summary>The border style of the content pane.</summary>
		[DefaultValue(BorderStyle.NotSet), LocalizedDescription("LD_ContentPane_P_BorderStyle")]
		public BorderStyle BorderStyle
		{
			get { object o = this.ViewState["BorderStyle"]; return o == null ? BorderStyle.NotSet : (BorderStyle)o; }
			set { this.ViewState["BorderStyle"] = value; }
		}

		/// <summary>The border width of the content pane.</summary>
		[DefaultValue(typeof(Unit), ""), LocalizedDescription("LD_ContentPane_P_BorderWidth")]
		public Unit BorderWidth
		{
			get { object o = this.ViewState["BorderWidth"]; return o == null ? Unit.Empty : (Unit)o; }
			set { this.ViewState["BorderWidth"] = value; }
		}

		/// <summary>The CSS overflow of the content pane.</summary>
		[DefaultValue(OverflowType.Visible), LocalizedDescription("LD_ContentPane_P_Scrollable")]
		public OverflowType Scrollable
		{
			get { object o = this.ViewState["Scrollable"]; return o == null ? ContentPane.DefOverflowType : (OverflowType)o; }
			set { this.ViewState["Scrollable"] = value; }
		}

		/// <summary>The content shown in the tab's pane.</summary>
		[Browsable(false), DefaultValue(null), PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(ContentPane))]
		public ITemplate ContentTemplate
		{
			get { return this.contentTemplate; }
			set { this.contentTemplate = value; }
		}

		/// <summary>
		/// The control that holds the tab's content. A pane handed in takes its settings into the
		/// tab; the pane it replaces keeps the tab's settings.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_Tab_P_ContentPane")]
		public ContentPane ContentPane
		{
			get { return this.contentPane; }
			set
			{
				if (value == null || value == this.contentPane)
					return;
				if (this.owner != null && this.contentPane.Parent == this.owner)
					this.owner.Controls.Remove(this.contentPane);
				this.contentPane.SetOwner(null, false);
				this.contentPane = value;
				value.SetOwner(this, false);
			}
		}

		/// <summary>Starts tracking the tab's settings and those of its pane.</summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			this.contentPane.TrackState();
		}

		/// <summary>The tab's changed settings and its pane's state, or null.</summary>
		protected override object SaveViewState()
		{
			object own = base.SaveViewState();
			object pane = this.contentPane.SaveState();
			return own == null && pane == null ? null : new Pair(own, pane);
		}

		/// <summary>Restores the state saved by <see cref="SaveViewState"/>.</summary>
		protected override void LoadViewState(object state)
		{
			Pair pair = state as Pair;
			if (pair == null)
				return;
			base.LoadViewState(pair.First);
			if (this.ID.Length > 0)
				this.contentPane.BaseID = this.ID;
			if (pair.Second != null)
				this.contentPane.LoadState(pair.Second);
		}
	}

	/// <summary>
	/// The tabs and separators of an <see cref="UltraWebTab"/>, in the order they show.
	/// </summary>
	public class Tabs : CollectionBase, IStateManager
	{
		private UltraWebTab owner;
		private bool isTracking;

		internal Tabs(UltraWebTab owner)
		{
			this.owner = owner;
		}

		/// <summary>The item at the index (tabs and separators counted).</summary>
		public TabItem this[int index]
		{
			get { return (TabItem)this.List[index]; }
		}

		/// <summary>Adds an item at the end and returns it.</summary>
		public TabItem Add(TabItem item)
		{
			this.List.Add(item);
			return item;
		}

		/// <summary>Inserts an item at the index.</summary>
		public void Insert(int index, TabItem item)
		{
			this.List.Insert(index, item);
		}

		/// <summary>Removes the item.</summary>
		public void Remove(TabItem item)
		{
			this.List.Remove(item);
		}

		/// <summary>The index of the item, or -1.</summary>
		public int IndexOf(TabItem item)
		{
			return this.List.IndexOf(item);
		}

		/// <summary>
		/// The index-th <see cref="Tab"/>, separators skipped, or null: the numbering of
		/// <see cref="UltraWebTab.SelectedTab"/>.
		/// </summary>
		public Tab GetTab(int index)
		{
			if (index < 0)
				return null;
			foreach (TabItem item in this.InnerList)
			{
				Tab tab = item as Tab;
				if (tab != null && index-- == 0)
					return tab;
			}
			return null;
		}

		protected override void OnValidate(object value)
		{
			if (!(value is TabItem))
				throw new ArgumentException("value");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			TabItem item = (TabItem)value;
			item.owner = this.owner;
			if (this.isTracking)
			{
				((IStateManager)item).TrackViewState();
				item.SetDirty();
				item.addedInCode = true;
			}
			this.Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			this.Detach((TabItem)value);
			this.Changed();
		}

		protected override void OnClear()
		{
			foreach (TabItem item in this.InnerList)
				this.Detach(item);
		}

		protected override void OnClearComplete()
		{
			this.Changed();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			this.Detach((TabItem)oldValue);
			this.OnInsertComplete(index, newValue);
		}

		private void Detach(TabItem item)
		{
			Tab tab = item as Tab;
			if (tab != null && this.owner != null && tab.ContentPane.Parent == this.owner)
				this.owner.Controls.Remove(tab.ContentPane);
			item.owner = null;
		}

		private void Changed()
		{
			if (this.owner != null)
				this.owner.ResetChildren();
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTracking; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTracking = true;
			foreach (IStateManager item in this.InnerList)
				item.TrackViewState();
		}

		/// <summary>
		/// Each item's kind (true for a separator), whether it was added after tracking began, and its
		/// settings, so that an item added in code is made again at its own index.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			object[] states = new object[this.Count];
			for (int i = 0; i < states.Length; i++)
			{
				TabItem item = (TabItem)this.InnerList[i];
				states[i] = new Triplet(item is TabSeparator, item.addedInCode, ((IStateManager)item).SaveViewState());
			}
			return states.Length > 0 ? states : null;
		}

		/// <summary>Restores each item's settings by position, inserting again the items added in code.</summary>
		void IStateManager.LoadViewState(object state)
		{
			object[] states = state as object[];
			if (states == null)
				return;
			for (int i = 0; i < states.Length; i++)
			{
				Triplet saved = (Triplet)states[i];
				if ((bool)saved.Second)
					this.Insert(i, (bool)saved.First ? (TabItem)new TabSeparator() : new Tab());
				if (i < this.Count)
					((IStateManager)this.InnerList[i]).LoadViewState(saved.Third);
			}
		}
	}
}
