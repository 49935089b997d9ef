namespace Infragistics.WebUI.WebSchedule.Design
{
	using System;
	using Infragistics.WebUI.Design;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Reflection;

	#region WebScheduleInfoIDEditor

	/// <summary>
	/// An <see cref="IControlIDEditorConsumer">IControlIDEditorConsumer</see> that can be passed
	/// to the base <see cref="ControlIDEditorBase"/>.
	/// </summary>
	public class WebScheduleInfoIDEditor : ControlIDEditorBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public WebScheduleInfoIDEditor() : base( new ConsumerImpl() )
		{
		}

		#endregion Constructor

		#region ConsumerImpl

		/// <summary>
		/// Implementation of the <see cref="IControlIDEditorConsumer"/> 
		/// For this class.
		/// </summary>
		protected class ConsumerImpl : IControlIDEditorConsumer
		{
			/// <summary>
			/// Cached by GetControls and OnValueChanged. IsApplicable answers false until this is
			/// set.
			/// </summary>
			private WebScheduleViewBase webScheduleViewBase;
			private IsApplicablePredicate fnIsApplicable;

			public ConsumerImpl()
			{
				// The swap to isApplicableSubsequent is one-way. After the first match, every
				// later call for the life of this instance uses it.
				this.fnIsApplicable = new IsApplicablePredicate( this.isApplicableFirstMatch );
			}

			System.Type IControlIDEditorConsumer.BoundType
			{
				get
				{
					return typeof( WebScheduleViewBase );
				}
			}

			ControlCollection IControlIDEditorConsumer.GetControls( object target )
			{
				// The target must be a WebScheduleViewBase on a page, or the Page access throws.
				this.webScheduleViewBase = target as WebScheduleViewBase;
				return this.webScheduleViewBase.Page.Controls;
			}

			void IControlIDEditorConsumer.OnValueChanged( object target, string controlID )
			{
				// Compared by reference; the cast runs only when a different target arrives.
				if ( this.webScheduleViewBase != target )
					this.webScheduleViewBase = target as WebScheduleViewBase;
            
				// Returning early when the ID is unchanged keeps the form from being marked dirty.
				if ( this.webScheduleViewBase.WebScheduleInfoID.Equals( controlID ) )
					return;

				// Setting the value through its property descriptor, rather than directly, lets
				// the designer see the change.
				TypeDescriptor.GetProperties( this.webScheduleViewBase )[ "WebScheduleInfoID" ].SetValue( this.webScheduleViewBase, controlID );

				System.ComponentModel.Design.IDesignerHost designerHost = this.webScheduleViewBase.Site.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) ) as System.ComponentModel.Design.IDesignerHost;

				// Outside a designer host the value is still set, but the form is not marked
				// dirty.
				if ( designerHost != null )
				{
					DesignerBase designer = designerHost.GetDesigner( this.webScheduleViewBase ) as DesignerBase;

					if ( designer != null )
					{
						designer.OnComponentChanged( "MakeFormDirty", null );
					}
				}
			}

			/// <summary>
            /// Helper to determine whether or not the specified <see cref="Control"/> matches
            /// this <see cref="IControlIDEditorConsumer">consumer</see>.
            /// </summary>
            private bool isApplicable( Control control )
            {
                // Exact type match, so classes derived from WebScheduleInfo are not offered.
                Type type = control.GetType();
                Type compareTo = typeof(WebScheduleInfo);

                // Use == rather than or .Equals method for identity comparisons
                // because it's much faster.
                //
                return ( type == compareTo );
            }

			/// <summary>
            /// Used as the initial <see cref="IsApplicablePredicate"/> to compare a <see cref="Control"/>
            /// with this <see cref="IControlIDEditorConsumer"/> implementation.
            /// </summary>
            private bool isApplicableFirstMatch( Control control, int count, ref bool setSelected )
            {
                if ( this.isApplicable( control ) )
                {
                    // The first matching control is always selected, whatever its ID.
                    setSelected = true;
                    this.fnIsApplicable = new IsApplicablePredicate( this.isApplicableSubsequent );

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Delegate which will be invoked after one of the <see cref="Control"/>s has been flagged as 
            /// a match and can therefore set the value <b>setSelected</b> based on the <b>count</b> or by
            /// performing some other check against the specified <see cref="Control"/>. This is necessary
            /// because setting the selected flag for a control which doesn't have its UniqueID set yet
            /// will result in a null reference exception. By forcing the caller to wait until the <b>count</b>
            /// indicates that there is at least one other item in the list, the check can be performed
            /// safely.
            /// </summary>
            private bool isApplicableSubsequent( Control control, int count, ref bool setSelected )
            {
                if ( this.isApplicable( control ) )
                {
                    // Later matches are selected only when their ID equals the stored
                    // WebScheduleInfoID.
                    setSelected = control.ID == this.webScheduleViewBase.WebScheduleInfoID;

                    return true;
                }

                return false;
            }

			/// <summary>
            /// Returns true if the specified <see cref="Control"/> matches this consumer's criteria
            /// and optionally sets the <b>setSelected</b> boolean. The <b>count</b> specifies the zero-based
            /// index of the current <see cref="Control"/>.
            /// </summary>
            /// <param name="control"><see cref="Control"/> to be inspected to see if it matches the criteria for this consumer.</param>
            /// <param name="count">Zero-based index indicating the position of this <see cref="Control"/> in the list of all
            /// <see cref="Control"/> applicable to this consumer.</param>
            /// <param name="setSelected">Boolean value, which can be set if this control has applicable criteria to be
            /// used in setting this flag.</param>
            /// <returns>True if this <see cref="Control"/> meets the criteria for display on this consumer.</returns>
            bool IControlIDEditorConsumer.IsApplicable( Control control, int count, ref bool setSelected )
            {
				// Short-circuits while no target is cached, so the predicate swap cannot happen
				// before GetControls.
				return this.webScheduleViewBase != null && this.fnIsApplicable( control, count, ref setSelected );
            }

			#region IsApplicablePredicate

			/// <summary>
			/// sel is passed by ref so a predicate may set the selection flag. It stays unchanged
			/// when the predicate leaves it alone.
			/// </summary>
			private delegate bool IsApplicablePredicate( Control ctrl, int cnt, ref bool sel );

			#endregion IsApplicablePredicate
		}

		#endregion ConsumerImpl
	}

	#endregion WebScheduleInfoIDEditor
}
