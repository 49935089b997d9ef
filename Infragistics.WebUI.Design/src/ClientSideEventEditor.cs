using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Text.RegularExpressions;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Drop-down editor of a client-side event property (the name of a JavaScript handler): lists
	/// the functions already in the page's script block and a new handler named
	/// &lt;control&gt;_&lt;event&gt;. Picking the new handler writes its empty function, with the
	/// arguments the property's ClientSideEventArguments attribute names, into the page's script
	/// block and shows it in the HTML view (both through the page's designer).
	/// </summary>
	public class ClientSideEventEditor : UITypeEditor
	{
		private static readonly Regex FunctionName = new Regex(@"function\s+([A-Za-z_$][\w$]*)\s*\(");

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context == null || context.PropertyDescriptor == null || provider == null)
				return value;
			IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (edSvc == null)
				return value;

			IComponent component = GetComponent(context, provider);
			DesignerHelper helper = null;
			IDesignerHost host = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host != null && component != null)
				helper = DesignerHelper.GetIntegrationHelper(host.GetDesigner(component) as System.Web.UI.Design.ControlDesigner, null);

			string newHandler = (component != null && component.Site != null ? component.Site.Name : "Control") + "_" + context.PropertyDescriptor.Name;
			ListBox list = new ListBox { BorderStyle = BorderStyle.None };
			foreach (string name in GetFunctionNames(helper))
				list.Items.Add(name);
			if (!list.Items.Contains(newHandler))
				list.Items.Insert(0, newHandler);
			list.SelectedItem = value as string;
			list.Click += (s, e) => edSvc.CloseDropDown();
			edSvc.DropDownControl(list);

			string picked = list.SelectedItem as string;
			if (picked == null)
				return value;
			if (picked == newHandler && helper != null && !GetFunctionNames(helper).Contains(newHandler))
			{
				helper.AddScriptBlockToDocument(GetHandlerText(newHandler, context.PropertyDescriptor));
				DesignerHelper.SwitchToHtmlViewAndSelectFunction(provider, newHandler, null);
			}
			return picked;
		}

		/// <summary>The empty handler function, e.g. "function WebPanel1_ExpandedStateChanging(oWebPanel, oEvent){...}".</summary>
		internal static string GetHandlerText(string name, PropertyDescriptor property)
		{
			ClientSideEventArgumentsAttribute arguments = property.Attributes[typeof(ClientSideEventArgumentsAttribute)] as ClientSideEventArgumentsAttribute;
			return "function " + name + "(" + (arguments == null ? string.Empty : arguments.Arguments) + ")\r\n{\r\n\t//Add code to handle your event here.\r\n}";
		}

		/// <summary>The names of the functions in the page's scripts.</summary>
		internal static ArrayList GetFunctionNames(DesignerHelper helper)
		{
			ArrayList names = new ArrayList();
			ScriptNodeCollection nodes = helper == null ? null : helper.GetScriptNodes();
			if (nodes != null)
				foreach (ScriptNode node in nodes)
					if (node.Text != null)
						foreach (Match match in FunctionName.Matches(node.Text))
							names.Add(match.Groups[1].Value);
			return names;
		}

		/// <summary>The control whose events are edited: the instance, or the selected component for an events object.</summary>
		private static IComponent GetComponent(ITypeDescriptorContext context, IServiceProvider provider)
		{
			IComponent component = context.Instance as IComponent;
			if (component != null)
				return component;
			ISelectionService selection = provider.GetService(typeof(ISelectionService)) as ISelectionService;
			return selection == null ? null : selection.PrimarySelection as IComponent;
		}
	}
}
