/*
 * Groups the images a menu uses (scroll buttons in enabled and disabled forms, item, group,
 * check-state, default, background and spacer images) and carries their settings through ASP.NET
 * view state. Every image is created lazily by its getter. On creation the getter applies the menu
 * defaults if SetDefaults has already run, and it starts view-state tracking if the container is
 * already tracking. SaveViewState builds a fixed fourteen-slot array: slot 0 holds the container's
 * own StateBag and slots 1 to 13 hold the images in a set order, which OnLoadViewState reads back
 * by the same indexes. Reset, ShouldSerialize, SetDefaults and OnTrackViewState look only at
 * images that already exist, so none of them forces an image to be created.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.Web.UI;
	using System.ComponentModel;
    using System.Collections;
    using Infragistics.WebUI.WebControls;

	/// <summary>
	/// Represents the images required for the 2003Style rendering.
	/// </summary>
    public class MenuImageUrls : IStateManager
	{
        /// <summary>
        /// Set by the constructors or by TrackViewState and read by every getter. An image or
        /// StateBag created after tracking has begun therefore tracks from its first moment, and
        /// changes made to it are included when state is saved.
        /// </summary>
        bool _isTrackingViewState = false;
        /// <summary>
        /// Created on first use of the ViewState property and null until then, which is why Reset
        /// and OnTrackViewState check it for null.
        /// </summary>
        StateBag _viewState;
        /// <summary>
        /// Used only when BackgroundImage is created. It stays null when one of the first two
        /// constructors is used.
        /// </summary>
        Infragistics.WebUI.Shared.Style _style; 
        
        /// <summary>
        /// Starts with tracking off and no style, so a background image created later receives a
        /// null style.
        /// </summary>
        public MenuImageUrls() 
        {}        

        /// <summary>
        /// Lets the owner start tracking at once, so images created afterwards begin tracking as
        /// soon as they exist.
        /// </summary>
        public MenuImageUrls(bool isTrackingViewState) 
        {
            _isTrackingViewState = isTrackingViewState;
        }

        /// <summary>
        /// The given style is stored and passed on only to the background image, and only when that
        /// image is first created.
        /// </summary>
        public MenuImageUrls(bool isTrackingViewState, Infragistics.WebUI.Shared.Style menuStyle)
        {
            _isTrackingViewState = isTrackingViewState;
            _style = menuStyle;
        }

        /// <summary>
        /// Set to true at the end of SetDefaults. A getter that creates its image afterwards
        /// applies the same defaults SetDefaults would have applied, so an image gets the same
        /// defaults whether it is created before or after that call.
        /// </summary>
        bool setDefaultsAlreadyCalled;

        SimpleImage _scrollTopDisabledImage;
        /// <summary>
        /// Represents the disabled image for the scroll down button.
        /// </summary>
        [
        LocalizedDescription("LD_ScrollImageTopDisabled"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage ScrollTopDisabledImage 
        {
            // Lazy creation: the first read creates the image, gives it the default URL if
            // SetDefaults has run, and starts tracking if the container is tracking. Every later
            // read returns the same instance.
            get 
            {
                if( null == this._scrollTopDisabledImage )
                {
                    this._scrollTopDisabledImage = new SimpleImage();

                    // If this branch is skipped here and SetDefaults is called later, the default
                    // is still applied, because SetDefaults sets DefaultUrl on any image that
                    // already exists.
                    if (this.setDefaultsAlreadyCalled)
                        this._scrollTopDisabledImage.DefaultUrl = DefaultConstants.Urls.ScrollTopDisabledImage;

                    // Without this call, settings made on an image created mid-request would not
                    // be recorded and would be lost on postback.
                    if (this._isTrackingViewState)
                        ((IStateManager)this._scrollTopDisabledImage).TrackViewState();
                }

                return this._scrollTopDisabledImage;
            }
        }

        SimpleImage _scrollBottomDisabledImage;
        /// <summary>
        /// Represents the disabled image for the scroll up button.
        /// </summary>
        [
        LocalizedDescription("LD_ScrollImageBottomDisabled"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage ScrollBottomDisabledImage 
        {
            // Follows the same pattern as ScrollTopDisabledImage, but with its own default URL
            // constant.
            get 
            {
                if( null == this._scrollBottomDisabledImage )
                {
                    this._scrollBottomDisabledImage = new SimpleImage();

                    if (this.setDefaultsAlreadyCalled)
                        this._scrollBottomDisabledImage.DefaultUrl = DefaultConstants.Urls.ScrollBottomDisabledImage;

                    if (this._isTrackingViewState)
                        ((IStateManager)this._scrollBottomDisabledImage).TrackViewState();
                }

                return this._scrollBottomDisabledImage;
            }
        }

        SimpleImage _leafItemImage;
        /// <summary>
        /// Represents the image used to display item with no children.
        /// </summary>
        [
        LocalizedDescription("LD_LeafItemImageUrl"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage LeafItemImage 
        {
            // Unlike the scroll images, no defaults are applied here or in SetDefaults, so this
            // image depends only on what the page sets.
            get 
            {
                if( null == this._leafItemImage )
                {
                    // This is the only SimpleImage in the class that is built with the
                    // one-argument constructor, passing null.
                    this._leafItemImage = new SimpleImage(null);

                    if (this._isTrackingViewState)
                        ((IStateManager)this._leafItemImage).TrackViewState();
                }
                
                return this._leafItemImage;
            }
        }

        SimpleBackgroundImage _backgroundImage;
        /// <summary>
        /// Represents the image used on the background.
        /// </summary>
        [
        LocalizedDescription("LD_BackImageUrl"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleBackgroundImage BackgroundImage 
        {
            // The style stored by the constructor is read only at creation time. Assigning a
            // different style to the container later would not reach an image that already exists.
            get 
            {
                if( null == this._backgroundImage )
                {
                    // Built as a SimpleBackgroundImage rather than a SimpleImage, so it is stored
                    // in its own slot (4) in the saved state array.
                    this._backgroundImage = new Infragistics.WebUI.WebControls.SimpleBackgroundImage(null, this._style);

                    if (this._isTrackingViewState)
                        ((IStateManager)this._backgroundImage).TrackViewState();
                }

                return this._backgroundImage;
            }
        }

        SimpleImage _parentItemImage;

        /// <summary>
        /// Represents the image used to display a group.
        /// </summary>
        [
        LocalizedDescription("LD_ParentItemImageUrl"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage ParentItemImage 
        {
            // Gets neither a default URL nor default alternate text, here or in SetDefaults.
            get 
            {
                if( null == this._parentItemImage )
                {
                    this._parentItemImage = new SimpleImage();

                    if (this._isTrackingViewState)
                        ((IStateManager)this._parentItemImage).TrackViewState();
                }

                return this._parentItemImage;
            }
        }

        SimpleImage _subMenuImage;
        /// <summary>
        /// Represents the image used to show a group with child items.  
        /// </summary>
        [
        LocalizedDescription("LD_SubMenuImage"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage SubMenuImage 
        {
            // The only image that receives both a default URL and default alternate text, in this
            // getter and in SetDefaults alike.
            get 
            {
                if( null == this._subMenuImage )
                {
                    this._subMenuImage = new SimpleImage();

                    if (this.setDefaultsAlreadyCalled)
                    {
                        this._subMenuImage.DefaultUrl = DefaultConstants.Urls.SubMenuImage;
                        // The alternate text is the string SR.GetString returns for this resource
                        // key. SetDefaults uses the same key, so both paths give the same text.
                        this._subMenuImage.DefaultAlternateText = SR.GetString("LD_UltraWebMenu_P_SubMenuImageAltDef");
                    }

                    if (this._isTrackingViewState)
                        ((IStateManager)this._subMenuImage).TrackViewState();
                }

                return this._subMenuImage;
            }
        }

        SimpleImage _topLevelItemImage;
        /// <summary>
        /// Represents the image used to show an item on the root level.  
        /// </summary>
        [
        LocalizedDescription("LD_TopLevelItemImageUrl"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage TopLevelItemImage 
        {
            // Receives only default alternate text and no default URL.
            get 
            {
                if( null == this._topLevelItemImage )
                {
                    this._topLevelItemImage = new SimpleImage();

                    if (this.setDefaultsAlreadyCalled)
                        this._topLevelItemImage.DefaultAlternateText = SR.GetString("LD_UltraWebMenu_P_TopLevelItemImageAltDef");

                    if (this._isTrackingViewState)
                        ((IStateManager)this._topLevelItemImage).TrackViewState();
                }

                return this._topLevelItemImage;
            }
        }

        SimpleImage _checkedImage;
        /// <summary>
        /// Represents the image used to show State ON for an item.  
        /// </summary>
        [
        LocalizedDescription("LD_CheckedImage"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage CheckedImage 
        {
            // Same pattern as TopLevelItemImage: only the default alternate text is applied, and
            // only after SetDefaults.
            get 
            {
                if( null == this._checkedImage )
                {
                    this._checkedImage = new SimpleImage();

                    if (this.setDefaultsAlreadyCalled)
                        this._checkedImage.DefaultAlternateText = SR.GetString("LD_UltraWebMenu_P_CheckImageAltDef");

                    if (this._isTrackingViewState)
                        ((IStateManager)this._checkedImage).TrackViewState();
                }

                return this._checkedImage;
            }
        }

        SimpleImage _uncheckedImage;
        /// <summary>
        /// Represents the image used to show State OFF for item.  
        /// </summary>
        [
        LocalizedDescription("LD_UncheckedImage"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage UncheckedImage 
        {
            // Mirrors CheckedImage, using its own resource key for the alternate text.
            get 
            {
                if( null == this._uncheckedImage )
                {
                    this._uncheckedImage = new SimpleImage();

                    if (this.setDefaultsAlreadyCalled)
                        this._uncheckedImage.DefaultAlternateText = SR.GetString("LD_UltraWebMenu_P_UncheckImageAltDef");

                    if (this._isTrackingViewState)
                        ((IStateManager)this._uncheckedImage).TrackViewState();
                }

                return this._uncheckedImage;
            }
        }

        SimpleImage _defaultImage;
        /// <summary>
        /// Represents the default image to show when an image is not available in a particular state.
        /// </summary>
        [
        LocalizedDescription("LD_DefaultImage"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage DefaultImage 
        {
            // Gets no defaults, but its state is still saved and restored in slot 10.
            get 
            {
                if( null == this._defaultImage )
                {
                    this._defaultImage = new SimpleImage();

                    if (this._isTrackingViewState)
                        ((IStateManager)this._defaultImage).TrackViewState();
                }

                return this._defaultImage;
            }
        }

        SimpleImage _scrollBottomImage;
        /// <summary>
        /// Represents the image for the scroll down button.
        /// </summary>
        [
        LocalizedDescription("LD_ScrollImageBottom"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage ScrollBottomImage 
        {
            // Pairs with ScrollBottomDisabledImage. Each of the two gets its own default URL
            // constant.
            get 
            {
                if( null == this._scrollBottomImage )
                {
                    this._scrollBottomImage = new SimpleImage();

                    if (this.setDefaultsAlreadyCalled)
                        this._scrollBottomImage.DefaultUrl = DefaultConstants.Urls.ScrollBottomImage;

                    if (this._isTrackingViewState)
                        ((IStateManager)this._scrollBottomImage).TrackViewState();
                }

                return this._scrollBottomImage;
            }
        }

        SimpleImage _scrollTopImage;
        /// <summary>
        /// Represents the image for the scroll up button.
        /// </summary>
        [
        LocalizedDescription("LD_ScrollImageTop"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SimpleImage ScrollTopImage 
        {
            // Pairs with ScrollTopDisabledImage and is stored in slot 12 of the saved state.
            get 
            {
                if( null == this._scrollTopImage )
                {
                    this._scrollTopImage = new SimpleImage();

                    if (this.setDefaultsAlreadyCalled)
                        this._scrollTopImage.DefaultUrl = DefaultConstants.Urls.ScrollTopImage;

                    if (this._isTrackingViewState)
                        ((IStateManager)this._scrollTopImage).TrackViewState();
                }

                return this._scrollTopImage;
            }
        }  

        SpacerImage _xpSpacerImage;
        /// <summary>
        /// Represents the image used to insert space between adjacent items on a bar.
        /// </summary>
        [
        LocalizedDescription("LD_XPSpacerImage"),
        NotifyParentPropertyAttribute(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DefaultValue("")
        ]
        public SpacerImage XPSpacerImage 
        {
            // A SpacerImage rather than a SimpleImage. No defaults are applied to it, and its
            // state goes in the last slot, 13.
            get 
            {
                if( null == this._xpSpacerImage )
                {
                    this._xpSpacerImage = new SpacerImage();

                    if (this._isTrackingViewState)
                        ((IStateManager)this._xpSpacerImage).TrackViewState();
                }

                return this._xpSpacerImage;
            }
        }


        /// <summary>
        /// Returns a boolean value indicating whether any of the data needs to be serialized
        /// in order to persist the current state of the object.
        /// </summary>
        /// <returns>
        /// <c>True</c> if the contents of this object need to be serialized; 
        /// <c>False</c> if its contents can be ignored.
        /// </returns>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerialize()
		{
			// Checks the thirteen images in sequence. A missing image, or one whose
			// ShouldSerialize returns false, moves on to the next check. The method returns false
			// only if every image fails to produce anything, and returns true at the first image
			// that reports something. The container's own StateBag is not checked here.
			if ( null == this._scrollTopDisabledImage || 
				 false == this._scrollTopDisabledImage.ShouldSerialize() )
				if ( null == this._scrollBottomDisabledImage || 
					 false == this._scrollBottomDisabledImage.ShouldSerialize() )
					if ( null == this._leafItemImage || 
						false == this._leafItemImage.ShouldSerialize() )
						if ( null == this._backgroundImage || 
							 false == this._backgroundImage.ShouldSerialize() )
							if ( null == this._parentItemImage || 
								 false == this._parentItemImage.ShouldSerialize() )
								if ( null == this._subMenuImage || 
									 false == this._subMenuImage.ShouldSerialize() )
									if ( null == this._topLevelItemImage || 
										 false == this._topLevelItemImage.ShouldSerialize() )
										if ( null == this._checkedImage || 
											 false == this._checkedImage.ShouldSerialize() )
											if ( null == this._uncheckedImage || 
												 false == this._uncheckedImage.ShouldSerialize() )
												if ( null == this._defaultImage || 
													 false == this._defaultImage.ShouldSerialize() )
													if ( null == this._scrollBottomImage || 
														 false == this._scrollBottomImage.ShouldSerialize() )
														if ( null == this._scrollTopImage || 
															 false == this._scrollTopImage.ShouldSerialize() )
															if ( null == this._xpSpacerImage || 
																 false == this._xpSpacerImage.ShouldSerialize() )
																return false;

            // Reached as soon as any existing image reports that it has something to serialize.
            return true;
        }

        /// <summary>
        /// Reset all properties to their default values.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void Reset()
		{
			// Resets only images that already exist, so a reset never creates new objects. It does
			// not clear setDefaultsAlreadyCalled or the tracking flag, so defaults and tracking
			// still apply to images created later.
			if ( null != this._scrollTopDisabledImage )
				this._scrollTopDisabledImage.Reset();
			if ( null != this._scrollBottomDisabledImage )
				this._scrollBottomDisabledImage.Reset();
			if ( null != this._leafItemImage )
				this._leafItemImage.Reset();
			if ( null != this._backgroundImage )
				this._backgroundImage.Reset();
			if ( null != this._parentItemImage )
				this._parentItemImage.Reset();
			if ( null != this._subMenuImage )
				this._subMenuImage.Reset();
			if ( null != this._topLevelItemImage )
				this._topLevelItemImage.Reset();
			if ( null != this._checkedImage )
				this._checkedImage.Reset();
			if ( null != this._uncheckedImage )
				this._uncheckedImage.Reset();
			if ( null != this._defaultImage )
				this._defaultImage.Reset();
			if ( null != this._scrollBottomImage )
				this._scrollBottomImage.Reset();
			if ( null != this._scrollTopImage )
				this._scrollTopImage.Reset();
			if ( null != this._xpSpacerImage )
				this._xpSpacerImage.Reset();
            // Clears the container's own StateBag too, but only if it has already been created.
            if (this._viewState != null)
			    this._viewState.Clear();
        }

		/// <summary>
		/// Called by the parent to initialize default data. 
		/// </summary>
        internal void SetDefaults()
		{
			// Applies defaults only to images that already exist. Images created later get the
			// same values from their getters through the flag set at the end. LeafItemImage,
			// BackgroundImage, ParentItemImage, DefaultImage and XPSpacerImage are not touched.
			if ( null != this._scrollTopDisabledImage )
				this._scrollTopDisabledImage.DefaultUrl = DefaultConstants.Urls.ScrollTopDisabledImage;

			if ( null != this._scrollBottomDisabledImage )
				this._scrollBottomDisabledImage.DefaultUrl = DefaultConstants.Urls.ScrollBottomDisabledImage;

			if ( null != this._subMenuImage )
			{
				this._subMenuImage.DefaultUrl = DefaultConstants.Urls.SubMenuImage;
				this._subMenuImage.DefaultAlternateText = SR.GetString("LD_UltraWebMenu_P_SubMenuImageAltDef");
			}

			if ( null != this._topLevelItemImage )
				this._topLevelItemImage.DefaultAlternateText = SR.GetString("LD_UltraWebMenu_P_TopLevelItemImageAltDef");

			if ( null != this._checkedImage )
				this._checkedImage.DefaultAlternateText = SR.GetString("LD_UltraWebMenu_P_CheckImageAltDef");

			if ( null != this._uncheckedImage )
				this._uncheckedImage.DefaultAlternateText = SR.GetString("LD_UltraWebMenu_P_UncheckImageAltDef");

			if ( null != this._scrollBottomImage )
				this._scrollBottomImage.DefaultUrl = DefaultConstants.Urls.ScrollBottomImage;

			if ( null != this._scrollTopImage )
				this._scrollTopImage.DefaultUrl = DefaultConstants.Urls.ScrollTopImage;

			// Setting the flag last has no effect on the images handled above, because each getter
			// checks the flag only when it creates an image.
			this.setDefaultsAlreadyCalled = true;
        }

        #region IStateManager

        /// <summary>
        /// Used by derived classes that need to store view state
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState
        {
            // Creates the StateBag lazily with case-sensitive keys (ignoreCase false). When the
            // container is already tracking, the new bag tracks at once.
            get
            {
                if (this._viewState == null)
                {
                    this._viewState = new StateBag(false);

                    if (this._isTrackingViewState)
                        ((IStateManager)this._viewState).TrackViewState();
                }

                return this._viewState;
            }
        }

        #region IStateManager Members

        /// <summary>
        /// Reports only the container's flag. Child images keep their own tracking state.
        /// </summary>
        bool IStateManager.IsTrackingViewState
        {
            get { return this._isTrackingViewState; }
        }

        /// <summary>
        /// A null saved state means nothing was stored, which matches SaveViewState returning null
        /// when every slot was empty.
        /// </summary>
        void IStateManager.LoadViewState(object savedState)
        {
            if (null != savedState)
                this.OnLoadViewState(savedState);
        }

        /// <summary>
        /// This method is called when LoadViewState has been invoked
        /// </summary>
        /// <param name="savedState">Previously saved state object.</param>
        protected virtual void OnLoadViewState( object savedState )
        {
            // Expects at least fourteen slots. Anything else, including a non-array, is ignored
            // without error. Extra trailing entries are allowed, which lets an override that
            // appends more entries still pass through here.
            object[] myState = savedState as object[];
            if ( null != myState && myState.Length >= 14 )
            {                
                // Each non-null slot is loaded through the property, not the field, so a missing
                // image is created first, with defaults and tracking applied. Null slots leave the
                // image uncreated.
                if ( null != myState[0] )
                    ((IStateManager)this.ViewState).LoadViewState(myState[0]);

                // The index order from 1 to 13 must match the order in which OnSaveViewState adds
                // the images. Any mismatch would load one image's state into another.
                if ( null != myState[1] )
                    ((IStateManager)this.ScrollTopDisabledImage).LoadViewState( myState[1] );

                if ( null != myState[2] )
                    ((IStateManager)this.ScrollBottomDisabledImage).LoadViewState( myState[2] );

                if ( null != myState[3] )
                    ((IStateManager)this.LeafItemImage).LoadViewState( myState[3] );

                if ( null != myState[4] )
                    ((IStateManager)this.BackgroundImage).LoadViewState( myState[4] );

                if ( null != myState[5] )
                    ((IStateManager)this.ParentItemImage).LoadViewState( myState[5] );

                if ( null != myState[6] )
                    ((IStateManager)SubMenuImage).LoadViewState(myState[6]);

                if ( null != myState[7] )
                    ((IStateManager)TopLevelItemImage).LoadViewState(myState[7]);

                if ( null != myState[8] )
                    ((IStateManager)CheckedImage).LoadViewState(myState[8]);

                if ( null != myState[9] )
                    ((IStateManager)UncheckedImage).LoadViewState(myState[9]);

                if ( null != myState[10] )
                    ((IStateManager)DefaultImage).LoadViewState(myState[10]);

                if ( null != myState[11] )
                    ((IStateManager)ScrollBottomImage).LoadViewState(myState[11]);

                if ( null != myState[12] )
                    ((IStateManager)ScrollTopImage).LoadViewState(myState[12]);

                if ( null != myState[13] )
                    ((IStateManager)XPSpacerImage).LoadViewState(myState[13]);                         
            }

        }

        /// <summary>
        /// Gathers the slots from OnSaveViewState and counts the ones that are not null. For
        /// example, if only CheckedImage changed, the array has fourteen entries with a value only
        /// at index 8, numValues is 1, and the array is returned. If all fourteen are null, null is
        /// returned so that the owner can leave this object out.
        /// </summary>
        object IStateManager.SaveViewState()
        {
            ArrayList list = new ArrayList();
            
            // The cast requires that OnSaveViewState, including any override, returns an
            // ArrayList. Any other IList would throw an InvalidCastException here.
            object[] retArray = ((ArrayList)OnSaveViewState(list)).ToArray();

            int numValues = retArray.Length;
            
            for (int i = 0; i < retArray.Length; i++)
        		if (null == retArray[i])
					numValues--;

			// The array is returned in full, nulls included, so that the slot indexes still line
			// up with OnLoadViewState.
			if (0 != numValues)
			    return retArray;
        		
           	return null;
        }

        /// <summary>
        /// This method is called when SaveViewState has been invoked
        /// </summary>
        protected virtual IList OnSaveViewState( IList stateList )
        {
            // Reading ViewState.Count goes through the property, which creates the StateBag if it
            // does not yet exist. An empty bag still saves as a null slot.
            object stateThisInstance = null;
            if (this.ViewState.Count > 0)
                stateThisInstance = ((IStateManager)this.ViewState).SaveViewState();
            // Slot 0 must come first, because OnLoadViewState reads the container's own state from
            // index 0.
            stateList.Add( stateThisInstance );

            // The null check uses the field so that images never created are not created just to
            // be saved. A null placeholder is still added to keep each later slot at its fixed
            // index.
            object stateScrollTopDisabledImage = null;
            if ( null != this._scrollTopDisabledImage )
                stateScrollTopDisabledImage = ((IStateManager)this.ScrollTopDisabledImage).SaveViewState();
            stateList.Add( stateScrollTopDisabledImage );

            object stateScrollBottomDisabledImage = null;
            if ( null != this._scrollBottomDisabledImage )
                stateScrollBottomDisabledImage = ((IStateManager)this.ScrollBottomDisabledImage).SaveViewState();
            stateList.Add( stateScrollBottomDisabledImage );

            object stateLeafItemImage = null;
            if ( null != this._leafItemImage )
                stateLeafItemImage = ((IStateManager)this.LeafItemImage).SaveViewState();
            stateList.Add( stateLeafItemImage );

            object stateBackgroundImage = null;
            if ( null != this._backgroundImage )
                stateBackgroundImage = ((IStateManager)this.BackgroundImage).SaveViewState();
            stateList.Add( stateBackgroundImage );

            object stateParentItemImage = null;
            if ( null != this._parentItemImage )
                stateParentItemImage = ((IStateManager)this.ParentItemImage).SaveViewState();
            stateList.Add( stateParentItemImage );

            object stateSubMenuImage = null;
            if ( null != this._subMenuImage )
                stateSubMenuImage = ((IStateManager)this.SubMenuImage).SaveViewState();
            stateList.Add( stateSubMenuImage );

            object stateTopLevelItemImage = null;
            if ( null != this._topLevelItemImage )
                stateTopLevelItemImage = ((IStateManager)this.TopLevelItemImage).SaveViewState();
            stateList.Add( stateTopLevelItemImage );

            object stateCheckedImage = null;
            if ( null != this._checkedImage )
                stateCheckedImage = ((IStateManager)this.CheckedImage).SaveViewState();
            stateList.Add( stateCheckedImage );

            object stateUncheckedImage = null;
            if ( null != this._uncheckedImage )
                stateUncheckedImage = ((IStateManager)this.UncheckedImage).SaveViewState();
            stateList.Add( stateUncheckedImage );

            object stateDefaultImage = null;
            if ( null != this._defaultImage )
                stateDefaultImage = ((IStateManager)this.DefaultImage).SaveViewState();
            stateList.Add( stateDefaultImage );

            object stateScrollBottomImage = null;
            if ( null != this._scrollBottomImage )
                stateScrollBottomImage = ((IStateManager)this.ScrollBottomImage).SaveViewState();
            stateList.Add( stateScrollBottomImage );

            object stateScrollTopImage = null;
            if ( null != this._scrollTopImage )
                stateScrollTopImage = ((IStateManager)this.ScrollTopImage).SaveViewState();
            stateList.Add( stateScrollTopImage );

            object stateXPSpacerImage = null;
            if ( null != this._xpSpacerImage )
                stateXPSpacerImage = ((IStateManager) this.XPSpacerImage).SaveViewState();
            // The thirteenth image fills slot 13, which brings the list to the fourteen entries
            // OnLoadViewState requires.
            stateList.Add( stateXPSpacerImage );

            // An override that calls this first and then appends keeps the base indexes intact,
            // and its extra entries come after slot 13.
            return stateList;
        }

        /// <summary>
        /// The flag is set before children are told to track, so images created during or after
        /// this call also start tracking through their getters.
        /// </summary>
        void IStateManager.TrackViewState()
        {
            this._isTrackingViewState = true;
            this.OnTrackViewState();
        }

        /// <summary>
        /// Starts tracking only on objects that exist now. Objects created later start tracking in
        /// their own getters, because the flag is already set.
        /// </summary>
        protected virtual void OnTrackViewState()
        {
            // The container's own StateBag, if present, must track as well, or values written to
            // it after this point would not be saved.
            if (this._viewState != null)
                ((IStateManager)this._viewState).TrackViewState();

            if ( null != this._scrollTopDisabledImage )
                ((IStateManager)this._scrollTopDisabledImage).TrackViewState();

            if ( null != this._scrollBottomDisabledImage )
                ((IStateManager)this._scrollBottomDisabledImage).TrackViewState();

            if ( null != this._leafItemImage )
                ((IStateManager)this._leafItemImage).TrackViewState();                

            if ( null != this._backgroundImage )
                ((IStateManager)this._backgroundImage).TrackViewState();                

            if ( null != this._parentItemImage )
                ((IStateManager)this._parentItemImage).TrackViewState();                

            if ( null != this._subMenuImage )
                ((IStateManager)this._subMenuImage).TrackViewState();

            if ( null != this._topLevelItemImage )
                ((IStateManager)this._topLevelItemImage).TrackViewState();

            if ( null != this._checkedImage )
                ((IStateManager)this._checkedImage).TrackViewState();

            if ( null != this._uncheckedImage )
                ((IStateManager)this._uncheckedImage).TrackViewState();

            if ( null != this._defaultImage )
                ((IStateManager)this._defaultImage).TrackViewState();

            if ( null != this._scrollBottomImage )
                ((IStateManager)this._scrollBottomImage).TrackViewState();

            if ( null != this._scrollTopImage )
                ((IStateManager)this._scrollTopImage).TrackViewState();

            if ( null != this._xpSpacerImage )
                ((IStateManager)this._xpSpacerImage).TrackViewState();                
        }

        #endregion 

        /// <summary>
        /// Holds the default URL values for the scroll and submenu images. SetDefaults and the
        /// getters read the same static fields, so changing a value here changes what both code
        /// paths apply.
        /// </summary>
        private class DefaultConstants
        {
            /// <summary>
            /// Only URL defaults are kept here. Default alternate texts come from SR.GetString
            /// resource keys instead.
            /// </summary>
            internal class Urls
            {
                /// <summary>
                /// Static readonly fields are set once per application domain and shared by every
                /// menu instance.
                /// </summary>
                public static readonly string SubMenuImage                  = string.Empty;
                public static readonly string ScrollTopImage                = string.Empty;
                public static readonly string ScrollBottomImage             = string.Empty;
                public static readonly string ScrollTopDisabledImage        = string.Empty;
                public static readonly string ScrollBottomDisabledImage     = string.Empty;
            }
        }

        #endregion
    }

    /// <summary>
    /// A custom ControlBuilder to optimize the parsing of the Navigator's aspx declaration
    /// </summary>
    public class NavControlBuilder : ControlBuilder
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the NavControlBuilder class.
        /// </summary>
        public NavControlBuilder()
        {
            
        }

        #endregion //Constructor
    }
}
