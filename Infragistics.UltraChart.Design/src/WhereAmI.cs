/*
 * A user control that paints a tree of steps from the top down, one row per node, with connector
 * lines and a square marker per node, filled with ActiveColor for the selected node and NodeColor
 * otherwise. OnPaint builds the brushes and pen from the current colors, swaps in a sample tree
 * when sited in design mode, and walks the tree through the recursive paintNode. The current_Y and
 * prevdepth fields carry the row position and the previous depth between recursive calls. Select
 * finds a node by its text and repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Infragistics.UltraChart.Design {
	/// <summary>
	/// Draws a tree of steps and highlights the selected one.
	/// </summary>
	[
	Browsable(true),
	ToolboxBitmap(typeof(WhereAmI)),
	ToolboxItem(false)
	]
	public class WhereAmI : System.Windows.Forms.UserControl {
	
		/// <summary>
		/// Sample tree shown in design mode; its top node is named "Root", so paintNode skips
		/// drawing it and starts with its children.
		/// </summary>
		private System.Windows.Forms.TreeNode _designTimeData = new System.Windows.Forms.TreeNode("Root",new System.Windows.Forms.TreeNode[]{
			new System.Windows.Forms.TreeNode("Start",new System.Windows.Forms.TreeNode[] {
				new System.Windows.Forms.TreeNode("Pick files to pack"),
				new System.Windows.Forms.TreeNode("choose destination"),
				new System.Windows.Forms.TreeNode("Links",new System.Windows.Forms.TreeNode[] {
					new System.Windows.Forms.TreeNode("WebSite"),
					new System.Windows.Forms.TreeNode("help")
				}),
				new System.Windows.Forms.TreeNode("Viewer")
			}),
			new System.Windows.Forms.TreeNode("Finish")});
		/// <summary>
		/// Set in the constructor to "choose destination", the second child of "Start".
		/// </summary>
		private System.Windows.Forms.TreeNode _designTimeDataSelected;

		private int _ItemWidth = 100;
		private int _ItemHeight = 15;
		private int _VSpacing = 5;
		private int _HSpacing = 5;
		private int _LineThickness = 1;

		private System.Drawing.Color _ActiveColor = System.Drawing.Color.Lime;
		private System.Drawing.Color _EndColor = System.Drawing.Color.Red;
		private System.Drawing.Color _OutlineColor = System.Drawing.Color.Blue;
		private System.Drawing.Color _NodeColor = System.Drawing.Color.White;

		private System.Drawing.Brush fore;
		private System.Drawing.Brush active;
		private System.Drawing.Brush text_brush;

		/// <summary>
		/// Top of the most recently placed row; reset to 0 on each paint and advanced before each
		/// child is drawn.
		/// </summary>
		private int current_Y;
		private System.Drawing.Pen pen;
		/// <summary>
		/// Depth of the previously painted node; paintNode compares it with the current depth to
		/// pick the connector shape.
		/// </summary>
		private int prevdepth;
		private TreeNode _Root;
		private TreeNode _SelectedNode;

		public WhereAmI() {
			_designTimeDataSelected = _designTimeData.Nodes[0].Nodes[1];
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}


		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint (e);
			current_Y=(0);
			fore = new SolidBrush (this._NodeColor);
			text_brush = new SolidBrush (base.ForeColor);
			active = new SolidBrush (this._ActiveColor);
			pen = new Pen (this._OutlineColor,(float)this._LineThickness);
			// In design mode the sample data overwrites _Root and _SelectedNode, so Root and
			// SelectedNode return the sample after such a paint.
			if (this.Site != null && this.Site.DesignMode ) {
				_Root = this._designTimeData;
				_SelectedNode = this._designTimeDataSelected;
			}
			if (_Root != null)
				paintNode(this._Root,e.Graphics,this._LineThickness,0,0);
			// The pen and brushes are released after every paint and rebuilt on the next, so color
			// changes take effect on the next repaint.
			pen.Dispose ();
			fore.Dispose ();
			active.Dispose ();
			text_brush.Dispose();
		}
	
		private void paintNode(TreeNode node, Graphics g,int x, int y, int depth) {
			int next_x = x, textLeft;
			// Any node whose text is "Root" is not drawn and does not indent its children (next_x
			// stays at x), but its children are still painted.
			if (node.Text != "Root") {
				// Parents get an elbow from the row above, through the box center, down to the gap
				// before the first child. At the defaults h=15, v=5, hs=5 the points are
				// (x+7,y-2), (x+7,y+7), (x+22,y+7), (x+22,y+17), (x+27,y+17).
				if (node.Nodes.Count>0) {
					Point[] elbowPoints =  new Point[]{
													   new Point(x+_ItemHeight/2,y-_VSpacing/2),
													   new Point(x+_ItemHeight/2,y+_ItemHeight/2),
													   new Point(x+(3*_ItemHeight/2),y+_ItemHeight/2),
													   new Point(x+(3*_ItemHeight/2),y+_ItemHeight+_VSpacing/2),
													   new Point(x+(3*_ItemHeight/2)+_HSpacing,y+_ItemHeight+_VSpacing/2)
												   };
					GraphicsPath elbowPath = new GraphicsPath ();
					elbowPath.AddLines(elbowPoints);
					g.DrawPath(pen,elbowPath);
					elbowPath.Dispose();
					textLeft = (x+((3*_ItemHeight)/2));
				} else if (prevdepth>depth) {
					Point[] elbowPoints =  new Point[]{
													   new Point(x+_ItemHeight/2,y+_ItemHeight+_VSpacing/2),
													   new Point(x+_ItemHeight/2,y+_ItemHeight/2),
													   new Point(x+(3*_ItemHeight/2),y+_ItemHeight/2),
													   new Point(x+(3*_ItemHeight/2),y-_VSpacing/2),
													   new Point(x+(3*_ItemHeight/2)+_HSpacing,y-_VSpacing/2)
												   };
					GraphicsPath elbowPath = new GraphicsPath ();
					elbowPath.AddLines(elbowPoints);
					g.DrawPath(pen,elbowPath);
					textLeft = (x+((3*_ItemHeight)/2));
					elbowPath.Dispose ();
				} else {
					Point[] pts = new Point[]{
												 new Point(x+(_ItemHeight/2),y-_VSpacing/2),
												 new Point(x+(_ItemHeight/2),y+_ItemHeight+_VSpacing/2)
											 };
					GraphicsPath path = new GraphicsPath();
					path.AddLines(pts);
					g.DrawPath(pen,path);
					textLeft = (x+((3*_ItemHeight)/2));
					path.Dispose ();
					textLeft = (x+(_ItemHeight));
				}
				// Text runs from textLeft to the control's right edge less the line thickness, one
				// row tall.
				Rectangle bounds = new Rectangle(textLeft,y,this.Width-textLeft-_LineThickness,_ItemHeight);
				StringFormat sf = new StringFormat();
				// Text stays on one line, is trimmed with an ellipsis when too long, and is
				// centered vertically in the row.
				sf.FormatFlags |= StringFormatFlags.NoWrap | 
					StringFormatFlags.NoClip;
				sf.Trimming = StringTrimming.EllipsisCharacter;
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				g.DrawString(node.Text,this.Font,text_brush,bounds,sf);
				// The selected node is matched by reference, not by text.
				if (node == _SelectedNode) {
					g.FillRectangle(active,x,y,_ItemHeight,_ItemHeight);
				} else {
					g.FillRectangle(fore,x,y,_ItemHeight,_ItemHeight);
				}
				g.DrawRectangle(pen,x,y,_ItemHeight,_ItemHeight);
				// Children are indented by ItemHeight + HSpacing, which is 20 px at the defaults.
				next_x = next_x+_ItemHeight+_HSpacing;
			}
			// Recorded after drawing so the next painted node compares its depth with this one.
			prevdepth=depth;
			if (node.Nodes.Count>0) {
				for (int i=0;i<node.Nodes.Count;i++) {
					// Each child moves down one row; because current_Y is shared, a child's whole
					// subtree pushes later siblings further down.
					current_Y = (current_Y+_ItemHeight+_VSpacing);
					paintNode(node.Nodes[i],g,next_x,current_Y,depth+1);
				}
			}
		}
	

		/// <summary>
		/// Setting Root, SelectedNode or any appearance property only stores the value without
		/// calling Invalidate, so the change shows on the next paint.
		/// </summary>
		public TreeNode Root {
			get {
				return this._Root;
			}
			set {
				this._Root = value;
			}
		}

	
		public TreeNode SelectedNode { 
			get {
				return this._SelectedNode;
			}
			set {
				this._SelectedNode = value;
			}
		}

		
		public Color ActiveColor {
			get {
				return this._ActiveColor;
			}
			set {
				this._ActiveColor = value;
			}
		}

	
		public Color NodeColor {
			get {
				return this._NodeColor;
			}
			set {
				this._NodeColor = value;
			}
		}


		
		public Color EndColor {
			get {
				return this._EndColor;
			}
			set {
				this._EndColor = value;
			}
		}
		

		public Color OutlineColor{
			get {
				return this._OutlineColor;
			}
			set {
				this._OutlineColor = value;
			}
		}

		public int ItemWidth{
			get {
				return this._ItemWidth;
			}
			set {
				this._ItemWidth = value;
			}
		}
		public int ItemHeight{
			get {
				return this._ItemHeight;
			}
			set {
				this._ItemHeight = value;
			}
		}

		public int VSpacing{
			get {
				return this._VSpacing;
			}
			set {
				this._VSpacing = value;
			}
		}

		public int HSpacing{
			get {
				return this._HSpacing;
			}
			set {
				this._HSpacing = value;
			}
		}

		public int LineThickness{
			get {
				return this._LineThickness;
			}
			set {
				this._LineThickness = value;
			}
		}

		private TreeNode foundNode;
		/// <summary>
		/// Null or empty paths are ignored. The search compares each node's Text exactly and does
		/// not stop at the first match, so the last matching node visited wins, and a matching
		/// node's own children are not searched. With no match, SelectedNode becomes null.
		/// </summary>
		public void Select ( string nodepath ) {
			if ( nodepath == null ) return;
			if ( nodepath.Length == 0 ) return;
			this.foundNode = null;
			// Root must be set before calling, since the recursive search reads tree.Text from the
			// node it is given.
			this.Select ( nodepath, this._Root );
			this._SelectedNode = this.foundNode;
			this.Invalidate();
		}

		/// <summary>
		/// Calling this overload directly only records the match in foundNode; it changes neither
		/// SelectedNode nor the display.
		/// </summary>
		public void Select( string nodepath , TreeNode tree ) {
			if ( tree.Text.Equals ( nodepath ) ) {
				this.foundNode = tree;
				return;
			}
			foreach ( TreeNode child in tree.Nodes )
				Select ( nodepath, child );

		}
	}
}
