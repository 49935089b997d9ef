/*
 * Supplies design-time behaviour for the HTML editor control. Initialize checks the component's
 * type before base setup. The design-time HTML comes from the base class after the editor's
 * toolbar items are enumerated, and on error the exception text is shown as HTML. The smart-tag
 * panel gets one action list, created lazily and cached. Its quick-design entry routes back to
 * OnQuickDesignClick, which opens a PropertyBuilder on the component.
 */
namespace Infragistics.WebUI.WebHtmlEditor.Design
{
	using Infragistics.WebUI.WebHtmlEditor;
	using Infragistics.WebUI.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System;
	using System.Design;
	using System.Web;
	using System.ComponentModel.Design;
	using Infragistics.WebUI.Shared;
	using System.Windows.Forms.Design;
	using System.Collections;
	using System.Windows.Forms;
	public class WebHtmlEditorDesigner : DesignerBase
	{
		protected override void OnQuickDesignClick(object o, EventArgs e)
		{
			PropertyBuilder builder = new PropertyBuilder();
			builder.EditComponent(this.Component);
			return;
		}
		public override string GetDesignTimeHtml()
		{
			ControlCollection cc = ((System.Web.UI.Control)this.Component).Controls;
			if (this.Component is WebHtmlEditor)
			{
				WebHtmlEditor editor = ((WebHtmlEditor)this.Component);
				foreach (Infragistics.WebUI.WebHtmlEditor.BaseToolbarItem ti in (System.Collections.ArrayList)editor.Toolbar.Items)
				{
				}
			}
			return base.GetDesignTimeHtml();
		}
		protected override string GetEmptyDesignTimeHtml()
		{
			// Literal text shown on the design surface in place of an empty rendering.
			return "empty string returned";
		}
		protected override string GetErrorDesignTimeHtml(Exception e)
		{
			string msg = e.ToString();
			// Exception.ToString puts the message and each stack frame on separate CRLF lines, so
			// swapping in <br> keeps them apart when rendered as HTML.
			msg = msg.Replace("\r\n", "<br>");
			return msg;
		}
		public override void Initialize(IComponent component)
		{
			// Throws only when the component is neither a Control nor an INamingContainer.
			if (!(component is System.Web.UI.Control) && !(component is INamingContainer))
			{
				throw new ArgumentException("Component must be a container control.", "component");
			}
			// This cast throws InvalidCastException for any component that is not a WebHtmlEditor,
			// before base initialization runs.
			WebHtmlEditor c = (WebHtmlEditor)component;
			base.Initialize(component);
			return;
		}
		internal void RaiseChanged()
		{
			// Null member and old/new values report a general change to the whole component rather
			// than to one property.
			base.RaiseComponentChanged(null, null, null);
		}
		private DesignerActionListCollection actionLists;
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Built on first read and cached, so later reads return the same collection.
				if (actionLists == null)
				{
					this.actionLists = new DesignerActionListCollection(new DesignerActionList[] {new WebHtmlEditorDesigner.WebHtmlEditorActionList(this.Component, new EventHandler(this.OnQuickDesignClick))});
				}
				return actionLists;
			}
		}
		internal class WebHtmlEditorActionList : DesignerBaseDesignerActionList
		{
			internal WebHtmlEditorActionList(IComponent component, EventHandler onQuickDesign) : base(component, onQuickDesign)
			{
			}
			protected override bool EnableLoadPresets
			{
				get
				{
					return false;
				}
			}
		}
	}
}
