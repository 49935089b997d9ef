/*
 * Drives the shared design-time pieces the way a designer host would: type editors opened through
 * a fake host, smart-tag action lists, the preset manager and serializer, the HTML preview pane,
 * the quick-design and preferences forms, and settings kept in files and the registry. The
 * Services class stands in for the host. It answers for the editor service and the change service,
 * counts change notifications, and hands each modal dialog or drop-down to a callback the test
 * sets before calling EditValue. Those callbacks run while the editor waits, so assertions inside
 * them see the editor's state at that moment, and selections they make become the editor's result.
 * Small helper controls such as Holder, CallBackPanel, PresetPanel and ActionList give each editor
 * just the surface it looks for.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Panel = System.Web.UI.WebControls.Panel;
using ListBox = System.Windows.Forms.ListBox;
using UserControl = System.Web.UI.UserControl;
using TextBox = System.Windows.Forms.TextBox;
using CheckBox = System.Windows.Forms.CheckBox;
using Infragistics.WebUI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util.Serialization;
using Xunit;

namespace Pelvalio.Tests.WebUIDesign
{
	/// <summary>The design base's editors, action lists, presets and preview, run as the designer runs them.</summary>
	public class DesignBaseTests
	{
		/// <summary>The designer's services: a modal dialog or a drop-down is answered by the test's callback.</summary>
		private sealed class Services : IServiceProvider, IWindowsFormsEditorService, IComponentChangeService, ITypeDescriptorContext
		{
			/// <summary>
			/// By default a dialog answers OK and a drop-down does nothing, so a test replaces only
			/// the callback it needs.
			/// </summary>
			public Func<Form, DialogResult> OnDialog = form => DialogResult.OK;
			public Action<System.Windows.Forms.Control> OnDropDown = control => { };
			/// <summary>
			/// Changing counts calls to the parameterless
			/// ITypeDescriptorContext.OnComponentChanging. Changed counts both OnComponentChanged
			/// overloads, and the tests compare it to see whether an edit reached the host.
			/// </summary>
			public int Changing;
			public int Changed;
			/// <summary>
			/// Instance and PropertyDescriptor serve ITypeDescriptorContext, telling an editor
			/// which object and which property it is editing.
			/// </summary>
			public object Instance { get; set; }
			public PropertyDescriptor PropertyDescriptor { get; set; }

			public object GetService(Type serviceType)
			{
				// Only the editor service and the change service are offered, both served by this
				// same object; every other service type gets null.
				return serviceType == typeof(IWindowsFormsEditorService) || serviceType == typeof(IComponentChangeService) ? this : null;
			}

			/// <summary>
			/// The dialog is disposed as soon as the callback returns, so a callback must read what
			/// it needs from the form before returning.
			/// </summary>
			public DialogResult ShowDialog(Form dialog) { using (dialog) return OnDialog(dialog); }
			public void DropDownControl(System.Windows.Forms.Control control) { OnDropDown(control); }
			public void CloseDropDown() { }

			public IContainer Container { get { return null; } }
			public bool OnComponentChanging() { Changing++; return true; }
			public void OnComponentChanged() { Changed++; }
			public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue) { Changed++; }
			/// <summary>
			/// This overload is not counted, so Changing reflects only the parameterless call.
			/// </summary>
			public void OnComponentChanging(object component, MemberDescriptor member) { }
#pragma warning disable 67
			public event ComponentEventHandler ComponentAdded, ComponentAdding, ComponentRemoved, ComponentRemoving;
			public event ComponentChangedEventHandler ComponentChanged;
			public event ComponentChangingEventHandler ComponentChanging;
			public event ComponentRenameEventHandler ComponentRename;
#pragma warning restore 67
		}

		private static void Click(System.Windows.Forms.Control control)
		{
			// OnClick is protected on Control, so reflection calls it to raise Click as a user
			// click would. This works for controls such as ListBox that have no PerformClick.
			typeof(System.Windows.Forms.Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		private static PropertyGrid FindGrid(System.Windows.Forms.Control parent)
		{
			foreach (System.Windows.Forms.Control child in parent.Controls)
			{
				// Depth-first search: a child that is not a PropertyGrid is searched in turn, and
				// the first grid found at any depth is returned.
				PropertyGrid grid = child as PropertyGrid ?? FindGrid(child);
				if (grid != null)
					return grid;
			}
			return null;
		}

		[Fact]
		public void The_style_editor_keeps_edits_on_OK_and_restores_the_style_on_Cancel()
		{
			// Instance is the component the editor reports its change against.
			Services services = new Services { Instance = new Panel() };
			Infragistics.WebUI.Shared.Style style = new Infragistics.WebUI.Shared.Style();
			style.BackColor = Color.Red;

			services.OnDialog = form =>
			{
				// The host hears of the change before the style is edited, so undo can restore it.
				Assert.Equal(1, services.Changing);
				// The dialog's property grid edits the very style passed in, not a copy, which is
				// why Cancel has to put values back.
				Assert.Same(style, FindGrid(form).SelectedObject);
				style.BackColor = Color.Blue;
				style.CssClass = "edited";
				return DialogResult.OK;
			};
			// On OK, EditValue returns the same Style instance with the dialog's edits kept.
			Assert.Same(style, new StyleEditor().EditValue(services, services, style));
			Assert.Equal(Color.Blue, style.BackColor);

			// After the colour and bold are changed and Cancel is pressed, the editor restores the
			// values the style had when the dialog opened: Blue, CssClass "edited", and bold off.
			services.OnDialog = form => { style.BackColor = Color.Green; style.Font.Bold = true; return DialogResult.Cancel; };
			Assert.Same(style, new StyleEditor().EditValue(services, services, style));
			Assert.Equal(Color.Blue, style.BackColor);
			Assert.Equal("edited", style.CssClass);
			Assert.False(style.Font.Bold);
			// A cancelled dialog changed nothing.
			Assert.Equal(1, services.Changed);
		}

		[Fact]
		public void The_data_type_list_preselects_the_current_type_and_returns_the_pick()
		{
			// The data type editor needs no particular component, so a plain object serves as
			// Instance.
			Services services = new Services { Instance = new object() };
			services.OnDropDown = control =>
			{
				ListBox list = (ListBox)control;
				// The current value, typeof(int), is already selected in the list when the
				// drop-down callback runs.
				Assert.Equal(typeof(int), list.SelectedItem);
				list.SelectedItem = typeof(DateTime);
				// The click is what the editor takes as the pick; the returned value is the type
				// selected at that moment.
				Click(list);
			};
			Assert.Equal(typeof(DateTime), new DataTypeUITypeEditor().EditValue(services, services, typeof(int)));
		}

		/// <summary>
		/// Holder carries the LinkedRefreshControlID property that the linked refresh editor
		/// writes, and it is the consumer's BoundType.
		/// </summary>
		public class Holder : Panel
		{
			public string LinkedRefreshControlID { get; set; }
		}

		/// <summary>
		/// A Panel that implements ILinkedCallBackManager with empty members, which is enough for
		/// the linked refresh editor to list it.
		/// </summary>
		private sealed class CallBackPanel : Panel, ILinkedCallBackManager
		{
			public void AddLinkedResponseRenderer(object control) { }
			public void AddLinkedRequestTrigger(string id) { }
			public void RemoveLinkedRequestTrigger(string id) { }
		}

		private sealed class TextBoxConsumer : IControlIDEditorConsumer
		{
			public string Written;
			public Type BoundType { get { return typeof(Holder); } }
			public ControlCollection GetControls(object target) { return ((System.Web.UI.Control)target).Controls; }
			public void OnValueChanged(object target, string controlID) { Written = controlID; }

			/// <summary>
			/// Only TextBox controls are listed, and TextBox2 asks to be preselected; the count
			/// argument is not used.
			/// </summary>
			public bool IsApplicable(System.Web.UI.Control control, int count, ref bool setSelected)
			{
				setSelected = control.ID == "TextBox2";
				return control is System.Web.UI.WebControls.TextBox;
			}
		}

		[Fact]
		public void The_control_ID_editor_lists_the_consumer_s_controls_and_writes_only_the_pick()
		{
			Holder holder = new Holder();
			// TextBox1 and Label1 sit directly in the holder, and TextBox2 is one level down
			// inside a UserControl. The listing therefore has to look inside nested containers and
			// leave out the Label.
			holder.Controls.Add(new System.Web.UI.WebControls.TextBox { ID = "TextBox1" });
			holder.Controls.Add(new System.Web.UI.WebControls.Label { ID = "Label1" });
			UserControl user = new UserControl();
			user.Controls.Add(new System.Web.UI.WebControls.TextBox { ID = "TextBox2" });
			holder.Controls.Add(user);
			TextBoxConsumer consumer = new TextBoxConsumer();
			Services services = new Services { Instance = holder };
			services.OnDropDown = control =>
			{
				ListBox list = (ListBox)control;
				Assert.Equal(new[] { "TextBox1", "TextBox2" }, list.Items.Cast<string>());
				Assert.Equal("TextBox2", list.SelectedItem);
				Assert.Null(consumer.Written);          // preselecting writes nothing
				// Changing the selection to index 0 is the user's pick, and it is written through
				// OnValueChanged by the time EditValue returns.
				list.SelectedIndex = 0;
			};
			new ControlIDEditorBase(consumer).EditValue(services, services, null);
			Assert.Equal("TextBox1", consumer.Written);
			// Exactly one change notification is raised, for the pick; the preselection raised
			// none.
			Assert.Equal(1, services.Changed);
		}

		[Fact]
		public void The_linked_refresh_editor_lists_callback_managers_that_are_not_ancestors()
		{
			// The page holds Outer, a callback manager that contains Holder, and Other beside it.
			// Outer is Holder's ancestor, so it is left out of the list.
			Page page = new Page();
			CallBackPanel outer = new CallBackPanel { ID = "Outer" };
			Holder holder = new Holder { ID = "Holder" };
			outer.Controls.Add(holder);
			page.Controls.Add(outer);
			page.Controls.Add(new CallBackPanel { ID = "Other" });
			Services services = new Services { Instance = holder };
			services.OnDropDown = control =>
			{
				ListBox list = (ListBox)control;
				Assert.Equal(new[] { "Other" }, list.Items.Cast<string>());   // unset value: nothing preselected
				list.SelectedIndex = 0;
			};
			// The pick is written straight onto the holder's LinkedRefreshControlID rather than
			// only being returned.
			new LinkedRefreshControlIDEditor().EditValue(services, services, null);
			Assert.Equal("Other", holder.LinkedRefreshControlID);
		}

		public class EventsHolder : Component
		{
			/// <summary>
			/// The attribute supplies the parameter list used in the generated handler's signature.
			/// </summary>
			[ClientSideEventArguments("oWebPanel, oEvent")]
			public string ExpandedStateChanging { get; set; }
		}

		[Fact]
		public void The_client_event_editor_offers_a_handler_named_for_the_control_and_event()
		{
			EventsHolder holder = new EventsHolder();
			// Adding the component to a Container with the name WebPanel1 sites it, which gives
			// the editor the name it builds the handler from.
			new System.ComponentModel.Container().Add(holder, "WebPanel1");
			PropertyDescriptor property = TypeDescriptor.GetProperties(holder)["ExpandedStateChanging"];
			Services services = new Services { Instance = holder, PropertyDescriptor = property };
			// Selecting the first entry picks the offered new handler, named after the control and
			// the event.
			services.OnDropDown = control => ((ListBox)control).SelectedIndex = 0;
			Assert.Equal("WebPanel1_ExpandedStateChanging", new ClientSideEventEditor().EditValue(services, services, ""));
			// The handler text uses CRLF line ends and a tab-indented placeholder comment, with
			// the attribute's arguments in the signature.
			Assert.Equal("function WebPanel1_ExpandedStateChanging(oWebPanel, oEvent)\r\n{\r\n\t//Add code to handle your event here.\r\n}",
				ClientSideEventEditor.GetHandlerText("WebPanel1_ExpandedStateChanging", property));
		}

		public sealed class PresetPanel : WebControl, ISupportPresetSerialization
		{
			/// <summary>
			/// The mask lists BackColor as a Look property, and a new document is built on each
			/// read.
			/// </summary>
			public XmlDocument FilterDocument
			{
				get
				{
					XmlDocument mask = new XmlDocument();
					mask.LoadXml("<PresetMask><Property Name='BackColor' PresetType='Look'/></PresetMask>");
					return mask;
				}
			}
		}

		private sealed class ActionList : DesignerBaseDesignerActionList
		{
			/// <summary>
			/// An empty filter hides nothing; any names placed here are dropped from
			/// GetSortedActionItems.
			/// </summary>
			public string[] Filter = new string[0];

			public ActionList(IComponent component, EventHandler onQuickDesign) : base(component, onQuickDesign) { }

			protected override string[] FilterActionItemNames { get { return Filter; } }
		}

		private static string[] Names(DesignerActionItemCollection items)
		{
			// Method items and property items keep MemberName on different types, so each item is
			// cast to its own kind; any other item type would fail the cast.
			return items.Cast<DesignerActionItem>().Select(i => i is DesignerActionMethodItem ? ((DesignerActionMethodItem)i).MemberName : ((DesignerActionPropertyItem)i).MemberName).ToArray();
		}

		[Fact]
		public void The_smart_tag_offers_Quick_Design_and_presets_where_the_control_takes_them()
		{
			int clicks = 0;
			ActionList list = new ActionList(new PresetPanel(), (s, e) => clicks++);
			// PresetPanel implements ISupportPresetSerialization, so LoadPreset is offered after
			// QuickDesign.
			Assert.Equal(new[] { "QuickDesign", "LoadPreset" }, Names(list.GetSortedActionItems()));
			Assert.Equal("Quick Design...", list.GetSortedActionItems()[0].DisplayName);
			// QuickDesign calls the handler given to the constructor.
			list.QuickDesign();
			Assert.Equal(1, clicks);

			// A plain Panel has no preset support, so only QuickDesign is offered.
			Assert.Equal(new[] { "QuickDesign" }, Names(new ActionList(new Panel(), null).GetSortedActionItems()));
			new ActionList(new Panel(), null).QuickDesign();   // no handler: nothing happens
			// Filtering by name removes LoadPreset even from a control that supports presets.
			list.Filter = new[] { "LoadPreset" };
			Assert.Equal(new[] { "QuickDesign" }, Names(list.GetSortedActionItems()));
		}

		[Fact]
		public void Presets_of_a_type_are_listed_from_its_folder_and_applied_through_the_smart_tag()
		{
			PresetsManager manager = new PresetsManager();
			// The web presets folder must already contain igblank.htm before any test data is
			// written.
			Assert.True(File.Exists(Path.Combine(manager.WebPresetsFolder.FullName, "igblank.htm")));
			// With an empty folder argument, no presets are listed for the type.
			Assert.Empty(manager.GetPresetsFiles(new PresetPanel(), ""));
			// Passing true yields a folder named after the type under the web presets folder,
			// which the files below are written into. The finally block deletes it so a later run
			// starts empty.
			DirectoryInfo folder = manager.GetPresetsFolderForType(typeof(PresetPanel).Name, PresetsPlatform.ASPNET, true);
			try
			{
				Assert.Equal(Path.Combine(manager.WebPresetsFolder.FullName, "PresetPanel"), folder.FullName);
				PresetPanel source = new PresetPanel { BackColor = Color.Red };
				// Red is saved as b.xml and Blue as a.xml, and notes.txt sits beside them as a
				// non-preset file.
				Serializer.SavePreset(source, Path.Combine(folder.FullName, "b.xml"), "Red", "A red look", PresetType.Look);
				Serializer.SavePreset(new PresetPanel { BackColor = Color.Blue }, Path.Combine(folder.FullName, "a.xml"), "Blue", "", PresetType.Look);
				File.WriteAllText(Path.Combine(folder.FullName, "notes.txt"), "not a preset");

				ArrayList presets = manager.GetPresetsFiles(source, folder.FullName);
				// notes.txt is skipped. Blue comes first, which matches the order of both the file
				// names and the preset names.
				Assert.Equal(new[] { "Blue", "Red" }, presets.Cast<PresetInfo>().Select(p => p.Name));

				PresetPanel target = new PresetPanel();
				Services services = new Services();
				System.ComponentModel.Container container = new System.ComponentModel.Container();
				container.Add(target, "Panel1");
				// Siting the panel through ServiceSite routes the preset loader's change
				// notifications to services, which the final count checks.
				ServiceSite site = new ServiceSite(target, services);
				target.Site = site;
				ActionList list = new ActionList(target, null);
				PropertyDescriptor loadPreset = TypeDescriptor.GetProperties(list)["LoadPreset"];
				// LoadPreset's converter lists the preset names for the action list's control; its
				// context's Instance is the action list itself.
				Assert.Equal(new[] { "Blue", "Red" }, loadPreset.Converter.GetStandardValues(new Services { Instance = list }).Cast<string>());
				// Setting the value loads that preset onto the sited panel, so BackColor turns Red
				// and the host hears one change.
				loadPreset.SetValue(list, "Red");
				Assert.Equal(Color.Red, target.BackColor);
				Assert.Equal(1, services.Changed);
			}
			finally
			{
				folder.Delete(true);
			}
		}

		/// <summary>Sites a component with the test's services.</summary>
		private sealed class ServiceSite : ISite
		{
			private readonly Services services;
			/// <summary>
			/// The site always reports design mode, and its Name is Panel1 unless set.
			/// </summary>
			public ServiceSite(IComponent component, Services services) { Component = component; this.services = services; }
			public IComponent Component { get; }
			public IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; } = "Panel1";
			/// <summary>
			/// Service lookups are forwarded to the test's Services.
			/// </summary>
			public object GetService(Type serviceType) { return services.GetService(serviceType); }
		}

		[Fact]
		public void The_preview_pane_puts_the_html_centred_in_the_body_and_silences_script_errors()
		{
			using (WebControlPreviewPane pane = new WebControlPreviewPane(null))
			{
				// RefreshPreview places the markup inside a centred div as the body's content.
				pane.RefreshPreview("<span>x</span>");
				// The browser is a private field, read by reflection to inspect the rendered
				// document.
				object browser = typeof(WebControlPreviewPane).GetField("browser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(pane);
				mshtml.HTMLElement document = (mshtml.HTMLElement)((IGWebBrowser)browser).GetDocument();
				Assert.Equal("<div align=\"center\"><span>x</span></div>", document.body.innerHTML);
				// The head carries a script whose onerror handler returns true, so script errors
				// in previewed markup are not reported.
				Assert.Contains("<head><script type=\"text/javascript\">function ignoreErrors(){return true;}window.onerror=ignoreErrors;</script></head>", document.OuterHTML);
			}
		}

		[Fact]
		public void The_quick_designer_opens_on_control_settings_with_the_nodes_its_subclasses_extend()
		{
			using (DesignerBaseForm form = new DesignerBaseForm())
			{
				// The form closes itself right after it is shown, so ShowDialog returns and the
				// test can inspect the form's state.
				form.Shown += (s, e) => form.BeginInvoke(new Action(form.Close));
				form.ShowDialog();
				Infragistics.Win.UltraWinTabControl.UltraTabControl tabs = (Infragistics.Win.UltraWinTabControl.UltraTabControl)typeof(DesignerBaseForm)
					.GetField("tabMain", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				// The all-objects tab starts selected, and the tree already holds the nodes that
				// subclasses add their pages under.
				Assert.True(tabs.Tabs["ALLOBJECTS"].Selected);
				Infragistics.Win.UltraWinTree.UltraTree tree = (Infragistics.Win.UltraWinTree.UltraTree)typeof(DesignerBaseForm)
					.GetField("treeView1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
				Assert.NotNull(tree.GetNodeByKey("Basic Settings"));
				Assert.NotNull(tree.GetNodeByKey("Presets"));
				Assert.NotNull(tree.GetNodeByKey("Manage Presets"));
			}
		}

		public class PreferencesTarget : Panel
		{
		}

		[Fact]
		public void Preferences_confirmed_with_OK_are_what_the_next_designer_reads()
		{
			using (PreferencesForm form = new PreferencesForm(typeof(PreferencesTarget)))
			{
				form.Shown += (s, e) =>
				{
					// The two check boxes and the single text box are found inside the form's
					// panels, in the order those collections hold them.
					CheckBox[] boxes = form.Controls.OfType<System.Windows.Forms.Panel>().SelectMany(p => p.Controls.OfType<CheckBox>()).ToArray();
					boxes[0].Checked = false;
					boxes[1].Checked = false;
					form.Controls.OfType<System.Windows.Forms.Panel>().SelectMany(p => p.Controls.OfType<TextBox>()).Single().Text = "Red";
					// Setting DialogResult to OK closes the modal form, and an OK close is what
					// saves the preferences.
					form.DialogResult = DialogResult.OK;
				};
				form.ShowDialog();
			}
			// A new DesignerSettings for the same type reads back what the OK close saved.
			DesignerSettings settings = new DesignerSettings(typeof(PreferencesTarget));
			Assert.True(settings.IsLoaded);
			Assert.False(settings.UseDefaultPreset);
			Assert.False(settings.LaunchWizardOnDrop);
			Assert.Equal("Red", settings.DefaultPreset);

			using (PreferencesForm form = new PreferencesForm(typeof(PreferencesTarget)))
			{
				form.Shown += (s, e) =>
				{
					form.Controls.OfType<System.Windows.Forms.Panel>().SelectMany(p => p.Controls.OfType<TextBox>()).Single().Text = "Blue";
					// Cancel discards Blue, so the saved default preset stays Red.
					form.DialogResult = DialogResult.Cancel;
				};
				form.ShowDialog();
			}
			Assert.Equal("Red", new DesignerSettings(typeof(PreferencesTarget)).DefaultPreset);
		}

		[Fact]
		public void The_style_sheet_settings_and_the_install_folder_are_read_back()
		{
			// The three flags are written, read back and compared, then all three are written as
			// true again.
			DesignerBaseForm.WriteToCssSettingsFile(false, true, false);
			bool showDialog, addLink, copyLocally;
			DesignerBaseForm.ReadCssSettingsFile(out showDialog, out addLink, out copyLocally);
			Assert.Equal(new[] { false, true, false }, new[] { showDialog, addLink, copyLocally });
			DesignerBaseForm.WriteToCssSettingsFile(true, true, true);

			Microsoft.Win32.RegistryKey clr = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x");
			try
			{
				// With the CLR2x key present but no version subkeys, the install directory comes
				// back empty.
				Assert.Equal("", DesignerBaseForm.GetInstallDirectoryFromRegistry());
				clr.CreateSubKey(@"Version6.2\InstallDir").SetValue(null, "/old/");
				// With both versions present, 6.3's InstallDir is returned rather than 6.2's.
				clr.CreateSubKey(@"Version6.3\InstallDir").SetValue(null, "/suite/");
				Assert.Equal("/suite/", DesignerBaseForm.GetInstallDirectoryFromRegistry());
			}
			finally
			{
				// Deleting the top-level key removes everything the test created under it.
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("Infragistics");
			}
		}
	}
}
