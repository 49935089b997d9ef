using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The style of a part of the grid: the shared style with text alignment, wrapping and overflow.
	/// </summary>
	public class GridItemStyle : Infragistics.WebUI.Shared.Style
	{
		private static readonly string[] ownKeys = { "HorizontalAlign", "VerticalAlign", "Wrap", "TextOverflow" };

		/// <summary>Creates an empty style.</summary>
		public GridItemStyle() : base()
		{
		}

		/// <summary>Creates an empty style that tracks its view state when asked to.</summary>
		public GridItemStyle(bool trackViewState) : base(trackViewState)
		{
		}

		private T Get<T>(string key, T defaultValue)
		{
			object o = this.ViewState[key];
			return o == null ? defaultValue : (T)o;
		}

		/// <summary>Horizontal alignment of the text.</summary>
		[DefaultValue(HorizontalAlign.NotSet), NotifyParentProperty(true)]
		public HorizontalAlign HorizontalAlign
		{
			get { return Get("HorizontalAlign", HorizontalAlign.NotSet); }
			set { this.ViewState["HorizontalAlign"] = value; }
		}

		/// <summary>Vertical alignment of the text.</summary>
		[DefaultValue(VerticalAlign.NotSet), NotifyParentProperty(true)]
		public VerticalAlign VerticalAlign
		{
			get { return Get("VerticalAlign", VerticalAlign.NotSet); }
			set { this.ViewState["VerticalAlign"] = value; }
		}

		/// <summary>Whether the text wraps.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Wrap
		{
			get { return Get("Wrap", true); }
			set { this.ViewState["Wrap"] = value; }
		}

		/// <summary>How text that does not fit ends.</summary>
		[DefaultValue(TextOverflow.NotSet), NotifyParentProperty(true)]
		public TextOverflow TextOverflow
		{
			get { return Get("TextOverflow", TextOverflow.NotSet); }
			set { this.ViewState["TextOverflow"] = value; }
		}

		/// <summary>True when nothing is set.</summary>
		public override bool IsEmpty
		{
			get
			{
				foreach (string key in ownKeys)
					if (this.ViewState[key] != null)
						return false;
				return base.IsEmpty;
			}
		}

		/// <summary>Copies the set properties of <paramref name="s"/> over this style's.</summary>
		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			Take(s, true);
		}

		/// <summary>Takes the properties of <paramref name="s"/> that are set there and not here.</summary>
		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			base.MergeWith(s);
			Take(s, false);
		}

		private void Take(System.Web.UI.WebControls.Style s, bool overwrite)
		{
			GridItemStyle from = s as GridItemStyle;
			if (from == null || from == this)
				return;
			foreach (string key in ownKeys)
				if (from.ViewState[key] != null && (overwrite || this.ViewState[key] == null))
					this.ViewState[key] = from.ViewState[key];
		}

		/// <summary>Clears every property.</summary>
		public override void Reset()
		{
			base.Reset();
			foreach (string key in ownKeys)
				this.ViewState.Remove(key);
		}

		// Sets every property again while view state is tracked, so all of them are saved.
		internal void SetDirty()
		{
			if (this.IsEmpty)
				return;
			GridItemStyle copy = new GridItemStyle();
			copy.CopyFrom(this);
			this.Reset();
			this.CopyFrom(copy);
			this.ViewState.SetDirty(true);
		}

		/// <summary>Adds alignment, wrapping and overflow to the CSS the style writes.</summary>
		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
		{
			base.FillStyleAttributes(attributes, urlResolver);
			if (this.HorizontalAlign != HorizontalAlign.NotSet)
				attributes.Add("text-align", this.HorizontalAlign.ToString().ToLowerInvariant());
			if (this.VerticalAlign != VerticalAlign.NotSet)
				attributes.Add("vertical-align", this.VerticalAlign == VerticalAlign.Middle ? "middle" : this.VerticalAlign.ToString().ToLowerInvariant());
			if (!this.Wrap)
				attributes.Add("white-space", "nowrap");
			if (this.TextOverflow == TextOverflow.Ellipsis)
				attributes.Add("text-overflow", "ellipsis");
		}
	}
}
