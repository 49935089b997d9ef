namespace Infragistics.WebUI.UltraWebNavigator
{
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// A node of an <see cref="UltraWebTree"/>: its text and link, images, check box, expanded
	/// state and child nodes.
	/// </summary>
	public class Node : NavigatorItemBase
	{
		private Nodes nodes;
		private NodeImages images;
		private Infragistics.WebUI.Shared.Margin margin;
		private Infragistics.WebUI.Shared.Padding padding;

		/// <summary>Creates a node with nothing set.</summary>
		public Node()
		{
		}

		/// <summary>The child nodes.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false)]
		public Nodes Nodes { get { return this.nodes ?? (this.nodes = new Nodes(this)); } }

		/// <summary>The node that holds this one; null for a root node.</summary>
		[Browsable(false)]
		public Node Parent { get { Nodes list = this.parentList as Nodes; return list == null ? null : list.OwnerNode; } }

		/// <summary>Whether the child nodes show.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Expanded { get { return Get("Expanded", false); } set { Set("Expanded", value); } }

		/// <summary>Whether the expand sign shows even while the node has no children.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ShowExpand { get { return Get("ShowExpand", false); } set { Set("ShowExpand", value); } }

		/// <summary>The node's image: the URL of <see cref="NodeImages.DefaultImage"/>.</summary>
		[DefaultValue(""), UrlProperty, NotifyParentProperty(true), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string ImageUrl { get { return this.Images.DefaultImage.Url; } set { this.Images.DefaultImage.Url = value; } }

		/// <summary>The image of the selected node: the URL of <see cref="NodeImages.SelectedImage"/>.</summary>
		[DefaultValue(""), UrlProperty, NotifyParentProperty(true), Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string SelectedImageUrl { get { return this.Images.SelectedImage.Url; } set { this.Images.SelectedImage.Url = value; } }

		/// <summary>The node's images.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public NodeImages Images { get { return this.images ?? (this.images = new NodeImages()); } }

		/// <summary>The margin of the node: its style's margin unless another is given.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Margin Margin
		{
			get { return this.margin ?? this.Style.Margin; }
			set { this.margin = value; }
		}

		/// <summary>The padding of the node: its style's padding unless another is given.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Padding Padding
		{
			get { return this.padding ?? this.Style.Padding; }
			set { this.padding = value; }
		}

		/// <summary>Expands the node and every node under it.</summary>
		public void ExpandAll()
		{
			this.Expanded = true;
			foreach (Node child in this.Nodes)
				child.ExpandAll();
		}

		internal override NavigatorItemBase ParentItem { get { return this.Parent; } }
		internal override NavigatorCollectionBase Children { get { return this.Nodes; } }
		internal override SimpleImage[] ImageList { get { return new SimpleImage[] { this.Images.DefaultImage, this.Images.SelectedImage }; } }
	}

	/// <summary>
	/// The images of a <see cref="Node"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NodeImages
	{
		private readonly SimpleImage defaultImage = new SimpleImage(null, true);
		private readonly SimpleImage selectedImage = new SimpleImage(null, true);

		/// <summary>The image shown with the node.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage DefaultImage { get { return this.defaultImage; } }

		/// <summary>The image shown while the node is selected.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public SimpleImage SelectedImage { get { return this.selectedImage; } }

		/// <summary>Empty, so the designer shows no text for the images.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The root nodes of a tree or the children of a node.
	/// </summary>
	public class Nodes : NavigatorCollection<Node>
	{
		private readonly Node ownerNode;
		private readonly UltraWebTree tree;

		internal Nodes(Node ownerNode)
		{
			this.ownerNode = ownerNode;
		}

		internal Nodes(UltraWebTree tree)
		{
			this.tree = tree;
		}

		internal Node OwnerNode { get { return this.ownerNode; } }
		internal UltraWebTree Tree { get { return this.tree; } }
	}
}
