using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.Win.UltraWinTree;

namespace DesignHost
{
	/// <summary>
	/// What the host opens of the design base (Infragistics.WebUI.Design): its editors on components the host can make,
	/// and its dialogs, panes and pages that need no designer.
	/// </summary>
	public static class DesignBaseEntries
	{
		public static void AddTo(IDictionary<string, Action<Host>> entries)
		{
			// The Style editor on a control's style: Cancel restores the style as it was.
			entries["style"] = host => host.EditValue(new StyleEditor(), host.Add(new StyledControl(), "StyledControl1"), "ControlStyle");
			// The About box editor on a component that carries no licence.
			entries["about-editor"] = host => host.EditValue(new Infragistics.WebUI.Shared.AboutDialogEditor(), host.Add(new AboutComponent(), "Component1"), "About");
			// The data type drop-down.
			entries["datatype"] = host => host.EditValue(new DataTypeUITypeEditor(), host.Add(new TypedComponent(), "Column1"), "DataType");
			// The client-side event editor on an events property (no page designer here: it names the handler only).
			entries["clientevent"] = host => host.EditValue(new ClientSideEventEditor(), host.Add(new EventsComponent(), "WebPanel1"), "ExpandedStateChanging");
			// The linked refresh panel ID editor on a page holding panels.
			entries["linkedrefresh"] = host =>
			{
				RefreshHolder holder = host.Add(new RefreshHolder(), "Holder1");
				holder.Controls.Add(new CallBackPanel { ID = "Panel1" });
				holder.Controls.Add(new CallBackPanel { ID = "Panel2" });
				host.EditValue(new LinkedRefreshControlIDEditor(), holder, "LinkedRefreshControlID");
			};
			// The control ID editor on a consumer listing the page's text boxes.
			entries["controlid"] = host =>
			{
				RefreshHolder holder = host.Add(new RefreshHolder(), "Holder1");
				holder.Controls.Add(new System.Web.UI.WebControls.TextBox { ID = "TextBox1" });
				holder.Controls.Add(new System.Web.UI.WebControls.Label { ID = "Label1" });
				holder.Controls.Add(new System.Web.UI.WebControls.TextBox { ID = "TextBox2" });
				host.EditValue(new ControlIDEditorBase(new TextBoxConsumer()), holder, "LinkedRefreshControlID");
			};
			// The Quick Designer's layout, with no control (Control Settings shows an empty grid).
			entries["quickdesigner"] = host => host.ShowDialog(new DesignerBaseForm());
			entries["smartdesigner"] = host => host.ShowDialog(new SmartControlDesignerForm());
			// Save a red control's look or behavior as a preset, into Presets/Web/PresetControl beside the design base.
			entries["presetoptions"] = host => host.ShowDialog(new PresetsOptionsDialog(host.Add(new PresetControl { ID = "Control1", BackColor = System.Drawing.Color.Red, ToolTip = "A tip" }, "Control1"), Infragistics.WebUI.PresetType.All, PresetsPlatform.Web));
			entries["csslink"] = host => host.ShowDialog((Form)Activator.CreateInstance(typeof(DesignerBaseForm).Assembly.GetType("Infragistics.WebUI.Design.CssLinkDialog"), true));
			entries["csssettings"] = host => host.ShowDialog(new CssPresetSettingsDialog(true, false));
			entries["cssnolink"] = host => host.ShowDialog(new CSSCannotAddLinkDialog("<link href=\"ig_res/Default/ig_shared.css\" type=\"text/css\" rel=\"stylesheet\" />"));
			entries["preferences"] = host => host.ShowDialog(new PreferencesForm(typeof(System.Web.UI.WebControls.Panel)));
			entries["folder"] = host => host.ShowDialog(new Infragistics.WebUI.Design.FolderBrowserDialog { InitialDirectory = new PresetsManager().WebPresetsFolder.FullName });
			// The appearance browser of a style set, with the preview of a piece of HTML.
			entries["appearances"] = host =>
			{
				AppearanceBrowserPageControl page = new AppearanceBrowserPageControl();
				StringDictionary descriptions = new StringDictionary { { "HeaderStyle", "The style of the header." }, { "ItemStyle", "The style of each item." } };
				UltraTreeNode header = new UltraTreeNode("HeaderStyle", "HeaderStyle") { Tag = new Style() };
				UltraTreeNode item = new UltraTreeNode("ItemStyle", "ItemStyle") { Tag = new Style() };
				page.AddAppearanceObject("Styles", new[] { header, item }, descriptions, true);
				Form form = Program.Window("Appearances", page);
				form.Shown += (s, e) => page.PreviewPane.RefreshPreview("<b>Preview</b> of the control");
				host.ShowDialog(form);
			};
			entries["preview"] = host =>
			{
				WebControlPreviewPane pane = new WebControlPreviewPane(null);
				Form form = Program.Window("Preview", pane);
				form.Shown += (s, e) => pane.RefreshPreview("<table><tr><td>A cell of the previewed control</td></tr></table>");
				host.ShowDialog(form);
			};
			entries["toolbar"] = host =>
			{
				CollectionEditorToolbar toolbar = new CollectionEditorToolbar();
				Form form = Program.Window("Collection editor toolbar", new Panel());
				toolbar.Dock = DockStyle.Top;
				form.Controls.Add(toolbar);
				toolbar.AddButtonClicked += (s, e) => host.Write("add: " + e.Tool.Key);
				toolbar.RemoveButtonClicked += (s, e) => host.Write("remove");
				toolbar.MoveUpButtonClicked += (s, e) => host.Write("move up");
				toolbar.MoveDownButtonClicked += (s, e) => host.Write("move down");
				toolbar.ClearButtonClicked += (s, e) => host.Write("clear");
				host.ShowDialog(form);
			};
			entries["border"] = host => host.ShowDialog(Program.Window("Border details", new BorderDetailsEditor()));
			entries["rule"] = host => host.ShowDialog(Program.Window("Horizontal rule", new HorizontalRule()));
			entries["featurepicker"] = host =>
			{
				SmartFeaturePicker picker = new SmartFeaturePicker();
				EnumSelector selector = new EnumSelector { Location = new System.Drawing.Point(8, 8), Width = 200 };
				selector.InitializeValue(typeof(System.Web.UI.WebControls.BorderStyle), System.Web.UI.WebControls.BorderStyle.Solid);
				selector.SelectionChangeCommitted += (s, e) => host.Write("value: " + selector.GetValue());
				picker.Controls.Add(selector);
				host.ShowDialog(Program.Window("Feature picker", picker));
			};
		}

		/// <summary>A control with a style, as the suite's controls carry them.</summary>
		public class StyledControl : System.Web.UI.WebControls.WebControl
		{
			private readonly Style controlStyle = new Style();

			[Editor(typeof(StyleEditor), typeof(UITypeEditor))]
			public new Style ControlStyle { get { return controlStyle; } }
		}

		/// <summary>A control that takes presets: its back color is its look, its tool tip its behavior.</summary>
		public class PresetControl : System.Web.UI.WebControls.WebControl, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization
		{
			public System.Xml.XmlDocument FilterDocument
			{
				get
				{
					System.Xml.XmlDocument mask = new System.Xml.XmlDocument();
					mask.LoadXml("<PresetMask><Property Name='BackColor' PresetType='Look'/><Property Name='ToolTip' PresetType='Behavior'/></PresetMask>");
					return mask;
				}
			}
		}

		/// <summary>A component that names itself to the About box; it carries no licence.</summary>
		public class AboutComponent : Component, IUltraLicensedComponent
		{
			public string About { get { return string.Empty; } set { } }

			public UltraLicense License { get { return null; } }
		}

		public class TypedComponent : Component
		{
			public Type DataType { get; set; } = typeof(string);
		}

		public class EventsComponent : Component
		{
			[ClientSideEventArguments("oWebPanel, oEvent")]
			public string ExpandedStateChanging { get; set; } = string.Empty;
		}

		/// <summary>Anything with child controls and a LinkedRefreshControlID, as the editor asks.</summary>
		public class RefreshHolder : System.Web.UI.WebControls.Panel
		{
			public string LinkedRefreshControlID { get; set; }
		}

		public class CallBackPanel : System.Web.UI.WebControls.Panel, ILinkedCallBackManager
		{
			public void AddLinkedResponseRenderer(object control) { }
			public void AddLinkedRequestTrigger(string id) { }
			public void RemoveLinkedRequestTrigger(string id) { }
		}

		/// <summary>Lists the text boxes and writes the pick into LinkedRefreshControlID.</summary>
		public class TextBoxConsumer : IControlIDEditorConsumer
		{
			public Type BoundType { get { return typeof(RefreshHolder); } }

			public ControlCollection GetControls(object target) { return ((System.Web.UI.Control)target).Controls; }

			public void OnValueChanged(object target, string controlID) { ((RefreshHolder)target).LinkedRefreshControlID = controlID; }

			public bool IsApplicable(System.Web.UI.Control control, int count, ref bool setSelected)
			{
				return control is System.Web.UI.WebControls.TextBox;
			}
		}
	}
}
