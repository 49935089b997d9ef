/*
 * Tests the menu and tree controls end to end: binding an XmlDataSource through type and depth
 * bindings, moving items between collections, view-state round trips, postback of expand and
 * check-box data, and rendered HTML and style classes. Render feeds a control through
 * RenderControl into a string so the markup can be searched. The Stateful subclasses expose the
 * protected save and load calls, and Track must come before changes that a save should record. The
 * class editor test reaches the protected GetListItems through its own subclass and a minimal
 * type-descriptor context.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;
using Style = Infragistics.WebUI.UltraWebNavigator.Style;

namespace Pelvalio.Tests.UltraWebNavigator
{
	/// <summary>The menu and tree: binding, item collections, view state, postbacks and rendering.</summary>
	public class NavigatorTests
	{
		/// <summary>
		/// Books holds a page and a nested Science section, so the deepest page, Relativity, sits
		/// at level 2. The trailing other element matches no binding.
		/// </summary>
		private const string Catalog =
			"<site><section title='Books' code='B'><page title='Dune' url='dune.aspx'/><section title='Science' code='S'>"
			+ "<page title='Relativity' url='rel.aspx'/></section></section><other/></site>";

		private static XmlDataSource Source()
		{
			return new XmlDataSource { Data = Catalog, XPath = "/site/*", EnableCaching = false };
		}

		private static string Render(Control control)
		{
			StringWriter text = new StringWriter();
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		/// <summary>
		/// Exposes the protected view-state methods so a test can play the save of one request and
		/// the load of the next.
		/// </summary>
		private sealed class StatefulMenu : UltraWebMenu
		{
			public void Track() { this.TrackViewState(); }
			public object Save() { return this.SaveViewState(); }
			public void Load(object state) { this.LoadViewState(state); }
		}

		/// <summary>
		/// Does the same as StatefulMenu, for the tree.
		/// </summary>
		private sealed class StatefulTree : UltraWebTree
		{
			public void Track() { this.TrackViewState(); }
			public object Save() { return this.SaveViewState(); }
			public void Load(object state) { this.LoadViewState(state); }
		}

		[Fact]
		public void A_menu_binds_a_hierarchy_through_the_binding_that_fits_each_record_best()
		{
			UltraWebMenu menu = new UltraWebMenu { ID = "m", DataSource = Source() };
			menu.DataBindings.Add(new ItemBinding { DataMember = "section", TextField = "title", TargetUrlField = "code" });
			// Naming the depth as well wins over naming the type alone.
			menu.DataBindings.Add(new ItemBinding { DataMember = "section", Depth = 1, TextField = "code" });
			menu.DataBindings.Add(new ItemBinding { DataMember = "page", TextField = "title", TargetUrlField = "url" });
			// Books at depth 0 falls back to the type-only binding (text Books, url B). Science at
			// depth 1 takes the depth binding, whose text field is code, giving S.
			menu.DataBind();

			Assert.Equal(2, menu.Items.Count);
			Item books = menu.Items[0];
			Assert.Equal("Books", books.Text);
			Assert.Equal("B", books.TargetUrl);
			Assert.Equal("Dune", books.Items[0].Text);
			Assert.Equal("dune.aspx", books.Items[0].TargetUrl);
			Assert.Equal("S", books.Items[1].Text);
			Assert.Equal("Relativity", books.Items[1].Items[0].Text);
			// An item's Owner is its parent item, and Level counts from 0 at the top. Relativity,
			// under Books and then Science, is therefore at level 2.
			Assert.Same(books.Items[1], books.Items[1].Items[0].Owner);
			Assert.Equal(2, books.Items[1].Items[0].Level);
			// A record no binding fits takes its own text.
			Assert.Equal("other", menu.Items[1].Text);

			// Binding again replaces the items.
			menu.DataBind();
			// The count stays 2 rather than 4, so the old items are cleared before the new ones
			// are built.
			Assert.Equal(2, menu.Items.Count);
		}

		[Fact]
		public void A_bound_tree_starts_expanded_down_to_its_initial_depth()
		{
			// InitialExpandDepth 1 expands only depth-0 nodes. Books starts open, while its child
			// section Science at depth 1 stays closed.
			UltraWebTree tree = new UltraWebTree { ID = "t", DataSource = Source(), InitialExpandDepth = 1 };
			tree.DataBindings.Add(new NodeBinding { DataMember = "section", TextField = "title" });
			tree.DataBindings.Add(new NodeBinding { DataMember = "page", TextField = "title" });
			tree.DataBind();
			Node books = tree.Nodes[0];
			Assert.True(books.Expanded);
			Assert.False(books.Nodes[1].Expanded);
			Assert.Same(books, books.Nodes[1].Parent);

			string html = Render(tree);
			// Node ids join the control id with each index along the path, so t_0_1_0 is Books,
			// then Science, then Relativity. Its closed parent hides it with display:none.
			Assert.Contains("id=\"t_0_1_0\"", html);
			Assert.Contains("display:none", html);

			// ExpandAll opens every level, so no display:none remains in the output.
			tree.ExpandAll();
			Assert.True(books.Nodes[1].Expanded);
			Assert.DoesNotContain("display:none", Render(tree));
		}

		[Fact]
		public void Moving_an_item_between_collections_keeps_index_level_and_owner_in_step()
		{
			UltraWebMenu menu = new UltraWebMenu();
			Item file = menu.Items.Add("File");
			Item edit = menu.Items.Add("Edit");
			Item open = file.Items.Add("Open");
			Item save = file.Items.Add("Save");
			// Index is the position in the owning collection. Level is the depth, 1 for children
			// of a top item.
			Assert.Equal(1, save.Index);
			Assert.Equal(1, open.Level);

			file.Items.Remove(save);
			// Removing sets Index to -1. Insert at 0 then puts Save before Open.
			Assert.Equal(-1, save.Index);
			file.Items.Insert(0, save);
			Assert.Equal(new[] { "Save", "Open" }, file.Items.Cast<Item>().Select(i => i.Text));

			// Adding an item held elsewhere takes it out of its old collection.
			edit.Items.Add(open);
			// File's count drops to 1 and Owner moves to Edit, so the move keeps both collections
			// consistent.
			Assert.Equal(1, file.Items.Count);
			Assert.Same(edit, open.Owner);
		}

		[Fact]
		public void The_menu_keeps_its_items_and_images_across_postbacks()
		{
			StatefulMenu menu = new StatefulMenu();
			Item file = menu.Items.Add("File");
			file.Items.Add("Open").TargetUrl = "open.aspx";
			// Track runs after File and Open exist, and the save below must still carry them
			// together with Wrap and the image urls set later.
			menu.Track();
			Item check = file.Items.Add("Wrap");
			check.CheckBox = true;
			check.Checked = true;
			check.ImageUrl = "wrap.gif";
			check.Style.BackColor = System.Drawing.Color.Red;
			menu.ImageUrls.SubMenuImage.Url = "sub.gif";
			menu.ImageUrls.BackgroundImage.Url = "back.gif";

			StatefulMenu after = new StatefulMenu();
			after.Items.Add("declared");
			after.Track();
			after.Load(menu.Save());
			// The saved items replace the declared ones.
			Assert.Equal("File", after.Items.Cast<Item>().Single().Text);
			Item wrap = after.Items[0].Items[1];
			Assert.True(wrap.Checked && wrap.CheckBox);
			// The ImageUrl set on the item reads back through Images.DefaultImage, so the two hold
			// the same value.
			Assert.Equal("wrap.gif", wrap.Images.DefaultImage.Url);
			Assert.Equal(System.Drawing.Color.Red, wrap.Style.BackColor);
			Assert.Equal("open.aspx", after.Items[0].Items[0].TargetUrl);
			Assert.Equal("sub.gif", after.ImageUrls.SubMenuImage.Url);
			Assert.Equal("back.gif", after.ImageUrls.BackgroundImage.Url);

			// A second postback saves again what the first one loaded.
			StatefulMenu third = new StatefulMenu();
			// The third menu saves a state that was loaded, with no change since Track, and still
			// gets the items and images back.
			third.Track();
			third.Load(after.Save());
			Assert.Equal("wrap.gif", third.Items[0].Items[1].ImageUrl);
			Assert.Equal("sub.gif", third.ImageUrls.SubMenuImage.Url);
		}

		[Fact]
		public void The_trees_expand_sign_and_check_boxes_post_back_into_its_nodes()
		{
			StatefulTree tree = new StatefulTree { ID = "t" };
			Node root = tree.Nodes.Add("Root");
			Node build = root.Nodes.Add("Build");
			build.CheckBox = true;
			Node test = root.Nodes.Add("Test");
			test.CheckBox = true;
			test.Checked = true;
			Node off = root.Nodes.Add("Off");
			off.CheckBox = true;
			off.Checked = true;
			off.Enabled = false;
			// Track comes after the nodes are built and before NodeClick is set, and both the
			// nodes and NodeClick survive the save below.
			tree.Track();
			tree.ClientSideEvents.NodeClick = "clicked";

			((IPostBackEventHandler)tree).RaisePostBackEvent("toggle:0");
			// The form key is the tree's id, a dollar sign, then cb with the node's index path, so
			// t$cb0_0 is Build. The toggle:0 event above flips Root's Expanded.
			NameValueCollection form = new NameValueCollection { { "t$cb0_0", "on" } };
			((IPostBackDataHandler)tree).LoadPostData("t", form);
			// An enabled check box missing from the form counts as cleared, which is why Test
			// turns off.
			Assert.True(root.Expanded);
			Assert.True(build.Checked);
			Assert.False(test.Checked);
			// A disabled check box is not posted, and keeps its state.
			Assert.True(off.Checked);
			((IPostBackEventHandler)tree).RaisePostBackEvent("toggle:9");

			// The toggle:9 call above names no existing node and does not throw, and Root stays
			// expanded in the saved state.
			StatefulTree after = new StatefulTree { ID = "t" };
			after.Track();
			after.Load(tree.Save());
			Assert.True(after.Nodes[0].Expanded);
			Assert.True(after.Nodes[0].Nodes[0].Checked);
			Assert.Equal("clicked", after.ClientSideEvents.NodeClick);
			string html = Render(after);
			// Check boxes render with the same t$cb names the postback reads. The events go out as
			// a JSON object in a script variable named after the tree's id.
			Assert.Contains("name=\"t$cb0_0\" checked=\"checked\"", html);
			Assert.Contains("var igtree_t_Events = {\"NodeClick\":\"clicked\"};", html);
		}

		[Fact]
		public void Items_take_their_level_classes_and_a_level_can_hide_check_boxes()
		{
			UltraWebMenu menu = new UltraWebMenu { ID = "m", DefaultIslandClass = "isl" };
			Item top = menu.Items.Add("Top");
			top.Items.Add("Own").CssClass = "own";
			top.Items.Add("Hidden").Hidden = true;
			Item check = top.Items.Add("Check");
			check.CheckBox = true;
			top.Items.Add(new Item { Text = "Off", Enabled = false, TargetUrl = "off.aspx" });
			menu.Levels[1].LevelClass = "lvl1";
			// An item's own CssClass replaces the level class, while an item without one takes
			// lvl1 (m_0_2 is Check). Hidden items are left out, a disabled item's url is not
			// written, and an unchecked box is drawn as &#9744;.
			string html = Render(menu);
			Assert.Contains("class=\"igm_item own\"", html);
			Assert.Contains("id=\"m_0_2\" class=\"igm_item lvl1\"", html);
			Assert.Contains("class=\"igm_island isl\"", html);
			Assert.DoesNotContain("Hidden", html);
			Assert.DoesNotContain("off.aspx", html);
			Assert.Contains("&#9744;", html);

			// Setting LevelCheckBoxes to False on level 1 hides Check's box even though the item
			// still has CheckBox true.
			menu.Levels[1].LevelCheckBoxes = CheckBoxes.False;
			Assert.DoesNotContain("&#9744;", Render(menu));
			// Every depth has its level, and a level added by index takes that depth.
			Assert.Equal(7, menu.Levels[7].Index);
			// Index 2 makes the added level the one returned for depth 2.
			Level level = new Level { Index = 2, LevelClass = "two" };
			menu.Levels.Add(level);
			Assert.Same(level, menu.Levels[2]);
		}

		[Fact]
		public void Styles_are_written_as_classes_under_unique_names()
		{
			UltraWebMenu menu = new UltraWebMenu { ID = "m" };
			menu.Items.Add("Top");
			// GetUniqueStyleName appends the first free number. With no styles, Style gives
			// Style1, and once Style1 exists it gives Style2.
			Assert.Equal("Style1", menu.Styles.GetUniqueStyleName("Style"));
			// Three default styles are added, for the island, separator and hover classes, and the
			// second of them reports the hover class name.
			menu.InitializeDefaultStyles();
			Assert.Equal(3, menu.Styles.Count);
			Assert.NotNull(menu.Styles.FromClass(menu.DefaultIslandClass));
			Assert.NotNull(menu.Styles.FromClass(menu.SeparatorClass));
			Assert.Equal(menu.HoverClass, menu.Styles[1].ToString());
			// The hover class's look goes to the item under the pointer.
			Assert.Contains("#m .igm_item:hover { background-color:#C1D2EE; }", Render(menu));

			// A style's CssClass serves as its name, so adding Style1 moves the next unique name
			// on and writes a .Style1 rule.
			Style mine = new Style { CssClass = "Style1" };
			mine.Font.Bold = true;
			menu.Styles.Add(mine);
			Assert.Equal("Style2", menu.Styles.GetUniqueStyleName("Style"));
			Assert.Contains(".Style1 { font-weight:bold; }", Render(menu));
			// Remove works by name and brings the count back to the three defaults.
			menu.Styles.Remove("Style1");
			Assert.Equal(3, menu.Styles.Count);
		}

		/// <summary>
		/// Calls the protected GetListItems with a context whose Instance is the object being
		/// edited, passing null for the other arguments.
		/// </summary>
		private sealed class ClassEditor : ClassUIEditor
		{
			public object[] Classes(object instance)
			{
				object current = null;
				return this.GetListItems(new Context(instance), null, null, ref current);
			}
		}

		/// <summary>
		/// Only Instance carries data, and GetService returns null, so the editor gets no designer
		/// services.
		/// </summary>
		private sealed class Context : System.ComponentModel.ITypeDescriptorContext
		{
			private readonly object instance;
			public Context(object instance) { this.instance = instance; }
			public System.ComponentModel.IContainer Container { get { return null; } }
			public object Instance { get { return this.instance; } }
			public System.ComponentModel.PropertyDescriptor PropertyDescriptor { get { return null; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			public object GetService(System.Type serviceType) { return null; }
		}

		[Fact]
		public void The_class_editor_lists_the_classes_of_the_control_an_item_or_node_belongs_to()
		{
			UltraWebTree tree = new UltraWebTree();
			tree.Styles.Add(new Style { CssClass = "Shelf" });
			tree.Styles.Add(new Style());
			Node book = tree.Nodes.Add("Fiction").Nodes.Add("Dune");
			// Dune sits two levels down yet lists the tree's classes, and the style without a
			// CssClass is left out. A node that belongs to no tree yields null.
			Assert.Equal(new object[] { "Shelf" }, new ClassEditor().Classes(book));
			Assert.Equal(new object[] { "Shelf" }, new ClassEditor().Classes(tree));
			Assert.Null(new ClassEditor().Classes(new Node()));
		}
	}
}
