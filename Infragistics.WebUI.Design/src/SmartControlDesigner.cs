using System;
using System.ComponentModel.Design;
#if !POCKETPC
	using System.Drawing.Design;
#endif
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// SmartControlDesigner - A DesignerBase derived class that manages the editing of SmartWebControls 
	/// </summary>
	public abstract class SmartControlDesigner : DesignerBase
	{
		private SmartWebControl smartWebControl;
		private bool checkedCssStyle = false;
        private bool checkedWebConfig = false;
		private string currentfilename = null;

		/// <summary>
		/// Initializes a new instance of the SmartControlDesigner class
		/// </summary>
		public SmartControlDesigner()
		{
		}

		#region OnQuickDesignClick

		/// <summary>
		/// method to handle opening of the tabbed design dialog for the control with the corresponding control designer attached 
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		protected override void OnQuickDesignClick(object o, System.EventArgs e)
		{
			// the designer form
			SmartControlDesignerForm designerForm = null;

			// the designer transaction
			System.ComponentModel.Design.DesignerTransaction t=null;

			try
			{
				IDesignerHost dt = this.GetService(typeof (IDesignerHost)) as IDesignerHost;
				if(dt!=null)
				{
					// create a transaction
					t=dt.CreateTransaction("QuickDesign");
				}

				// we need to have a valid Control This will be implemented by the concrete Control and Designer
				designerForm = this.CreateQuickDesigner();

				// show the dialog parented on the IDE
				IUIService uiService = this.GetService(typeof (IUIService)) as IUIService;
				if(uiService != null)
				{
					uiService.ShowDialog(designerForm);
				}
				else
				{
					designerForm.ShowDialog();
				}
			}
			finally
			{
				// whatever happens complete the designer transaction
				if(t != null)
				{
					t.Commit();
				}

				if(designerForm!=null)
				{
					designerForm.Dispose();
				}

				designerForm = null;
			}		

		}

		#endregion //OnQuickDesignClick

		#region CreateQuickDesigner

		/// <summary>
		/// CreateQuickDesigner
		/// </summary>
		/// <returns></returns>
		protected virtual SmartControlDesignerForm CreateQuickDesigner() 
		{
			throw new System.Exception("Must override CreateQuickDesigner to return a new Form derived from SmartControlDesignerForm");
		}

		#endregion //CreateQuickDesigner


		#region GetDesignTimeHtml

		/// <summary>
		/// GetDesignTimeHtml
		/// </summary>
		/// <returns></returns>
		public override string GetDesignTimeHtml() 
		{
			// Cast the component to the SmartWebControl so that it can
			// be referred to elsewhere
			if(this.smartWebControl == null) 
			{
				this.smartWebControl = (SmartWebControl)this.Component;

			}

			string sNewStyleSheetFileName = this.smartWebControl.StyleSheetFileName;
			if( sNewStyleSheetFileName != this.currentfilename)
			{
				this.checkedCssStyle = false;
				this.currentfilename = sNewStyleSheetFileName;
			}
			if( sNewStyleSheetFileName==null || sNewStyleSheetFileName.Length == 0)
			{
				this.currentfilename = null;
			}

			// Check the style sheet once per file name
			if(!checkedCssStyle)
			{ 
				this.smartWebControl.CheckForCssStyleSheet();
			}

			checkedCssStyle= true;

			if( this.IsPresetPreview )
			{
				this.PostRequestInit(this.smartWebControl.ClientID, this.smartWebControl);
			}


			// Return the base results
			return base.GetDesignTimeHtml();
		}
		#endregion GetDesignTimeHtml

		#region PostRequestInit

		private void PostRequestInit(string id, IPostBackDataHandler recipient)
		{
			NameValueCollection nv = new NameValueCollection();
			string smartWebControleventSrc = id + "_Design";

			nv.Add(smartWebControleventSrc, "<DesignerRequest><Event name='Init'/></DesignerRequest>");
			recipient.LoadPostData(smartWebControleventSrc, nv);
		}

		#endregion // PostRequestInit
	} // end class SmartControlDesigner
}
