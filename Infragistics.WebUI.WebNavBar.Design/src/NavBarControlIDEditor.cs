/*
 * Lets a designer pick which UltraWebGrid on the page a WebNavBar is bound to, and writes the
 * chosen control's ID to the bar's GridID. ConsumerImpl supplies the base editor with the bound
 * type, the page's controls, a filter for candidate controls and a callback for the chosen ID.
 * GetControls or OnValueChanged must run before IsApplicable, because they set the shared navBar
 * field and IsApplicable rejects everything while it is null.
 */
using System;
using System.Web.UI;
using System.ComponentModel.Design;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.WebNavBar.Design
{
	#region NavBarControlIDEditor
	public class NavBarControlIDEditor : ControlIDEditorBase
	{
		public NavBarControlIDEditor() : base (new ConsumerImpl())
		{
		}

		/// <summary>
		/// An IControlIDEditorConsumer for UltraWebGrid
		/// </summary>
		protected class ConsumerImpl : IControlIDEditorConsumer
		{
			/// <summary>
			/// Set from the target in GetControls and OnValueChanged; IsApplicable returns false
			/// until it is set.
			/// </summary>
			private WebNavBar navBar;
 			
			// Build this predicate on the fly so we can handle the case when
			// no item is selected by setting one of the items as selected.
			private IsApplicablePredicate fnIsApplicable;

			public ConsumerImpl()
			{
				// Starts in first-match mode; the first UltraWebGrid that is found swaps this to
				// isApplicableSubsequent.
				this.fnIsApplicable = new IsApplicablePredicate (this.isApplicableFirstMatch);
			}

			Type IControlIDEditorConsumer.BoundType
			{
				get
				{
					return typeof (WebNavBar);
				}
			}

			ControlCollection IControlIDEditorConsumer.GetControls (object target)
			{
				this.navBar = target as WebNavBar;
				return this.navBar.Page.Controls;
			}

			void IControlIDEditorConsumer.OnValueChanged(object target, string controlID)
			{
				this.navBar = target as WebNavBar;
                
				this.navBar.GridID = controlID;
			}

			private bool isApplicable (Control control)
			{
				// The exact runtime type must match, so a class derived from UltraWebGrid is not
				// offered.
				Type ctlType = control.GetType();
				Type applicable = typeof (Infragistics.WebUI.UltraWebGrid.UltraWebGrid);
				return ctlType == applicable;
			}

			private bool isApplicableFirstMatch (Control control, int count, ref bool setSelected)
			{
				if (isApplicable(control))
				{
					// Upcoming UltraWebGrids will not be the first one.
					// subsequent UltraWebGrids will be considered
					setSelected = true;
					this.fnIsApplicable = new IsApplicablePredicate(this.isApplicableSubsequent);
					return true;
				}
				return false;
			}

			private bool isApplicableSubsequent (Control control, int count, ref bool setSelected)
			{
				if (isApplicable(control))
				{
					// After the first grid, a grid is marked selected only when its ID equals the
					// bar's current GridID.
					setSelected = (control.ID == this.navBar.GridID);
					return true;
				}
				return false;
			}

			bool IControlIDEditorConsumer.IsApplicable (Control control, int count, ref bool setSelected)
			{
				return (null != this.navBar && this.fnIsApplicable.Invoke(control, count, ref setSelected));
			}

			private delegate bool IsApplicablePredicate(Control ctrl, int cnt, ref bool sel);	
		}
	}

	#endregion NavBarControlIDEditor
}
