using System ;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms ;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Web ;
using System.Security.Permissions;
using System.Security;

using Infragistics.WebUI.Misc;
using Infragistics.WebUI.WebControls;
using Infragistics.Win;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;



namespace Infragistics.WebUI.Misc.Design
{
	/// <summary>
	/// Type Name: PanelDesigner
	/// Base class: Infragistics.WebUI.Design.DesignerBase
	/// Description: Implements a designer for the Infragistics WebPanel
	/// that will show an editable template area.
	/// </summary>
	public class PanelDesigner : DesignerBase
	{
		private DesignerActionListCollection _ActionLists;

		/// <summary>
		/// Initializes a new PanelDesigner.
		/// </summary>
		public PanelDesigner() : base()
		{
			
		}

		/// <summary>
		/// Override for the base's OnQuickDesignClick.
		/// Handles the event that brings up the base's QuickDesign dialog.
		/// </summary>
		/// <param name="o">Object that raised the event.</param>
		/// <param name="e">An EventArgs that contains no event data.</param>
		protected override void OnQuickDesignClick(object o, EventArgs e)
		{
			// The dialog is shown inside a designer transaction so the changes it makes can be
			// undone as a single unit; the transaction is committed even when the dialog throws.
			QuickDesignDialog dialog = null;
			DesignerTransaction trans = null;
			try
			{
				IDesignerHost host = GetService(typeof(IDesignerHost) ) as IDesignerHost;
				if (host != null)
				{
					trans = host.CreateTransaction("QuickDesign"); 
				}        
				dialog = new QuickDesignDialog(base.Component as System.Web.UI.Control, this, Component.GetType().Name);
				// IUIService is preferred so the dialog is parented to the host window; a plain
				// ShowDialog is the fallback when that service is absent.
				System.Windows.Forms.Design.IUIService uiSvc = GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
				if (uiSvc != null)
				{
					uiSvc.ShowDialog(dialog);
				}
				else
				{    
					dialog.ShowDialog();
				}
				
		 
			}
			finally
			{
				if (trans != null)
				{
					trans.Commit();
				}
           
				if (dialog != null)
				{
					dialog.Dispose();
				}
				
				dialog = null;
			}
		}

		private Infragistics.WebUI.WebControls.WebPanelBase Panel
		{
			get
			{
				return Component as Infragistics.WebUI.WebControls.WebPanelBase ;
			}
		}
	
		/// <summary>
		/// Override for BaseClass's Initialize, inorder to specify that the Text is 
		/// multiTemplate editing.
		/// </summary>
		/// <param name="component">The WebPanel or the Panel</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			// Template editing must be switched on after base initialization, or the editable
			// regions are not offered.
			base.SetViewFlags( ViewFlags.TemplateEditing , true );    

		}

		/// <summary>
		/// Provides the content for Editing the TemplateArea and the panel Header Text.
		/// </summary>
		/// <param name="region">Either the TemplateArea or the HeaderText region</param>
		/// <returns>the persisted template or the header text</returns>
		public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
		{
			// Region names must match the ones created in GetDesignTimeHtml: "TemplateArea",
			// "HeaderText" and "ImageButton".
			if (region.Name == "TemplateArea")
			{

				// A missing or empty template yields an empty string, so the region opens blank.
				IDesignerHost host = (IDesignerHost)Component.Site.GetService(typeof(IDesignerHost));
				if (host != null)
				{
					ITemplate template = null;
				
					template = Panel.Template ;

					if (template != null)
					{
						return ControlPersister.PersistTemplate(template, host);
					}
				}
			}
			else if (region.Name == "HeaderText")
			{
				// This cast assumes only a WebPanel has a HeaderText region, which holds because
				// GetDesignTimeHtml adds that region for WebPanel alone.
				return ((WebPanel)Component).Text;
			}
			return string.Empty;
		}

		/// <summary>
		/// Parses the individual region's into Persitent and updates them.
		/// </summary>
		/// <param name="region">either the TemplateArea or the HeaderText</param>
		/// <param name="content">the individual string representation of the text</param>
		public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
		{
			if (region.Name == "TemplateArea")
			{
				// Clearing the region removes the template entirely instead of storing an empty
				// one.
				if (content == null || content.Length == 0)
				{
					Panel.Template = null;
					return;
				}
				IDesignerHost host = (IDesignerHost)Component.Site.GetService(typeof(IDesignerHost));
				if (host != null)
				{
					// Content that parses to null leaves the existing template as it is.
					ITemplate template = ControlParser.ParseTemplate(host, content);
					if (template != null)
					{
						Panel.Template = template ;
					}
				}
			}
			else if (region.Name == "HeaderText")
			{
				// The warning only alerts the developer; the text is still saved, server tags
				// included. The check matches only that exact double-quoted, lowercased form.
				if(content.ToLower().Contains("runat=\"server\""))
					MessageBox.Show("Server controls are not supported in the header. Please Remove.","Warning",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				
				// Setting the value through the property descriptor, not the property itself,
				// raises component-change notifications so the edit reaches the markup and undo.
				TypeDescriptor.GetProperties(Component)["Text"].SetValue(Component, content);
			}
		}

		/// <summary>
		/// This method is overidden in order to handle the user clicking the ImageButton
		/// that toggles the Expanded state.
		/// </summary>
		/// <param name="e">A DesignerRegionMouseEventArgs that supplies the region info.</param>
		protected override void OnClick( DesignerRegionMouseEventArgs e )
		{
			// Clicking the expand image toggles Expanded through the property descriptor so the
			// change persists; the click still goes to the base afterwards.
			if (e.Region != null && e.Region.Name == "ImageButton")
			{
				bool val = ((WebPanel)Component).Expanded;
				TypeDescriptor.GetProperties(Component)["Expanded"].SetValue(Component, !val);
			}
			base.OnClick(e);
		}

		/// <summary>
		/// Returns Designer HTML (UPLEVEL) for the WebPanel or Panel in Design Mode.
		/// Utilitizes the EditableDesignerRegion for editing the Template and Text areas
		/// of WebPanel and Panel.  WebPanel has another DesignerRegion for the expand
		/// button.
		/// </summary>
		/// <param name="regions">The DesignerRegionCollection that the designer will return with the html.</param>
		/// <returns>Appended HTML Return .</returns>
		public override string GetDesignTimeHtml(DesignerRegionCollection regions)
		{
			Infragistics.WebUI.WebControls.WebPanelBase panel = Component as Infragistics.WebUI.WebControls.WebPanelBase;
			// The template region is always added; the header and image-button regions are added
			// only for WebPanel, since the plain panel has no header.
			regions.Add(new EditableDesignerRegion(this, "TemplateArea", false));
				
			if (panel is WebPanel)
			{
				regions.Add(new EditableDesignerRegion(this, "HeaderText", false));

				regions.Add(new DesignerRegion(this,"ImageButton"));
			}
			

			return base.GetDesignTimeHtml (regions);
		}

	
		/// <summary>
		/// Return the list of supported task list verbs.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// The action list is built once and cached for the designer's lifetime.
				if (this._ActionLists == null)
				{
					this._ActionLists = new DesignerActionListCollection(new DesignerActionList[] { new WebPanelActionList(this.Component, new EventHandler(this.OnQuickDesignClick), this) });
				}

				return this._ActionLists;
			}
		}

		/// <summary>
		/// Underlying Designer ActionList object for the <see cref="WebPanel"/> control
		/// </summary>
		internal class WebPanelActionList : DesignerBaseDesignerActionList
		{
			#region Private Members
			
			
			PanelDesigner _panelDesigner;
			
			#endregion Private Members

			#region Constructor

			/// <summary>
			/// Initializes a new WebPanelActionList
			/// </summary>
			/// <param name="component">An IComponent</param>
			/// <param name="onQuickDesign">EventHandler delegate</param>
			/// <param name="designer">The owning PanelDesigner</param>
			public WebPanelActionList(IComponent component, EventHandler onQuickDesign, PanelDesigner designer) : base(component, onQuickDesign)
			{
				_panelDesigner = designer;
			}

			#endregion Constructor

			#region GetSortedActionItems Method
			
			/// <summary>
			/// Generates the properties for the <see cref="WebPanel"/> <see cref="DesignerActionList">ActionList</see>
			/// </summary>
			/// <returns>A typed <see cref="DesignerActionItemCollection"/></returns>
			public override DesignerActionItemCollection GetSortedActionItems()
			{
				DesignerActionItemCollection col = base.GetSortedActionItems();        

				#region Panel Properties

				// ExpandEffect is offered only for WebPanel; Text is shown for every panel type.
				col.Add(new DesignerActionHeaderItem(SR.GetString("WebPanel_ALH_Properties")));

				if (this.Component is WebPanel)
				{
					col.Add(new DesignerActionPropertyItem("ExpandEffect",
														   SR.GetString("WebPanel_ALI_ExpandEffect"),
														   SR.GetString("WebPanel_ALH_Properties"),
														   SR.GetString("WebPanel_ALD_ExpandEffect")
												  ));	
				}
				
				col.Add(new DesignerActionPropertyItem("Text", 
												   SR.GetString("WebPanel_ALI_Text"), 
												   SR.GetString("WebPanel_ALH_Properties"), 
												   SR.GetString("WebPanel_ALD_Text")
											));	
  
				#endregion Panel Properties

				return col;
			}

			#endregion GetSortedActionItems Method

			#region Properties

			/// <summary>
			/// Gets/sets the text for <see cref="WebPanel"/>
			/// </summary>
			public string Text
			{
				get 
				{
					// These properties read and write through the property descriptors so
					// smart-tag edits are recorded like edits made in the property grid.
					return (string)TypeDescriptor.GetProperties(this.Component)["Text"].GetValue(this.Component);
				}
				set
				{
					TypeDescriptor.GetProperties(this.Component)["Text"].SetValue(this.Component, value);
				}
			}

			/// <summary>
			/// Gets/sets the ExpandEffect for <see cref="WebPanel"/>
			/// </summary>
			public ExpandEffect ExpandEffect
			{
				get
				{
					return (ExpandEffect)TypeDescriptor.GetProperties(this.Component)["ExpandEffect"].GetValue(this.Component);
				}
				set
				{
					TypeDescriptor.GetProperties(this.Component)["ExpandEffect"].SetValue(this.Component, value);	
				}
			}

			#endregion Properties
		}


	}




}
