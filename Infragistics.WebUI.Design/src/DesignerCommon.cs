using System;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// What DesignerBase and DataListDesignerBase share on their two framework bases: the Quick
	/// Design and About verbs, the Quick Design smart tag and the red error placeholder text.
	/// </summary>
	internal static class DesignerCommon
	{
		/// <summary>Quick Design first, About second.</summary>
		internal static DesignerVerbCollection CreateVerbs(EventHandler onQuickDesignClick, IUltraLicensedComponent component, out DesignerVerb quickDesignVerb)
		{
			DesignerVerbCollection verbs = new DesignerVerbCollection();
			quickDesignVerb = new DesignerVerb(SR.GetString("Quick_Design"), onQuickDesignClick);
			verbs.Add(quickDesignVerb);
			verbs.Add(new DesignerVerb(SR.GetString("About"), (sender, e) =>
			{
				if (component != null)
				{
					AboutDialog d = new AboutDialog(component);
					d.ShowDialog();
					d.Dispose();
				}
			}));
			return verbs;
		}

		/// <summary>The message of the error placeholder: a red line, the error, its help link and inner error.</summary>
		internal static string ErrorMessage(Exception e)
		{
			string message = "<p style=\"color:red\" >" + SR.GetString("ErrorMsg_DesignTimeHTML") + ".</p><p style=\"font-size:smaller\" >" + e.Message.Replace("\\n", "<br>");
			message = message + string.Format("<br><a href=\"{0}\" >{0}</a>", e.HelpLink);
			if (e.InnerException != null)
				message = message + "<br><span style='background:yellow'>" + e.InnerException.Message + "</span>";
			return message;
		}

		/// <summary>The Quick Design smart tag; the handler is asked for at click time, so overrides take effect.</summary>
		internal static DesignerActionListCollection CreateActionLists(System.ComponentModel.IComponent component, Action<object, EventArgs> onQuickDesignClick)
		{
			return new DesignerActionListCollection(new DesignerActionList[] { new DesignerBaseDesignerActionList(component, (sender, e) => onQuickDesignClick(sender, e)) });
		}
	}
}
