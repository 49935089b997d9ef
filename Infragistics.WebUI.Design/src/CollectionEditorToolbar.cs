/*
 * A user control that hosts one toolbar with Add, Remove, MoveUp, MoveDown and Clear tools, and
 * turns the toolbar manager's events into typed events for its owner. The constructor builds the
 * toolbar, its tools and their resource-based captions and images in InitializeComponent. Tool
 * clicks are routed by tool key to the matching public event. The Add popup's dropdown is
 * forwarded through ButtonDropDown. Customize and toolbar-list requests are cancelled, so the
 * layout stays fixed.
 */
namespace Infragistics.WebUI.Design
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinToolbars;
	[System.ComponentModel.ToolboxItem (false )]
	public class CollectionEditorToolbar : System.Windows.Forms.UserControl
	{
		#region Event Handlers
        /// <summary>
        /// The events pass on the manager's own args and sender, so handlers see the toolbars
        /// manager as sender rather than this control.
        /// </summary>
        public delegate void AddButtonClickedEventHandler(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e);
        public delegate void RemoveButtonClickedEventHandler(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e);
        public delegate void MoveUpButtonClickedEventHandler(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e);
        public delegate void MoveDownButtonClickedEventHandler(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e);
        public delegate void ClearButtonClickedEventHandler(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e);
        /// <summary>
        /// Raised before the Add popup opens, giving subscribers the manager's dropdown args.
        /// </summary>
        public delegate void ButtonDropDownEventHandler(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e);

        public event AddButtonClickedEventHandler  AddButtonClicked;
        public event RemoveButtonClickedEventHandler  RemoveButtonClicked;
        public event MoveUpButtonClickedEventHandler  MoveUpButtonClicked;
        public event MoveDownButtonClickedEventHandler  MoveDownButtonClicked;
        public event ClearButtonClickedEventHandler  ClearButtonClicked;
        public event ButtonDropDownEventHandler ButtonDropDown;
        #endregion
		public CollectionEditorToolbar()
		{
			InitializeComponent();
			Infragistics.Win.Utilities.ForceNativeMessageFilter();
		}

		#region Dispose
		/// <summary>
		/// The components container also owns the toolbars manager, which is constructed with it,
		/// so disposing the container releases the manager too.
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
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar CollectionEditorToolbar_Toolbars_0 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CollectionEditorToolbar));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool CollectionEditorToolbar_Toolbars_0_Tool_1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Add");
            Infragistics.Win.UltraWinToolbars.ButtonTool CollectionEditorToolbar_Toolbars_0_Tool_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.UltraWinToolbars.ButtonTool CollectionEditorToolbar_Toolbars_0_Tool_3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool CollectionEditorToolbar_Toolbars_0_Tool_4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool CollectionEditorToolbar_Toolbars_0_Tool_5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool CollectionEditorToolbar_Tool_5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Add");
            Infragistics.Win.Appearance CollectionEditorToolbar_Tool_5_appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool CollectionEditorToolbar_Tool_6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Remove");
            Infragistics.Win.Appearance CollectionEditorToolbar_Tool_6_appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool CollectionEditorToolbar_Tool_7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.Appearance CollectionEditorToolbar_Tool_7_appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool CollectionEditorToolbar_Tool_8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.Appearance CollectionEditorToolbar_Tool_8_appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool CollectionEditorToolbar_Tool_9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear");
            Infragistics.Win.Appearance CollectionEditorToolbar_Tool_9_appearance = new Infragistics.Win.Appearance();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.CollectionEditorToolbar_Fill_Panel = new System.Windows.Forms.Panel();
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            CollectionEditorToolbar_Toolbars_0.DockedColumn = 0;
            CollectionEditorToolbar_Toolbars_0.DockedRow = 0;
            CollectionEditorToolbar_Toolbars_0.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            CollectionEditorToolbar_Toolbars_0.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            CollectionEditorToolbar_Toolbars_0.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            CollectionEditorToolbar_Toolbars_0.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            CollectionEditorToolbar_Toolbars_0.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.True;
            CollectionEditorToolbar_Toolbars_0.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            CollectionEditorToolbar_Toolbars_0.Text = resources.GetString("ultraToolbar1.Text");
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(CollectionEditorToolbar_Toolbars_0_Tool_3)).InstanceProps)).Caption = resources.GetString("resource.Caption");
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(CollectionEditorToolbar_Toolbars_0_Tool_3)).InstanceProps.IsFirstInGroup = true;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(((Infragistics.Win.UltraWinToolbars.ToolBase)(CollectionEditorToolbar_Toolbars_0_Tool_5)).InstanceProps)).Caption = resources.GetString("resource.Caption1");
            ((Infragistics.Win.UltraWinToolbars.ToolBase)(CollectionEditorToolbar_Toolbars_0_Tool_5)).InstanceProps.IsFirstInGroup = true;
            CollectionEditorToolbar_Toolbars_0.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            CollectionEditorToolbar_Toolbars_0_Tool_1,
            CollectionEditorToolbar_Toolbars_0_Tool_2,
            CollectionEditorToolbar_Toolbars_0_Tool_3,
            CollectionEditorToolbar_Toolbars_0_Tool_4,
            CollectionEditorToolbar_Toolbars_0_Tool_5});
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            CollectionEditorToolbar_Toolbars_0});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            CollectionEditorToolbar_Tool_5.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.DoNotShowDropDownArrow;
            CollectionEditorToolbar_Tool_5.Settings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.System;
            CollectionEditorToolbar_Tool_5.Settings.SideStripText = ((string)(resources.GetObject("resource.SideStripText")));
            CollectionEditorToolbar_Tool_5_appearance.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance1.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_5.SharedProps)).AppearancesSmall.Appearance = CollectionEditorToolbar_Tool_5_appearance;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_5.SharedProps)).Caption = resources.GetString("resource.Caption2");
            CollectionEditorToolbar_Tool_5.SharedProps.Category = resources.GetString("resource.Category");
            CollectionEditorToolbar_Tool_5.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption");
            CollectionEditorToolbar_Tool_5.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription");
            CollectionEditorToolbar_Tool_5.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText");
            CollectionEditorToolbar_Tool_6_appearance.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance2.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_6.SharedProps)).AppearancesSmall.Appearance = CollectionEditorToolbar_Tool_6_appearance;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_6.SharedProps)).Caption = resources.GetString("resource.Caption3");
            CollectionEditorToolbar_Tool_6.SharedProps.Category = resources.GetString("resource.Category1");
            CollectionEditorToolbar_Tool_6.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption1");
            CollectionEditorToolbar_Tool_6.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription1");
            CollectionEditorToolbar_Tool_6.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText1");
            CollectionEditorToolbar_Tool_7_appearance.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance3.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_7.SharedProps)).AppearancesSmall.Appearance = CollectionEditorToolbar_Tool_7_appearance;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_7.SharedProps)).Caption = resources.GetString("resource.Caption4");
            CollectionEditorToolbar_Tool_7.SharedProps.Category = resources.GetString("resource.Category2");
            CollectionEditorToolbar_Tool_7.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption2");
            CollectionEditorToolbar_Tool_7.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription2");
            CollectionEditorToolbar_Tool_7.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText2");
            CollectionEditorToolbar_Tool_8_appearance.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance4.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_8.SharedProps)).AppearancesSmall.Appearance = CollectionEditorToolbar_Tool_8_appearance;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_8.SharedProps)).Caption = resources.GetString("resource.Caption5");
            CollectionEditorToolbar_Tool_8.SharedProps.Category = resources.GetString("resource.Category3");
            CollectionEditorToolbar_Tool_8.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption3");
            CollectionEditorToolbar_Tool_8.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription3");
            CollectionEditorToolbar_Tool_8.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText3");
            CollectionEditorToolbar_Tool_9_appearance.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance5.Image")));
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_9.SharedProps)).AppearancesSmall.Appearance = CollectionEditorToolbar_Tool_9_appearance;
            ((Infragistics.Win.UltraWinToolbars.ToolPropsBase)(CollectionEditorToolbar_Tool_9.SharedProps)).Caption = resources.GetString("resource.Caption6");
            CollectionEditorToolbar_Tool_9.SharedProps.Category = resources.GetString("resource.Category4");
            CollectionEditorToolbar_Tool_9.SharedProps.CustomizerCaption = resources.GetString("resource.CustomizerCaption4");
            CollectionEditorToolbar_Tool_9.SharedProps.CustomizerDescription = resources.GetString("resource.CustomizerDescription4");
            CollectionEditorToolbar_Tool_9.SharedProps.ToolTipText = resources.GetString("resource.ToolTipText4");
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            CollectionEditorToolbar_Tool_5,
            CollectionEditorToolbar_Tool_6,
            CollectionEditorToolbar_Tool_7,
            CollectionEditorToolbar_Tool_8,
            CollectionEditorToolbar_Tool_9});
            this.ultraToolbarsManager1.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolDropdown);
            this.ultraToolbarsManager1.BeforeToolbarListDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolbarListDropdown);
            this.ultraToolbarsManager1.BeforeDisplayCustomizeDialog += new Infragistics.Win.UltraWinToolbars.BeforeDisplayCustomizeDialogEventHandler(this.ultraToolbarsManager1_BeforeDisplayCustomizeDialog);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // CollectionEditorToolbar_Fill_Panel
            // 
            this.CollectionEditorToolbar_Fill_Panel.AccessibleDescription = ((string)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.AccessibleDescription")));
            this.CollectionEditorToolbar_Fill_Panel.AccessibleName = ((string)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.AccessibleName")));
            this.CollectionEditorToolbar_Fill_Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.Anchor")));
            this.CollectionEditorToolbar_Fill_Panel.AutoScroll = ((bool)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.AutoScroll")));
            this.CollectionEditorToolbar_Fill_Panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.AutoScrollMargin")));
            this.CollectionEditorToolbar_Fill_Panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.AutoScrollMinSize")));
            this.CollectionEditorToolbar_Fill_Panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.BackgroundImage")));
            this.CollectionEditorToolbar_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.CollectionEditorToolbar_Fill_Panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.Dock")));
            this.CollectionEditorToolbar_Fill_Panel.Enabled = ((bool)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.Enabled")));
            this.CollectionEditorToolbar_Fill_Panel.Font = ((System.Drawing.Font)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.Font")));
            this.CollectionEditorToolbar_Fill_Panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.ImeMode")));
            this.CollectionEditorToolbar_Fill_Panel.Location = ((System.Drawing.Point)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.Location")));
            this.CollectionEditorToolbar_Fill_Panel.Name = "CollectionEditorToolbar_Fill_Panel";
            this.CollectionEditorToolbar_Fill_Panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.RightToLeft")));
            this.CollectionEditorToolbar_Fill_Panel.Size = ((System.Drawing.Size)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.Size")));
            this.CollectionEditorToolbar_Fill_Panel.TabIndex = ((int)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.TabIndex")));
            this.CollectionEditorToolbar_Fill_Panel.Text = resources.GetString("CollectionEditorToolbar_Fill_Panel.Text");
            this.CollectionEditorToolbar_Fill_Panel.Visible = ((bool)(resources.GetObject("CollectionEditorToolbar_Fill_Panel.Visible")));
            // 
            // _CollectionEditorToolbar_Toolbars_Dock_Area_Left
            // 
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.AccessibleDescription = ((string)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.AccessibleDescription")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.AccessibleName = ((string)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.AccessibleName")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.Anchor")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.BackgroundImage")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.Enabled = ((bool)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.Enabled")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.ImeMode")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.Location = ((System.Drawing.Point)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.Location")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.Name = "_CollectionEditorToolbar_Toolbars_Dock_Area_Left";
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.RightToLeft")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.Size = ((System.Drawing.Size)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.Size")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.Text = resources.GetString("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.Text");
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Left.Visible = ((bool)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Left.Visible")));
            // 
            // _CollectionEditorToolbar_Toolbars_Dock_Area_Right
            // 
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.AccessibleDescription = ((string)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.AccessibleDescription")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.AccessibleName = ((string)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.AccessibleName")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.Anchor")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.BackgroundImage")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.Enabled = ((bool)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.Enabled")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.ImeMode")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.Location = ((System.Drawing.Point)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.Location")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.Name = "_CollectionEditorToolbar_Toolbars_Dock_Area_Right";
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.RightToLeft")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.Size = ((System.Drawing.Size)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.Size")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.Text = resources.GetString("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.Text");
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Right.Visible = ((bool)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Right.Visible")));
            // 
            // _CollectionEditorToolbar_Toolbars_Dock_Area_Top
            // 
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.AccessibleDescription = ((string)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.AccessibleDescription")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.AccessibleName = ((string)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.AccessibleName")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.Anchor")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.BackgroundImage")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.Enabled = ((bool)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.Enabled")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.ImeMode")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.Location = ((System.Drawing.Point)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.Location")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.Name = "_CollectionEditorToolbar_Toolbars_Dock_Area_Top";
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.RightToLeft")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.Size = ((System.Drawing.Size)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.Size")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.Text = resources.GetString("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.Text");
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Top.Visible = ((bool)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Top.Visible")));
            // 
            // _CollectionEditorToolbar_Toolbars_Dock_Area_Bottom
            // 
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.AccessibleDescription = ((string)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.AccessibleDescription")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.AccessibleName = ((string)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.AccessibleName")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Anchor")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.BackgroundImage")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Enabled = ((bool)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Enabled")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.ImeMode")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Location = ((System.Drawing.Point)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Location")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Name = "_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom";
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.RightToLeft")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Size = ((System.Drawing.Size)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Size")));
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Text = resources.GetString("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Text");
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Visible = ((bool)(resources.GetObject("_CollectionEditorToolbar_Toolbars_Dock_Area_Bottom.Visible")));
            // 
            // CollectionEditorToolbar
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.CollectionEditorToolbar_Fill_Panel,
                                                                          this._CollectionEditorToolbar_Toolbars_Dock_Area_Left,
                                                                          this._CollectionEditorToolbar_Toolbars_Dock_Area_Right,
                                                                          this._CollectionEditorToolbar_Toolbars_Dock_Area_Top,
                                                                          this._CollectionEditorToolbar_Toolbars_Dock_Area_Bottom});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "CollectionEditorToolbar";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
		#region Fields
        /// <summary>
        /// Non customizable, non dockable toolbar.
        /// </summary>
        protected Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel CollectionEditorToolbar_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CollectionEditorToolbar_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CollectionEditorToolbar_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CollectionEditorToolbar_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CollectionEditorToolbar_Toolbars_Dock_Area_Bottom;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		#endregion
		#region Properties
		/// <summary>
		/// Returns the tools of the first toolbar, the only one InitializeComponent adds, in the
		/// order Add, Remove, MoveUp, MoveDown, Clear.
		/// </summary>
		public Infragistics.Win.UltraWinToolbars.ToolsCollection Buttons
		{
			get { return this.ultraToolbarsManager1.Toolbars[0].Tools; }
		}
		#endregion
		#region Events

		/// <summary>
		/// Dispatches on the tool key, which must match the key strings passed to the tool
		/// constructors; any other key is ignored. Each event is raised only when it has
		/// subscribers, so a click with no handler does nothing.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "Add":
					if (this.AddButtonClicked != null) 
					{
						AddButtonClicked(sender, e);
					}
					break;
				case "Remove":
					if (this.RemoveButtonClicked != null) 
					{
						this.RemoveButtonClicked(sender, e);
					}
					break;
				case "MoveUp":
					if (this.MoveUpButtonClicked != null) 
					{
						this.MoveUpButtonClicked(sender, e);
					}
					break;
				case "MoveDown":
					if (this.MoveDownButtonClicked != null) 
					{
						this.MoveDownButtonClicked(sender, e);
					}
					break;
				case "Clear":
					if (this.ClearButtonClicked != null) 
					{
						this.ClearButtonClicked(sender, e);
					}
					break;
			}
		}

		private void ultraToolbarsManager1_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
		{
			// Only the Add tool is a popup menu, so only its dropdown is forwarded; dropdowns from
			// other keys are dropped.
			if(e.Tool.Key == "Add" && this.ButtonDropDown != null)
			{
				this.ButtonDropDown(sender,  e);
			}
		}

		private void ultraToolbarsManager1_BeforeDisplayCustomizeDialog(object sender, Infragistics.Win.UltraWinToolbars.BeforeDisplayCustomizeDialogEventArgs e)
		{
			// Together with AllowCustomize set to False, this keeps users from opening the
			// customize dialog.
			e.Cancel = true;
		}

		private void ultraToolbarsManager1_BeforeToolbarListDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventArgs e)
		{
			// Cancelling stops the list of toolbars from dropping down, so toolbars cannot be
			// shown or hidden from it.
			e.Cancel = true;
		}
		#endregion
	}
}
