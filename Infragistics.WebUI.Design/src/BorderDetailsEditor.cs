/*
 * A designer control lets the user pick a box edge by clicking one of five panels: four thin
 * strips docked around a center panel that fills the rest. Each panel's Tag holds its BoxEdge, and
 * every panel's Click goes to SelectEdge. SelectEdge makes the clicked panel current and raises
 * SelectedEdgeChanged with that tag. The CurrentPanel setter does all highlighting: the center
 * lights all four strips, meaning All, while a strip lights only itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A control for selecting one or all edges of a box.
	/// </summary>
	[ToolboxItem(false)]
	public class BorderDetailsEditor : System.Windows.Forms.UserControl 
	{
		/// <summary>
		/// The panel selected last; it is null only until the constructor sets it to the center
		/// panel.
		/// </summary>
		private System.Windows.Forms.Panel currentPanel;
		private System.Windows.Forms.Panel panelCenter;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelContainer;
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates a new <see cref="BorderDetailsEditor"/> instance.
		/// </summary>
		public BorderDetailsEditor()
		{
			InitializeComponent();
			// Starts with All highlighted; setting the property directly does not raise
			// SelectedEdgeChanged.
			CurrentPanel = panelCenter;
			panelTop.Tag = BoxEdge.Top;
			panelBottom.Tag = BoxEdge.Bottom;
			panelLeft.Tag = BoxEdge.Left;
			panelRight.Tag = BoxEdge.Right;
			panelCenter.Tag = BoxEdge.All;
		}

		/// <summary>
		/// Gets or sets the current panel.
		/// </summary>
		public Panel CurrentPanel
		{
			get { return this.currentPanel; }
			set 
			{
				if (this.currentPanel != null) 
				{
					this.currentPanel.BackColor = SystemColors.Control;
				}
					
				this.currentPanel = value;

				if (this.currentPanel == this.panelCenter) 
				{
					// The center stands for every edge, so the four strips show the highlight
					// while the center keeps the Control color.
					this.panelBottom.BackColor =
						this.panelTop.BackColor =
						this.panelLeft.BackColor =
						this.panelRight.BackColor =
						SystemColors.HotTrack;
				}
				else
				{
					// Clears all strips first so the four lit by an earlier All selection do not
					// stay highlighted.
					this.panelBottom.BackColor =
						this.panelTop.BackColor =
						this.panelLeft.BackColor =
						this.panelRight.BackColor = SystemColors.Control;
					this.currentPanel.BackColor =
						SystemColors.HotTrack;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() 
		{
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContainer
            // 
            this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                         this.panelCenter,
                                                                                         this.panelRight,
                                                                                         this.panelLeft,
                                                                                         this.panelBottom,
                                                                                         this.panelTop});
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(344, 296);
            this.panelContainer.TabIndex = 0;
            // 
            // panelCenter
            // 
            this.panelCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(8, 8);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(326, 278);
            this.panelCenter.TabIndex = 8;
            this.panelCenter.Click += new System.EventHandler(this.SelectEdge);
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(334, 8);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 278);
            this.panelRight.TabIndex = 7;
            this.panelRight.Click += new System.EventHandler(this.SelectEdge);
            // 
            // panelLeft
            // 
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 8);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(8, 278);
            this.panelLeft.TabIndex = 4;
            this.panelLeft.Click += new System.EventHandler(this.SelectEdge);
            // 
            // panelBottom
            // 
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 286);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(342, 8);
            this.panelBottom.TabIndex = 5;
            this.panelBottom.Click += new System.EventHandler(this.SelectEdge);
            // 
            // panelTop
            // 
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(342, 8);
            this.panelTop.TabIndex = 6;
            this.panelTop.Click += new System.EventHandler(this.SelectEdge);
            // 
            // BorderDetailsEditor
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panelContainer});
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "BorderDetailsEditor";
            this.Size = new System.Drawing.Size(344, 296);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		/// <summary>
		/// Occurs when the selected edge changes.
		/// </summary>
		public event SelectedEdgeChangedEventHandler SelectedEdgeChanged;

		/// <summary>
		/// Delegate used for <see cref="SelectedEdgeChanged"/> event.
		/// </summary>
		public delegate void SelectedEdgeChangedEventHandler(object sender, BoxEdgeEventArgs e);

		private void SelectEdge(object sender, EventArgs e)
		{
			// Sender must be one of the five panels, since the cast and the BoxEdge Tag depend on
			// it; clicking the current panel again still raises the event.
			this.CurrentPanel = (Panel)sender;
			if (this.SelectedEdgeChanged != null) 
			{
				this.SelectedEdgeChanged(sender, new BoxEdgeEventArgs((BoxEdge)this.CurrentPanel.Tag));
			}
		}
	}
}
