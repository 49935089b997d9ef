namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Web.UI;
	using System.ComponentModel;
	using System.Web.UI.WebControls;

	/// <summary>
	/// SpacerImage is a SimpleImage specialized for use in the UltraWebNavigator. 
	/// Use this class to optionally provide spacer images for the UltraWebNavigator. 
	/// This class derives from SimpleImage and therefore contains all properties 
	/// and members of that base class in addition to the Width properties.
	/// </summary>
	/// <remarks>
	/// Typically, would instantiate a SpacerImage object if you wanted the images used
	/// in the UltraWebNavigator to be displayed inline with respective text values (aka, treenode images)
	/// at a width less than that of the image file width to space those images a given width apart. 
	/// Since the UltraWebNavigator automatically displays these images adjacent to one an other if 
	/// individual treenode images are not set, this might be the reason to use SpacerImage class. 
	/// <BR>
	/// The UltraWebNavigator supports two spacer images, namely SpacerImage
	/// and EmptyImage. When displayed in a tree, the SpacerImage is simply used for
	/// spacing, where-as the EmptyImage is by default empty (a point right transparent gif).
	/// Both SpacerImage and EmptyImage use the SpacerImageUrl. If custom images are not provided, 
	/// by default the UltraWebNavigator uses SpacerImageUrl path <i>images/spacer.gif</i> and 
	/// this file can be found in the same directory where ig_tree.js.
	/// </remarks>
	public class SpacerImage : Infragistics.WebUI.WebControls.SimpleImage
	{	
		#region Private Member Variables
		/// <summary>
		/// Default of 25 pixels; Width, ShouldSerializeWidth and Reset all compare against this one
		/// value, so it must stay in step with the DefaultValue attribute on Width.
		/// </summary>
		private static readonly System.Web.UI.WebControls.Unit defaultWidth= System.Web.UI.WebControls.Unit.Pixel(25);
		#endregion //Private Member Variables
		
		#region Constructor
		/// <summary>
		/// Initializes a new <b>SpacerImage</b> instance.
		/// </summary>
		public SpacerImage( ) : base()
		{
		}

		/// <summary>
		/// Passes the image-directory resolver to the base class so relative URLs can be resolved
		/// against the owner's image directory.
		/// </summary>
		internal SpacerImage( Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution imageUrlResolutionProvider ) : base( imageUrlResolutionProvider )
		{
		}

		/// <summary>
		/// Same as the resolver overload, but lets the caller say whether the base starts out
		/// already tracking view state.
		/// </summary>
		internal SpacerImage( Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution imageUrlResolutionProvider, bool isTrackingViewState ) : base( imageUrlResolutionProvider, isTrackingViewState )
		{
		}

		#endregion //Constructor
		#region Public Properties
		/// <summary>
		/// Set the width of the image in <see cref="System.Web.UI.WebControls.Unit"/>.
		/// </summary>
		[LocalizedDescription("LD_XPSpacerWidth")]
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), "25px")]
		[NotifyParentProperty(true)]
		public virtual System.Web.UI.WebControls.Unit Width
		{
			get
			{
				// The type test keeps a missing or foreign entry in view state from causing an
				// invalid cast; both fall back to the default width.
				if ( this.ViewState["width"] is System.Web.UI.WebControls.Unit )
					return (System.Web.UI.WebControls.Unit) this.ViewState[ "width" ];

				// When nothing is stored the getter returns 25px, so an unset width still renders
				// as 25px.
				return SpacerImage.defaultWidth;
			}
			set
			{
				// Storing the value in view state is what lets a width set in code survive a
				// postback.
				this.ViewState["width"] = value;
			}
		}

		#endregion

		#region Persistance

		#region ShouldSerializeWidth

		/// <summary>
		/// Returns true if the Width has been set to a non-default value.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeWidth( )
		{
			// A width explicitly set to 25px reads as unchanged here, so it is not written to
			// markup.
			return this.Width != SpacerImage.defaultWidth;
		}
		#endregion //ShouldSerializeWidth

		#region ShouldSerialize
		/// <summary>
		/// Used by the PropertyGrid to determine whether the property has deviated from its default value(s).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// The object counts as modified when either the base image settings or the width
			// differ from their defaults.
			return base.ShouldSerialize() || ShouldSerializeWidth() ;
		}
		#endregion //ShouldSerialize

		#region IsEmpty

		/// <summary>
		/// Used by the PropertyGrid to determine whether to disable some subproperties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool IsEmpty()
		{
			// The object is empty only when the base is empty and the width is still 25px.
			return base.IsEmpty() && ! ShouldSerializeWidth();
		}
		#endregion //IsEmpty

		#region Reset

		/// <summary>
		/// Resets the object to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Reset()
		{
			// The base is reset first so it cannot overwrite the width restored below.
			base.Reset();
			// This writes the default into view state instead of removing the entry, so the entry
			// stays present but equals the default.
			this.Width = SpacerImage.defaultWidth;
		}

		#endregion //Reset

		#endregion // Persistance

		#region Rendering
		/// <summary>
		/// Renders the width attribute.
		/// </summary>
		/// <param name="writer"></param>
		protected override void OnRenderAdditionalProperties( HtmlTextWriter writer )
		{
			// Base attributes are added first; the width style is appended after them on the same
			// tag.
			base.OnRenderAdditionalProperties(writer);
			System.Web.UI.WebControls.Unit unit = this.Width;

			// An empty Unit would give a blank style value, so the width style is written only
			// when a width is present.
			if ( ! unit.IsEmpty )
			{
				writer.AddStyleAttribute( HtmlTextWriterStyle.Width, this.Width.ToString( ) );
			}
		}
		#endregion Rendering
	}
}
