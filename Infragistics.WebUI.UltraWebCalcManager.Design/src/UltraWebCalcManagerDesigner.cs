/*
 * Design-time support for the web calc manager. It allows one instance per form, shows an error
 * placeholder for any extra instance, and keeps other components linked to the manager as they are
 * added, removed or renamed. Initialize subscribes to the component change service only when this
 * is the sole instance, and Dispose unsubscribes. A rename sets the matching CalcSettings key to
 * the new name and remembers the component; a later change to that component's ID member marks the
 * tag dirty and redraws. Before persisting, settings that report nothing to serialize are removed
 * from the collection.
 */
using System;
using System.Text; 
using System.ComponentModel; 
using System.ComponentModel.Design; 
using System.Collections; 
using System.Windows.Forms.Design; 
using System.Web.UI; 
using System.Windows.Forms; 
using System.Web.UI.Design;

using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.Shared; 
using Infragistics.WebUI.UltraWebCalcManager; 

namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	/// <summary>
	/// Provides design-time support for the UltraWebCalcManager component.
	/// </summary>
	public class UltraWebCalcManagerDesigner :  System.Web.UI.Design.ControlDesigner
	{
		public UltraWebCalcManagerDesigner()
		{
		}

		/// <summary>
		/// Set by OnComponentRename when a renamed component has settings. OnTargetComponentChanged
		/// acts only on changes to this component, and clears it once the ID change arrives.
		/// </summary>
		private IComponent tempReferenceToNameChangedComponent = null;
		
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			// A second instance gets no change handlers and renders only the error placeholder
			// from GetDesignTimeHtml.
			if (!IsOnlyInstanceOnForm)
			{
				markedForDeath = true; 
				return; 
			}

			IComponentChangeService ccs = this.GetService(typeof(IComponentChangeService )) as IComponentChangeService; 
			if( ccs != null )
			{
				ccs.ComponentAdded += new ComponentEventHandler(OnComponentAdded); 
				ccs.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved); 
				ccs.ComponentRename += new ComponentRenameEventHandler(OnComponentRename); 
				ccs.ComponentChanged += new ComponentChangedEventHandler(OnTargetComponentChanged); 
			}
		}

		private bool IsOnlyInstanceOnForm 
		{ 
			get
			{
				IDesignerHost dh = GetService(typeof(IDesignerHost)) as IDesignerHost; 
				// While the host is loading, the check is skipped and true is returned, so
				// instances loaded from existing markup are not flagged.
				if (dh != null && !dh.Loading) 
				{ 
					ComponentCollection peers = dh.Container.Components; 
					foreach (IComponent comp in peers) 
					{ 
						// Any other component of the same type, or of a type derived from it,
						// counts as a second instance, and it is kept in onlyInstance.
						if (this.Component.GetType().IsInstanceOfType(comp) && comp != this.Component)
						{ 
							onlyInstance = comp; 
							return false; 
						} 
					} 
				} 
				return true; 
			}
		} 

        private DesignerVerbCollection verbs; 
        /// <summary>
        /// Ensures ForceOnLoad runs at most once per designer, on the first design-time render.
        /// </summary>
        private bool forcedLoad; 
        private bool markedForDeath; 
        private IComponent onlyInstance; 

		/// <summary>
		/// Gets the design-time verbs supported by the component that is associated with the designer.
		/// </summary>
		/// <remarks>This property provides access to the verbs listed in the Visual Studio component
		/// designer's Commands menu. </remarks>
		/// <value>A List containing all the design-time verbs supported by the
		/// component that is associated with this designer.</value>
		public override DesignerVerbCollection Verbs
		{ 
			get
			{ 
				// Built once on first access, holding a single About verb.
				if (verbs == null)
				{
					verbs = new DesignerVerbCollection();
					verbs.Add(new DesignerVerb(SR.GetString("About"), new EventHandler(ShowAboutBox))); 
				}
				return verbs; 
			}
		}

		/// <summary>
		/// Returns the HTML used to represent the control at design time.
		/// </summary>
		/// <returns>The design-time HTML for the control.</returns>
		public override string GetDesignTimeHtml() 
		{ 
			// The placeholder shows a red heading followed by the localized single-instance
			// message with the component's type name filled in.
			if (markedForDeath)
			{
				string html = @"<p style=""color:red"" >Error Creating Control:</p>"; 
				return CreatePlaceHolderDesignTimeHtml( html + 
					"<span style='background:yellow'>" + 
					SR.GetString("LE_LimitedToSingleInstance", this.Component.GetType().Name) + "</span>" );
			}

			if (!forcedLoad)
			{
				IDesignInfo info = this.Component as IDesignInfo;
				if (info != null)
					info.ForceOnLoad();
				forcedLoad = true; 
			}
			return base.GetDesignTimeHtml(); 
		}

		private void ShowAboutBox(object sender, EventArgs e)
		{
			IUltraLicensedComponent component = this.Component as IUltraLicensedComponent;
			if (component != null)
			{
				AboutDialog aboutDialog = new AboutDialog(component);
				aboutDialog.ShowDialog();
				aboutDialog.Dispose();
			}
		} 

		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);
		}

   

		/// <summary>
		/// Removing handlers that were never added, as for a marked instance, has no effect.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			IComponentChangeService _iComponentChangeService =  this.GetService(typeof(IComponentChangeService )) as IComponentChangeService; 
			if(_iComponentChangeService != null)
			{
				_iComponentChangeService.ComponentAdded-=new ComponentEventHandler(OnComponentAdded); 
				_iComponentChangeService.ComponentRemoved-=new ComponentEventHandler(OnComponentRemoved); 
				_iComponentChangeService.ComponentRename-=new ComponentRenameEventHandler(OnComponentRename); 
				_iComponentChangeService.ComponentChanged-=new ComponentChangedEventHandler(OnTargetComponentChanged); 
			}
			base.Dispose(disposing); 
		}

		/// <summary>
		/// Returns true when any component in the site's container has a templated designer in
		/// template mode. The add, remove and rename handlers then leave participants unchanged.
		/// </summary>
		private bool IsTemplateOpen(ISite site)
		{
			IDesignerHost dh = site.GetService(typeof(IDesignerHost)) as IDesignerHost; 
			if (dh != null && site.Container != null)
			{
				ComponentCollection peers = site.Container.Components;
				foreach(IComponent comp in peers)
				{
					IDesigner designer = dh.GetDesigner(comp); 
					if (designer != null)
					{
						TemplatedControlDesigner temDesigner = designer as TemplatedControlDesigner;
						if (temDesigner != null)
							if (temDesigner.InTemplateMode)
								return true; 
					}
				}
			}
			return false;
		}
		
		private void OnComponentAdded(object sender, ComponentEventArgs e)
        {         
			IUltraCalcParticipant participant = e.Component as IUltraCalcParticipant; 
			if (participant != null)
			{
				// A component without a site is linked directly; one with a site is linked only
				// while no template is being edited.
				if (e.Component.Site == null || !IsTemplateOpen(e.Component.Site))
					participant.CalcManager = this.Component as IUltraCalcManager; 
			}
			else
			{
				//Check to see if the component that was added is a LibraryPackage
				// If so set the CalcManager here.

				UltraCalcUserDefinedLibraryBase libPackage = e.Component as UltraCalcUserDefinedLibraryBase;
				if (libPackage != null)
					libPackage.CalcManager = this.Component as UltraWebCalcManager;
			}
        }

		private void OnComponentRemoved(object sender, ComponentEventArgs e)
		{     
			IUltraCalcParticipant participant = e.Component as IUltraCalcParticipant; 
			UltraWebCalcManager base_Calc = this.Component as UltraWebCalcManager;
			
			if (base_Calc != null)
			{
				System.Web.UI.Control ctrl = e.Component as System.Web.UI.Control;
				if (ctrl != null)
				{
					// Clears the settings of the removed control only when the manager can extend
					// it and it is not itself an instance of this manager's type.
					if (!this.Component.GetType().IsInstanceOfType(e.Component) && ((IExtenderProvider)base_Calc).CanExtend(e.Component) )
						base_Calc.SetCalcSettings(ctrl, null); 
				}
			}
			if (participant != null)
			{
				if (e.Component.Site == null || !IsTemplateOpen(e.Component.Site))
					participant.CalcManager = null; 
			}
		}     
    
        private void OnTargetComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // Ignores any change that is not on the component remembered by the last rename, or
            // that names no member.
            if (e.Component != tempReferenceToNameChangedComponent || e.Member==null || e.Member.Name==null || e.Member.Name.Length == 0)
            return;

            if (e.Member.Name == "ID") 
            {
                tempReferenceToNameChangedComponent = null;
                // Marks the designer tag as changed, then redraws the control.
                Tag.SetDirty(true);
                UpdateDesignTimeHtml(); 
            }
        }

		private void OnComponentRename(object sender, ComponentRenameEventArgs e)
		{
			UltraWebCalcManager base_Calc = this.Component as UltraWebCalcManager;
			// Throws with a localized message when the designed component is not an
			// UltraWebCalcManager.
			if (base_Calc == null )
				throw new InvalidCastException( SR.GetString("LE_Rename_CopyLocalSetTrueOnAssyRef"));

			// Settings are looked up by the old name. For example, renaming "TextBox1" to
			// "TextBox2" sets that entry's Key to "TextBox2" and returns before the participant
			// branch.
			if(base_Calc.CalcSettingsCollection.Contains(e.OldName))
			{
				this.tempReferenceToNameChangedComponent = e.Component as IComponent;
				CalcSettings settings = base_Calc.CalcSettingsCollection[e.OldName];
				settings.Key = e.NewName;
				return;
			}
			else
			{
				// Participants that have no settings get RecreateReference called, unless they
				// have a site and a template is being edited.
				if (e.Component is IUltraCalcParticipant)
				{
					IComponent comp = e.Component as IComponent;
					if (comp != null)
					{
						if(comp.Site == null || !this.IsTemplateOpen(comp.Site))
							((IUltraCalcParticipant)e.Component).RecreateReference();
					}
				}
			}
		}

		/// <summary>
		/// Throws InvalidOperationException with the single-instance message when another instance
		/// of the type exists. Like IsOnlyInstanceOnForm, it skips the check while the host is
		/// loading.
		/// </summary>
		private void EnforceSingleInstance()
		{
			IDesignerHost dh = GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (dh != null && !dh.Loading)
			{
				ComponentCollection peers = dh.Container.Components;
				foreach (IComponent comp in peers)
				{
					if (this.Component.GetType().IsInstanceOfType(comp) && comp != this.Component )
					{
						throw new InvalidOperationException(SR.GetString("LE_LimitedToSingleInstance", this.Component.GetType().Name)); 
					}
				}
			}
		}

        public override string GetPersistenceContent() 
        { 
            UltraWebCalcManager calcMgr = this.Component as Infragistics.WebUI.UltraWebCalcManager.UltraWebCalcManager; 
            if (calcMgr != null && calcMgr.CalcSettingsCollection != null) 
            { 
                Queue doNotShow = new Queue();  
                foreach ( CalcSettings calcSettings in calcMgr.CalcSettingsCollection)   
                { 
                    // Settings are queued first and removed after the loop, so the collection is
                    // not changed while it is being enumerated. The removal changes the
                    // component's own collection before the base class builds the content.
                    if (!calcSettings.ShouldSerialize())
                        doNotShow.Enqueue(calcSettings); 
                } 
                while (doNotShow.Count > 0) 
                { 
                    CalcSettings settings = doNotShow.Dequeue() as CalcSettings; 
                    if (settings != null) 
                        calcMgr.CalcSettingsCollection.Remove(settings);  
                } 
            } 
            return base.GetPersistenceContent(); 
        } 

	}
}
