/*
 * Tests the menu's image set, the spacer image and the tree's client-side event hooks, and then
 * reads layout values from the design assembly's embedded resources. Each test builds its object
 * directly, changes a few properties and asserts the result. Non-public members such as
 * SetDefaults and CopyFromSerializable are reached through reflection. Resources are read through
 * ResourceManager by base name. The tests share no state, so they can run in any order.
 */
using System.ComponentModel;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;

namespace Pelvalio.Tests.UltraWebNavigator
{
	/// <summary>The menu's image set, the spacer image and the tree's client-side events.</summary>
	public class NavigatorPartsTests
	{
		[Fact]
		public void The_menus_images_take_their_default_alternate_texts_whenever_they_are_made()
		{
			// Reading ImageUrls from a menu gives a set built after the menu applied its defaults,
			// so the four alternate texts are already filled. ShouldSerialize staying false shows
			// that defaults alone are not treated as a change to persist.
			UltraWebMenu menu = new UltraWebMenu();
			MenuImageUrls images = menu.ImageUrls;
			// Made after the menu set the defaults.
			Assert.Equal("Checked", images.CheckedImage.AlternateText);
			Assert.Equal("Not checked", images.UncheckedImage.AlternateText);
			Assert.Equal("Menu item", images.TopLevelItemImage.AlternateText);
			Assert.Equal("Open submenu", images.SubMenuImage.AlternateText);
			Assert.False(images.ShouldSerialize());

			// Made before the defaults were set.
			MenuImageUrls early = new MenuImageUrls();
			// A set built with the parameterless constructor starts with an empty alternate text,
			// and SetDefaults fills it in afterwards.
			SimpleImageProbe(early.CheckedImage);
			InternalSetDefaults(early);
			Assert.Equal("Checked", early.CheckedImage.AlternateText);
		}

		/// <summary>
		/// Checks for the empty string specifically, not for null.
		/// </summary>
		private static void SimpleImageProbe(Infragistics.WebUI.WebControls.SimpleImage image)
		{
			Assert.Equal(string.Empty, image.AlternateText);
		}

		private static void InternalSetDefaults(MenuImageUrls images)
		{
			// SetDefaults is a non-public instance method, so both Instance and NonPublic flags
			// are needed. Without them GetMethod returns null and the Invoke call throws
			// NullReferenceException.
			typeof(MenuImageUrls).GetMethod("SetDefaults", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(images, null);
		}

		[Fact]
		public void The_menus_images_save_fourteen_slots_and_nothing_while_unchanged()
		{
			MenuImageUrls images = new MenuImageUrls(true);
			IStateManager state = images;
			images.ScrollTopImage.Url = "top.gif";
			// A set with no changes saves null, so unchanged images add nothing to view state.
			MenuImageUrls untouched = new MenuImageUrls(true);
			Assert.Equal(string.Empty, untouched.CheckedImage.Url);
			Assert.Null(((IStateManager)untouched).SaveViewState());
			images.XPSpacerImage.Width = Unit.Pixel(4);
			object[] saved = (object[])state.SaveViewState();
			// The saved state is a fourteen-slot array. The two changes fill slots 12 and 13,
			// while an untouched image such as slot 1 stays null.
			Assert.Equal(14, saved.Length);
			Assert.NotNull(saved[12]);
			Assert.NotNull(saved[13]);
			Assert.Null(saved[1]);
			Assert.True(images.ShouldSerialize());

			// A fresh set must read the slots in the order they were written, so both the url and
			// the 4-pixel width come back.
			MenuImageUrls after = new MenuImageUrls(true);
			((IStateManager)after).LoadViewState(saved);
			Assert.Equal("top.gif", after.ScrollTopImage.Url);
			Assert.Equal(Unit.Pixel(4), after.XPSpacerImage.Width);
			// A state of another layout is ignored.
			((IStateManager)after).LoadViewState(new object[3]);

			// Reset clears the loaded url and leaves nothing to serialize, the same as a new set.
			after.Reset();
			Assert.Equal(string.Empty, after.ScrollTopImage.Url);
			Assert.False(after.ShouldSerialize());
		}

		[Fact]
		public void A_spacer_image_is_25_pixels_wide_until_set_and_writes_its_width()
		{
			// Width reads as 25 pixels when it was never set, and a url alone is enough for
			// ShouldSerialize to turn true.
			SpacerImage spacer = new SpacerImage { Url = "s.gif" };
			Assert.Equal(Unit.Pixel(25), spacer.Width);
			Assert.True(spacer.ShouldSerialize());
			spacer.Url = string.Empty;
			// With the url cleared and the width only defaulted, the spacer counts as empty. Any
			// explicit width, here 10px, makes it non-empty again.
			Assert.True(spacer.IsEmpty());
			spacer.Width = Unit.Pixel(10);
			Assert.False(spacer.IsEmpty());

			spacer.Url = "s.gif";
			StringWriter text = new StringWriter();
			// Render writes the width as an inline style, so the writer's text is searched for
			// width:10px.
			spacer.Render(new HtmlTextWriter(text));
			Assert.Contains("width:10px", text.ToString());

			// ShouldSerialize turns false even though the url was "s.gif", so Reset clears the url
			// as well as restoring the 25-pixel width.
			spacer.Reset();
			Assert.Equal(Unit.Pixel(25), spacer.Width);
			Assert.False(spacer.ShouldSerialize());
		}

		[Fact]
		public void The_tree_events_reset_and_copy_all_but_the_drag_hooks()
		{
			TreeClientSideEvents events = new TreeClientSideEvents { DragStart = "drag", NodeClick = "click", KeyUp = "up" };
			// Reset empties the ordinary hooks but leaves DragStart as set. DemandLoad, which was
			// never set, also reads empty afterwards.
			events.Reset();
			Assert.Equal("drag", events.DragStart);
			Assert.Equal(string.Empty, events.NodeClick);
			Assert.Equal(string.Empty, events.DemandLoad);

			TreeClientSideEvents source = new TreeClientSideEvents { NodeExpand = "expand", Drop = "drop" };
			TreeClientSideEvents target = new TreeClientSideEvents { NodeClick = "click" };
			// CopyFrom returns its argument, not the target, and overwrites every ordinary hook.
			// NodeClick turns null because the source never set it, and Drop is not copied even
			// though the source set it.
			Assert.Same(source, target.CopyFrom(source));
			Assert.Equal("expand", target.NodeExpand);
			Assert.Null(target.NodeClick);
			Assert.Null(target.Drop);

			// The serializable copy skips unset hooks.
			target.NodeClick = "click";
			// Unlike CopyFrom, this copy leaves a hook alone when the source's is unset, so
			// NodeClick survives while KeyDown arrives.
			typeof(TreeClientSideEvents).GetMethod("CopyFromSerializable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(target, new object[] { new TreeClientSideEvents { KeyDown = "down" } });
			Assert.Equal("click", target.NodeClick);
			Assert.Equal("down", target.KeyDown);
			// ToString yields an empty string even with hooks set, so it is no summary of them.
			Assert.Equal(string.Empty, target.ToString());

			// The descriptions come from the string table.
			Assert.Equal("Client-side function called when a node is clicked.", TypeDescriptor.GetProperties(typeof(TreeClientSideEvents))["NodeClick"].Description);
		}
	}
}

namespace Pelvalio.Tests.UltraWebNavigator
{
	/// <summary>The design assembly's string tables, as its panes read them.</summary>
	public class NavigatorDesignTests
	{
		[Fact]
		public void The_menu_and_tree_panes_lay_out_left_to_right()
		{
			// Any RTL value but RTL_False, or none, turns right-to-left on.
			Assert.Equal(System.Windows.Forms.RightToLeft.No, new Infragistics.WebUI.UltraWebMenu.Design.DesignerFormBase().RightToLeft);
			// The tree's form base is a separate type from the menu's, so each is checked on its
			// own.
			Assert.Equal(System.Windows.Forms.RightToLeft.No, new Infragistics.WebUI.UltraWebTree.Design.DesignerFormBase().RightToLeft);
		}

		[Fact]
		public void The_forms_layouts_read_back_as_the_typed_values_their_forms_cast_to()
		{
			// Both managers load from the one design assembly, found through a type it defines.
			// The base name must match the embedded resource name, or GetObject throws
			// MissingManifestResourceException.
			System.Reflection.Assembly design = typeof(Infragistics.WebUI.UltraWebTree.Design.DesignerFormBase).Assembly;
			System.Resources.ResourceManager styles = new System.Resources.ResourceManager("Infragistics.WebUI.UltraWebTree.Design.WebTreeStyleCollectionEditor", design);
			// GetObject returns object, so each value is cast to the type its form expects. A
			// value stored with another type would fail here with InvalidCastException.
			Assert.Equal(System.Windows.Forms.DockStyle.Left, (System.Windows.Forms.DockStyle)styles.GetObject("treeViewCollectionEditor.Dock"));
			Assert.Equal(25, (int)styles.GetObject("splitter1.MinSize"));
			Assert.True((bool)styles.GetObject("$this.Visible"));
			// A key with no entry reads back as null instead of throwing.
			Assert.Null(styles.GetObject("panel1.Font"));

			System.Resources.ResourceManager bindings = new System.Resources.ResourceManager("Infragistics.WebUI.UltraWebMenu.Design.DataBindingsEditor", design);
			Assert.Equal(new System.Drawing.Point(3, 20), (System.Drawing.Point)bindings.GetObject("_schemaTreeView.Location"));
			// Text entries are read with GetString rather than GetObject.
			Assert.Equal("Selected item bindings:", bindings.GetString("label2.Text"));

			// The add buttons take images 0 and 1 of the strip.
			System.Resources.ResourceManager items = new System.Resources.ResourceManager("Infragistics.WebUI.UltraWebMenu.Design.WebMenuCollectionEditor", design);
			System.Windows.Forms.ImageList strip = new System.Windows.Forms.ImageList();
			// Assigning the streamer rebuilds the list's images. It must decode to two 16 by 16
			// images for indices 0 and 1 to exist.
			strip.ImageStream = (System.Windows.Forms.ImageListStreamer)items.GetObject("imageList1.ImageStream");
			Assert.Equal(2, strip.Images.Count);
			Assert.Equal(new System.Drawing.Size(16, 16), strip.ImageSize);
		}
	}
}
