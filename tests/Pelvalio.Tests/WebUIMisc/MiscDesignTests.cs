/*
 * Drives the misc design assembly with a grid class that is also a container and a component
 * change service. Components added to it get a site that resolves those services. One test renders
 * a panel with and without a design-mode site. Another runs both refresh panel ID editors on
 * controls that are no refresh panel, and a third checks the panel smart tag's items and logged
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.Misc.Design;
using Infragistics.WebUI.WebControls;
using Xunit;

namespace Pelvalio.Tests.WebUIMisc
{
	/// <summary>The misc design assembly (Infragistics.WebUI.Misc.Design): the refresh panel's ID editors and the panel's smart tag.</summary>
	public class MiscDesignTests
	{
		// Plays the property grid: the edited instance, the drop-down service and the change service.
		private sealed class Grid : Container, ITypeDescriptorContext, IWindowsFormsEditorService, IComponentChangeService
		{
			public object Instance { get; set; }
			public readonly List<string> Log = new List<string>();
			public IContainer Container { get { return this; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { Log.Add("changed"); }
			/// <summary>
			/// Answers with itself for any interface it implements, which covers the grid context,
			/// the drop-down service and the change service. Other requests fall back to the
			/// container's own services.
			/// </summary>
			protected override object GetService(Type service) { return service.IsInstanceOfType(this) ? this : base.GetService(service); }
			/// <summary>
			/// Container's GetService is protected, so the IServiceProvider member of the context
			/// is implemented explicitly and routes here.
			/// </summary>
			object IServiceProvider.GetService(Type service) { return GetService(service); }
			/// <summary>
			/// An empty log therefore proves that no drop-down was opened.
			/// </summary>
			public void DropDownControl(Control control) { Log.Add("drop-down"); }
			public void CloseDropDown() { }
			public DialogResult ShowDialog(Form dialog) { throw new NotSupportedException(); }
			/// <summary>
			/// Logs the member name and new value, which the smart tag test compares in order.
			/// </summary>
			public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue) { Log.Add("changed " + member.Name + "=" + newValue); }
			public void OnComponentChanging(object component, MemberDescriptor member) { }
			/// <summary>
			/// These events exist only for the interface. Nothing here raises them.
			/// </summary>
			public event ComponentEventHandler ComponentAdded, ComponentAdding, ComponentRemoved, ComponentRemoving;
			public event ComponentChangedEventHandler ComponentChanged;
			public event ComponentChangingEventHandler ComponentChanging;
			public event ComponentRenameEventHandler ComponentRename;
		}

		/// <summary>
		/// Its DesignMode of true is what switches the panel to its design-time rendering. It
		/// offers no services.
		/// </summary>
		private sealed class DesignSite : ISite
		{
			public IComponent Component { get; set; }
			public IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }
			public object GetService(Type service) { return null; }
		}

		private static string Render(System.Web.UI.Control control)
		{
			System.IO.StringWriter text = new System.IO.StringWriter();
			control.RenderControl(new System.Web.UI.HtmlTextWriter(text));
			return text.ToString();
		}

		[Fact]
		public void On_a_design_surface_a_WebPanel_marks_the_regions_its_designer_edits()
		{
			WebPanel panel = new WebPanel { ID = "p", Text = "Orders" };
			panel.Controls.Add(new System.Web.UI.LiteralControl("order list"));
			// Without a site the panel renders no designer regions.
			Assert.DoesNotContain("_designerRegion", Render(panel));

			panel.Site = new DesignSite { Component = panel, Name = "p" };
			string html = Render(panel);
			// TemplateArea, HeaderText and ImageButton, in the order of PanelDesigner.GetDesignTimeHtml.
			Assert.Matches("<div _designerRegion=\"0\">\\s*order list\\s*</div>", html);
			Assert.Contains("<span _designerRegion=\"1\">Orders</span>", html);
			// A regex is used because the other attributes on the image tag are not pinned down.
			Assert.Matches("<img [^>]*_designerRegion=\"2\"", html);
		}

		[Fact]
		public void The_ID_editors_list_only_a_refresh_panels_page_and_otherwise_hand_the_value_back()
		{
			System.Web.UI.WebControls.Panel panel = new System.Web.UI.WebControls.Panel { ID = "Panel1" };
			panel.Controls.Add(new System.Web.UI.WebControls.Button { ID = "Button1" });
			foreach (UITypeEditor editor in new UITypeEditor[] { new TriggerControlIDsEditor(), new RefreshTargetIDsEditor() })
			{
				Grid grid = new Grid { Instance = panel };
				// With a context the editors use a drop-down. With a null context they offer no
				// editing.
				Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(grid));
				Assert.Equal(UITypeEditorEditStyle.None, editor.GetEditStyle(null));
				// A plain Panel is no refresh panel, so the value comes back unchanged.
				Assert.Equal("Button1", editor.EditValue(grid, grid, "Button1"));
				// An action list as the instance is handled the same way.
				grid.Instance = new DesignerActionList(panel);
				Assert.Equal("Button1", editor.EditValue(grid, grid, "Button1"));
				// The log proves that neither a drop-down nor a change happened.
				Assert.Empty(grid.Log);
			}
		}

		[Fact]
		public void The_panel_smart_tag_offers_a_WebPanels_expand_effect_and_text_and_sets_them_as_designer_changes()
		{
			Grid grid = new Grid();
			WebPanel panel = new WebPanel { ID = "WebPanel1" };
			// Adding the panel sites it in the grid, so the smart tag's property sets reach the
			// grid's change service.
			grid.Add(panel, "WebPanel1");
			int quickDesigns = 0;
			// The callback counts QuickDesign calls.
			PanelDesigner.WebPanelActionList list = new PanelDesigner.WebPanelActionList(panel, (s, e) => quickDesigns++, null);

			DesignerActionItemCollection items = list.GetSortedActionItems();
			Assert.Equal(new[] { "QuickDesign", "LoadPreset", "ExpandEffect", "Text" },
				items.Cast<DesignerActionItem>().Select(i => i is DesignerActionMethodItem ? ((DesignerActionMethodItem)i).MemberName : i is DesignerActionPropertyItem ? ((DesignerActionPropertyItem)i).MemberName : null).Where(n => n != null));
			list.QuickDesign();
			list.Text = "Orders";
			list.ExpandEffect = ExpandEffect.Slide;

			Assert.Equal(1, quickDesigns);
			Assert.Equal("Orders", panel.Text);
			Assert.Equal("Orders", list.Text);
			// QuickDesign logs no change. Each property set logs one entry with its new value, in
			// the order the sets were made.
			Assert.Equal(new[] { "changed Text=Orders", "changed ExpandEffect=Slide" }, grid.Log);
		}
	}
}
