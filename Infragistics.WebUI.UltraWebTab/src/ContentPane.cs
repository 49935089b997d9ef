using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebTab
{
	/// <summary>
	/// Control that displays content in a Tab.
	/// </summary>
	[
	ParseChildren( false ),
	PersistChildren( false ),
	ToolboxItem( false )
	]
	public class ContentPane : Control, INamingContainer
	{
		internal const OverflowType DefOverflowType = OverflowType.Visible;

		internal Tab owner;
		BorderStyle borderStyle;
		OverflowType scrollable = DefOverflowType;
		string targetUrl		= string.Empty;
		string userControlUrl	= string.Empty;
		Color borderColor		= Color.Empty;
		Unit borderWidth		= Unit.Empty;
		string frameTitle		= string.Empty;

		/// <summary>
		/// When leaving a previous owner, its values are copied back into local fields so they
		/// survive detachment; with init set, the new owner's values are kept rather than
		/// overwritten by the pane's.
		/// </summary>
		internal void SetOwner( Tab owner, bool init )
		{
			if ( this.owner != null )
			{
				this.targetUrl		= this.owner.TargetUrl;  	
				this.userControlUrl	= this.owner.UserControlUrl;
				this.borderColor	= this.owner.BorderColor;	
				this.borderStyle	= this.owner.BorderStyle;	
				this.borderWidth	= this.owner.BorderWidth;	
				this.scrollable		= this.owner.Scrollable;
				this.frameTitle		= this.owner.FrameTitle;
				base.ID				= this.owner.ID;
			}

			this.owner = owner;
			// A null owner only detaches.
			if ( owner == null || init )
				return;

			owner.TargetUrl			= this.targetUrl;   
			owner.UserControlUrl	= this.userControlUrl;
			owner.BorderColor		= this.borderColor; 
			owner.BorderStyle		= this.borderStyle; 
			owner.BorderWidth		= this.borderWidth; 
			owner.Scrollable		= this.scrollable;
			owner.FrameTitle		= this.frameTitle;
			owner.ID				= base.ID;
		}

		/// <summary>
		/// Control ID of <see cref="UltraWebTab"/> object.
		/// </summary>
		[ DefaultValue( "" ) ]
		public override string ID
		{
			get
			{
				// While owned, the tab holds the ID and the other settings, and the local fields
				// are only a fallback for when the pane is detached.
				return this.owner != null
					? this.owner.ID
					: base.ID;
			}
			set
			{
				base.ID = value;

				if ( this.owner != null )
					this.owner.ID = value;
			}
		}

		/// <summary>
		/// Control ID of <see cref="UltraWebTab"/> object.
		/// </summary>
		internal string BaseID
		{
			get
			{
				return base.ID;
			}
			set
			{
				base.ID = value;
			}
		}

		/// <summary>
		/// Specifies the url to display in the content pane.
		/// </summary>
		[ LocalizedDescription("LD_ContentPane_P_TargetUrl")]
		[ DefaultValue("") ]
		public string TargetUrl
		{
			get
			{
				return this.owner != null
					? this.owner.TargetUrl
					: this.targetUrl;
			}
			set
			{
				if ( this.owner != null )
					this.owner.TargetUrl = value;

				// Both the tab and the local field are updated, so the value stays right after a
				// later detach.
				this.targetUrl = StyleHelper.EmptyIfNull( value );
			}
		}

		/// <summary>
		/// Gets or sets the name of the user control to embed in the content area.
		/// </summary>
		[LocalizedDescription("LD_ContentPane_P_UserControlUrl")]
		[DefaultValue("")]
		public string UserControlUrl
		{
			get
			{
				return this.owner != null
					? this.owner.UserControlUrl
					: this.userControlUrl;
			}
			set
			{
				if ( this.owner != null )
					this.owner.UserControlUrl = value;

				this.userControlUrl = StyleHelper.EmptyIfNull( value );
			}
		}

		/// <summary>
		/// Returns the user control which the content pane contains.
		/// </summary>
		[ 

		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden    ), 
		Browsable( false )]
		public UserControl UserControl
		{
			get
			{
				// Child creation may happen lazily, so the owning control is made to build its
				// children before searching for the user control.
				if ( this.owner != null && this.owner.owner != null )
					this.owner.owner.EnsureChildren();

				if ( this.HasControls() )
				{
					foreach ( Control child in this.Controls )
					{
						// Returns the first user control among the children, or null if there is
						// none.
						if ( child is UserControl )
						{
							return ( UserControl ) child;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control is visible. (Inherited from Control)
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never), Browsable( false ) ]
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// Gets or sets the border color of the Content Pane.
		/// </summary>
		[ DefaultValue( typeof( Color ), "" ) ]
		[ LocalizedDescription("LD_ContentPane_P_BorderColor") ]
		public Color BorderColor
		{
			get
			{
				return this.owner != null
					? this.owner.BorderColor
					: this.borderColor;
			}
			set
			{
				if ( this.owner != null )
					this.owner.BorderColor = value;

				this.borderColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the border width of the Content Pane.
		/// </summary>
		[ LocalizedDescription("LD_ContentPane_P_BorderWidth")]
        [ DefaultValue(typeof(System.Web.UI.WebControls.Unit), "") ]
		public Unit BorderWidth
		{
			get
			{
				return this.owner != null
					? this.owner.BorderWidth
					: this.borderWidth;
			}
			set
			{
				if ( this.owner != null )
					this.owner.BorderWidth = value;

				this.borderWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets the border style of the Content Pane.
		/// </summary>
		[ LocalizedDescription("LD_ContentPane_P_BorderStyle") ]
		[ DefaultValue(BorderStyle.NotSet) ]
		public BorderStyle BorderStyle
		{
			get
			{
				return this.owner != null
					? this.owner.BorderStyle
					: this.borderStyle;
			}
			set
			{
				if ( this.owner != null )
					this.owner.BorderStyle = value;

				this.borderStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the scrollable type of the content pane area.
		/// </summary>
		[ DefaultValue( OverflowType.Visible ), LocalizedDescription("LD_ContentPane_P_Scrollable") ]
		public OverflowType Scrollable
		{
			get
			{
				return this.owner != null ?
					this.owner.Scrollable :
					this.scrollable;
			}
			set
			{
				if ( this.owner != null )
					this.owner.Scrollable = value;

				this.scrollable = value;
			}
		}

		/// <summary>
		/// Gets or sets the title of the frame when the tab is actively rendered.
		/// </summary>
		[ DefaultValue( "" ), LocalizedDescription("LD_ContentPane_P_FrameTitle") ]
		public string FrameTitle
		{
			get
			{
				return this.owner != null ?
					this.owner.FrameTitle :
					this.frameTitle;
			}
			set
			{
				if ( this.owner != null )
					this.owner.FrameTitle = value;

				this.frameTitle = StyleHelper.EmptyIfNull( value );
			}
		}

		/// <summary>
		/// Details how the ContentPane is presently rendered.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden    ), Browsable( false ) ]
		public ControlCollection Children
		{
			get
			{
				return base.Controls;
			}
		}

		/// <summary>
		/// Gets a reference to the collection of child controls of the content pane.
		/// </summary>
		public override ControlCollection Controls
		{
			get
			{
				// If a TargetUrl or UserControl is specified then we need to add a FrameControl or UserControl
				// to the Controls collection if it isn't there already.
				if ( this.owner == null || this.owner.owner == null )
					return base.Controls;

				// Always add the pane to the owner's controls when automatic adding is allowed
				if ( this.owner.owner.allowAutoAdd )
				{
					// Adds the pane to the owning control's children on first access; a read-only
					// collection throws HttpException, which is ignored so the getter still
					// returns.
					if ( !this.owner.owner.Controls.Contains( this ) )
					{
						try
						{
							this.owner.owner.Controls.Add( this );
						}
							// Catch an exception if Controls is read only
						catch ( HttpException ) {}
					}
				}

				// else if we are at runtime then create the 
				// control collection lazily if we have to.
				else if ( !this.owner.owner.IsDesign
					&& this.owner.ContentTemplate == null
					&& this.UserControlUrl.Length == 0 )
					this.owner.owner.EnsureChildren();

				return base.Controls;
			}
		}

		/// <summary>
		/// Determines if this <see cref="Tab"/> has any child controls.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Controls are common because of embedded content or user controls.
		/// </p>
		/// </remarks>
		/// <returns><b>True</b> if any child controls exist, otherwise <b>false</b>.</returns>
		public override bool HasControls()
		{
			int controlsCount = base.HasControls() ? base.Controls.Count : 0;
			// A lone literal made only of whitespace or control characters (everything at or below
			// the space character) does not count as content unless a template is set.
			if ( 1 == controlsCount &&
				( this.owner == null || this.owner.ContentTemplate == null ) &&
				base.Controls[ 0 ] is LiteralControl )
			{
				string text = ( ( LiteralControl ) base.Controls[ 0 ] ).Text;
				for ( int i = text.Length; i-- > 0; )
					if ( text[i] > ' ' )
						return true;
				return false;
			}
			return controlsCount > 0;
		}

		/// <summary>
		/// Provides a very simple explanation of this object's state.
		/// </summary>
		/// <returns>A simple message describing this object's values.</returns>
		public override string ToString()
		{
			// null means an empty string result, empty means settings or children exist, and any
			// other string is a URL to show as-is.
			string hasData = this.HasData();
			if ( hasData == null )
				return string.Empty;

			if ( hasData.Length > 0 )
				return hasData;

			return SR.GetString( base.Controls.Count > 0 ? "UltraWebTab_ContentPane_HasControls" : "UltraWebTab_HasData" );
		}

		/// <summary>
		/// Returns null if a control exists that indicates initializtion.
		/// Returns a string if the ContentPane has settings that count as control indicators.
		/// Returns an empty string if ContentPane is complete uninitialized.
		/// </summary>
		internal string HasData()
		{
			string url = this.TargetUrl;
			if ( StyleHelper.EmptyIfNull( url ).Length > 0 )
					return url;

			url = this.UserControlUrl;
			// The user control URL counts only when it is longer than four characters; shorter
			// values fall through to the other checks.
			if ( StyleHelper.EmptyIfNull( url ).Length > 4 )
					return url;

			// Any non-default border, scroll setting or child marks the pane as having data
			// without a URL to report.
			if ( !BorderColor.IsEmpty ||
				!BorderWidth.IsEmpty ||
				this.BorderStyle != BorderStyle.NotSet ||
				this.Scrollable != OverflowType.Visible ||
				base.Controls.Count > 0)
				return string.Empty;

			return null;
		}

		/// <summary>
		/// These members give the owning tab access to the pane's protected view state methods.
		/// </summary>
		internal void TrackState()
		{
			if ( !this.IsTrackingViewState )
				TrackViewState();
		}

		internal void LoadState( object savedState )
		{
			LoadViewState( savedState );
		}

		internal object SaveState()
		{
			return SaveViewState();
		}
	}
}
