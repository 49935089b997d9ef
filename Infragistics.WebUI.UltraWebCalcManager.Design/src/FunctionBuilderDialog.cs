/*
 * Lets the user fill in the arguments of one calc function, one grid row per argument, and then
 * reads the finished call text back through the Function property. On Load it restores window
 * position, size and splitter positions from the current user's registry. It then fills the
 * operands tree, creates the initial argument rows and restores the tree's expansion state.
 * Double-clicking a tree node, pressing Enter on it or dragging it onto a row writes a bracketed
 * reference into an argument. On closing it saves the layout and tree state and, unless the dialog
 * was cancelled, checks for empty arguments and asks the user to confirm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.WebUI.CalcEngine;
using Microsoft.Win32;
using Imaging = System.Drawing.Imaging;
using System.Drawing.Text;
using System.Text;


namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	/// <summary>
	/// Dialog that builds a single function call for a formula.
	/// </summary>
	public class FunctionBuilderDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Subkey opened under HKEY_CURRENT_USER by both ApplySettingsFromRegistry and
		/// SaveSettingsToRegistry, so the dialog layout persists per user across dialog instances.
		/// </summary>
		internal static readonly string DESIGNER_REG_KEY = FormulaUITypeEditor.DESIGNER_REG_KEY + "\\FunctionBuilder";

	    private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel5;
		private Infragistics.Win.Misc.UltraButton OKButton;
		private Infragistics.Win.Misc.UltraButton QuitButton;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private Infragistics.Win.Misc.UltraLabel DescriptionLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ArgumentDescriptionTextBox;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor FunctionDescriptionTextBox;
		private Infragistics.Win.Misc.UltraLabel ArgumentNameLabel;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
		private Infragistics.Win.UltraWinGrid.UltraGrid functionArgsGrid;
		private Infragistics.Win.UltraWinTree.UltraTree operandsTree;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private System.Windows.Forms.ImageList OperandsImageList;
		private System.Windows.Forms.ImageList ArgsImageList;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Splitter splitterMain;
		private System.Windows.Forms.Splitter splitterArgs;
		private System.Windows.Forms.LinkLabel functionHelpLinkLabel;

		#region Designer Specific Members
		private System.ComponentModel.IContainer components;
		#endregion

		#region Consturctor Init and Misc Methods

		// ============================================
		// Construtor init and misc methods
		// ============================================
		private FormulaBuilderDialog formulaBuilderDialog;
		/// <summary>
		/// Taken from the parent dialog's type editor in the constructor and passed to
		/// PopulateOperandsTree when the UI is built.
		/// </summary>
		private IDesignInfo designInfo;
		private FormulaUITypeEditor formulaUITypeEditor;
		/// <summary>
		/// Supplies the reference that InsertReferenceNameIntoArg compares against to refuse a
		/// formula referring to itself.
		/// </summary>
		private IFormulaProvider formulaProvider;
        /// <summary>
        /// The function being built: its MinArgs, MaxArgs, ArgList, ArgDescriptors and HelpURL
        /// drive the row count, row names, descriptions, validation and the help link.
        /// </summary>
        private UltraCalcFunction function;

		/// <summary>
		/// The parent dialog must be non-null because its type editor is dereferenced at once.
		/// Nothing is populated here; InitializeUI runs from the Load handler.
		/// </summary>
		public FunctionBuilderDialog(FormulaBuilderDialog formulaBuilderDialog, UltraCalcFunction function)
		{
			InitializeComponent();
			this.formulaBuilderDialog = formulaBuilderDialog;
			this.formulaUITypeEditor = this.formulaBuilderDialog.formulaUITypeEditor;
			this.designInfo = this.formulaUITypeEditor.designInfo;
			this.formulaProvider = this.formulaUITypeEditor.formulaProvider;
			this.function = function;

		}

		#endregion construtor init and misc methods
		#region Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FunctionBuilderDialog));
			Infragistics.Win.UltraWinGrid.UltraGridBand functionArgsGrid_DisplayLayout_Band0 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn functionArgsGrid_DisplayLayout_Band0_Column0 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn functionArgsGrid_DisplayLayout_Band0_Column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataSource1_Band_Column0 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataSource1_Band_Column1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Value");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			this.operandsTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.OperandsImageList = new System.Windows.Forms.ImageList(this.components);
			this.splitterMain = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.splitterArgs = new System.Windows.Forms.Splitter();
			this.functionArgsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ArgumentNameLabel = new Infragistics.Win.Misc.UltraLabel();
			this.DescriptionLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ArgumentDescriptionTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.FunctionDescriptionTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.functionHelpLinkLabel = new System.Windows.Forms.LinkLabel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.OKButton = new Infragistics.Win.Misc.UltraButton();
			this.QuitButton = new Infragistics.Win.Misc.UltraButton();
			this.ArgsImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.operandsTree)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.functionArgsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ArgumentDescriptionTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FunctionDescriptionTextBox)).BeginInit();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// operandsTree
			// 
			this.operandsTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.operandsTree.ImageList = this.OperandsImageList;
			this.operandsTree.Name = "operandsTree";
			this.operandsTree.Size = new System.Drawing.Size(160, 286);
			this.operandsTree.TabIndex = 1;
			this.operandsTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.operandsTree_KeyDown);
			this.operandsTree.DoubleClick += new System.EventHandler(this.operandsTree_DoubleClick);
			// 
			// OperandsImageList
			// 
			this.OperandsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.OperandsImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.OperandsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("OperandsImageList.ImageStream")));
			this.OperandsImageList.TransparentColor = System.Drawing.Color.White;
			// 
			// splitterMain
			// 
			this.splitterMain.Location = new System.Drawing.Point(160, 0);
			this.splitterMain.Name = "splitterMain";
			this.splitterMain.Size = new System.Drawing.Size(3, 286);
			this.splitterMain.TabIndex = 2;
			this.splitterMain.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.panel3,
                                                                                 this.panel4,
                                                                                 this.panel5});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(163, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(509, 286);
			this.panel1.TabIndex = 3;
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.splitterArgs,
                                                                                 this.functionArgsGrid,
                                                                                 this.panel2});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(509, 230);
			this.panel3.TabIndex = 29;
			// 
			// splitterArgs
			// 
			this.splitterArgs.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterArgs.Location = new System.Drawing.Point(258, 0);
			this.splitterArgs.Name = "splitterArgs";
			this.splitterArgs.Size = new System.Drawing.Size(3, 230);
			this.splitterArgs.TabIndex = 14;
			this.splitterArgs.TabStop = false;
			// 
			// functionArgsGrid
			// 
			this.functionArgsGrid.AllowDrop = true;
			this.functionArgsGrid.DataSource = this.ultraDataSource1;
			this.functionArgsGrid.DisplayLayout.AutoFitColumns = true;
			functionArgsGrid_DisplayLayout_Band0_Column0.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			appearance2.BackColor = System.Drawing.SystemColors.Control;
			functionArgsGrid_DisplayLayout_Band0_Column0.CellAppearance = appearance2;
			functionArgsGrid_DisplayLayout_Band0_Column0.Header.Fixed = true;
			functionArgsGrid_DisplayLayout_Band0_Column0.Header.VisiblePosition = 0;
			functionArgsGrid_DisplayLayout_Band0_Column0.Width = 71;
			functionArgsGrid_DisplayLayout_Band0_Column1.Header.VisiblePosition = 1;
			functionArgsGrid_DisplayLayout_Band0_Column1.Width = 188;
			functionArgsGrid_DisplayLayout_Band0.Columns.AddRange(new object[] {
                                                                                   functionArgsGrid_DisplayLayout_Band0_Column0,
                                                                                   functionArgsGrid_DisplayLayout_Band0_Column1});
			this.functionArgsGrid.DisplayLayout.BandsSerializer.Add(functionArgsGrid_DisplayLayout_Band0);
			this.functionArgsGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.functionArgsGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.functionArgsGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.functionArgsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.functionArgsGrid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.functionArgsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.functionArgsGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.functionArgsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.functionArgsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.functionArgsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.functionArgsGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.functionArgsGrid.Name = "functionArgsGrid";
			this.functionArgsGrid.Size = new System.Drawing.Size(261, 230);
			this.functionArgsGrid.TabIndex = 13;
			this.functionArgsGrid.Text = "functionArgsGrid";
			this.functionArgsGrid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChangeOrLostFocus;
			this.functionArgsGrid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.functionArgsGrid_InitializeRow);
			this.functionArgsGrid.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.functionArgsGrid_QueryContinueDrag);
			this.functionArgsGrid.AfterRowActivate += new System.EventHandler(this.functionArgsGrid_AfterRowActivate);
			this.functionArgsGrid.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.functionArgsGrid_BeforeRowDeactivate);
			this.functionArgsGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.functionArgsGrid_DragDrop);
			this.functionArgsGrid.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.functionArgsGrid_BeforeCellActivate);
			this.functionArgsGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.functionArgsGrid_DragOver);
			this.functionArgsGrid.InitializeTemplateAddRow += new Infragistics.Win.UltraWinGrid.InitializeTemplateAddRowEventHandler(this.functionArgsGrid_InitializeTemplateAddRow);
			this.functionArgsGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.functionArgsGrid_InitializeLayout);
			// 
			// ultraDataSource1
			// 
			this.ultraDataSource1.Band.Columns.AddRange(new Infragistics.Win.UltraWinDataSource.UltraDataColumn[] {
                                                                                                                     ultraDataSource1_Band_Column0,
                                                                                                                     ultraDataSource1_Band_Column1});
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.ArgumentNameLabel,
                                                                                 this.DescriptionLabel,
                                                                                 this.ArgumentDescriptionTextBox,
                                                                                 this.FunctionDescriptionTextBox,
                                                                                 this.functionHelpLinkLabel});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(261, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(248, 230);
			this.panel2.TabIndex = 12;
			// 
			// ArgumentNameLabel
			// 
			this.ArgumentNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance3.FontData.SizeInPoints = 10F;
			appearance3.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.ArgumentNameLabel.Appearance = appearance3;
			this.ArgumentNameLabel.Location = new System.Drawing.Point(0, 104);
			this.ArgumentNameLabel.Name = "ArgumentNameLabel";
			this.ArgumentNameLabel.Size = new System.Drawing.Size(240, 24);
			this.ArgumentNameLabel.TabIndex = 11;
			this.ArgumentNameLabel.Text = "Number1";
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance4.FontData.SizeInPoints = 10F;
			appearance4.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.DescriptionLabel.Appearance = appearance4;
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(236, 24);
			this.DescriptionLabel.TabIndex = 10;
			this.DescriptionLabel.Text = "Description";
			// 
			// ArgumentDescriptionTextBox
			// 
			this.ArgumentDescriptionTextBox.AlwaysInEditMode = true;
			this.ArgumentDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance5.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.ArgumentDescriptionTextBox.Appearance = appearance5;
			this.ArgumentDescriptionTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.ArgumentDescriptionTextBox.Location = new System.Drawing.Point(0, 128);
			this.ArgumentDescriptionTextBox.Multiline = true;
			this.ArgumentDescriptionTextBox.Name = "ArgumentDescriptionTextBox";
			this.ArgumentDescriptionTextBox.ReadOnly = true;
			this.ArgumentDescriptionTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.ArgumentDescriptionTextBox.Size = new System.Drawing.Size(240, 64);
			this.ArgumentDescriptionTextBox.TabIndex = 3;
			this.ArgumentDescriptionTextBox.TabStop = false;
			this.ArgumentDescriptionTextBox.Text = "number1, number2,... are 1 to 30 numeric arguments for which you want the average" +
				".";
			// 
			// FunctionDescriptionTextBox
			// 
			this.FunctionDescriptionTextBox.AlwaysInEditMode = true;
			this.FunctionDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance6.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.FunctionDescriptionTextBox.Appearance = appearance6;
			this.FunctionDescriptionTextBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.FunctionDescriptionTextBox.Location = new System.Drawing.Point(0, 24);
			this.FunctionDescriptionTextBox.Multiline = true;
			this.FunctionDescriptionTextBox.Name = "FunctionDescriptionTextBox";
			this.FunctionDescriptionTextBox.ReadOnly = true;
			this.FunctionDescriptionTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.FunctionDescriptionTextBox.Size = new System.Drawing.Size(240, 72);
			this.FunctionDescriptionTextBox.TabIndex = 2;
			this.FunctionDescriptionTextBox.TabStop = false;
			this.FunctionDescriptionTextBox.Text = "Returns the average (arithmetic mean) of its arguments, which can be numbers or n" +
				"ames, arrays, or references that contain numbers.";
			// 
			// functionHelpLinkLabel
			// 
			this.functionHelpLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.functionHelpLinkLabel.Location = new System.Drawing.Point(0, 200);
			this.functionHelpLinkLabel.Name = "functionHelpLinkLabel";
			this.functionHelpLinkLabel.Size = new System.Drawing.Size(112, 24);
			this.functionHelpLinkLabel.TabIndex = 9;
			this.functionHelpLinkLabel.TabStop = true;
			this.functionHelpLinkLabel.Text = "Help on this function";
			this.functionHelpLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FunctionHelpLinkLabel_LinkClicked);
			// 
			// panel4
			// 
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.ultraLabel1});
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 230);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(509, 32);
			this.panel4.TabIndex = 31;
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance7.FontData.SizeInPoints = 10F;
			appearance7.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.ultraLabel1.Appearance = appearance7;
			this.ultraLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(509, 16);
			this.ultraLabel1.TabIndex = 30;
			this.ultraLabel1.Text = "<-- Double-click or drag items from the tree on the arguments above";
			// 
			// panel5
			// 
			this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.OKButton,
                                                                                 this.QuitButton});
			this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel5.Location = new System.Drawing.Point(0, 262);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(509, 24);
			this.panel5.TabIndex = 28;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(288, 0);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(104, 23);
			this.OKButton.TabIndex = 26;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// QuitButton
			// 
			this.QuitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.QuitButton.Location = new System.Drawing.Point(400, 0);
			this.QuitButton.Name = "CancelButton";
			this.QuitButton.Size = new System.Drawing.Size(104, 23);
			this.QuitButton.TabIndex = 25;
			this.QuitButton.Text = "Cancel";
			// 
			// ArgsImageList
			// 
			this.ArgsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ArgsImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ArgsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ArgsImageList.ImageStream")));
			this.ArgsImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// FunctionBuilderDialog
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(672, 286);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panel1,
                                                                          this.splitterMain,
                                                                          this.operandsTree});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.Name = "FunctionBuilderDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Function Builder";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FunctionBuilderDialog_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.operandsTree)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.functionArgsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ArgumentDescriptionTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FunctionDescriptionTextBox)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region DesignerDialog interface

		/// <summary>
		/// Builds text of the form "Name( a , b )". With values "1" and "[A]" for SUM, the result
		/// is "SUM( 1 , [A] )": each value is followed by a space and separated by ", ".
		/// </summary>
		public string Function
		{
			get
			{
				// build a function as a string
				StringBuilder sb = new StringBuilder();
				sb.Append(this.function.Name);
				sb.Append("( ");
				//  loop through all the operands
				int i = -1;
				// Picks the last argument index to emit. Variable-count functions stop at the last
				// filled row at or beyond MinArgs. Fixed functions whose optional slots are all
				// empty stop at MinArgs - 1, so with MinArgs 1 and MaxArgs 3 only one argument is
				// written. Otherwise all MaxArgs slots are written.
				if (this.HasVariableNumerOfArgs)
				{
					i = GetLastValidGridRowIndex();
				}
				else if (this.HasFixedOptionalArgs && AreNoOptionalArgsFilledIn())
				{
					i = this.function.MinArgs - 1;
				}
				else
				{
					i = this.function.MaxArgs - 1;
				}
                for (int j = 0; j <= i; j++)
				{
					string val = GetArgValue(j);
					if (j != 0)
						sb.Append(", ");
					if (val == null)
						val = string.Empty;

					// Values already wrapped in double quotes or in square brackets pass through
					// untouched. A value is also kept as is when it parses as a double or contains
					// "(" (taken as a nested call). Anything else, including an empty value, is
					// escaped and quoted: "3.5" stays, "MAX(1,2)" stays, and abc becomes a string
					// literal.
					if (!val.StartsWith("\"") || !val.EndsWith("\""))
					{
						if (!val.StartsWith("[") || !val.EndsWith("]"))
						{
							double value;
							if (!(val.Length == 0) && (
								new UltraCalcValue(val).ToDouble(out value)
								|| val.IndexOf("(") >= 0 ))
							{
								// leave it as is
							}
							else
							{
								// escape the string and then add quotes around it
								val = RefParser.EscapeString(val, true); // this return string will have quotes
								val = "\"" + val + "\"";
							}
						}
					}
					sb.Append(val);
					sb.Append(" ");
				}
				sb.Append(")");
					
				return sb.ToString();
			}
		}

		#endregion

		#region Function Args

		/// <summary>
		/// A variable argument count is signalled by MaxArgs equal to int.MaxValue.
		/// </summary>
		private bool HasVariableNumerOfArgs
		{
            get
            {
                return this.function.MaxArgs == int.MaxValue;
            }
		}

		/// <summary>
		/// True only when the count is bounded and there is at least one optional slot between
		/// MinArgs and MaxArgs.
		/// </summary>
		private bool HasFixedOptionalArgs
		{
            get
            {
                return !(this.HasVariableNumerOfArgs) && this.function.MaxArgs > this.function.MinArgs;
            }
		}

		/// <summary>
		/// Returns false if any optional slot from MinArgs to MaxArgs - 1 is empty. Returns true
		/// when there are no fixed optional arguments at all.
		/// </summary>
		private bool AreAllOptionalArgsFilledIn()
		{
			if (!HasFixedOptionalArgs)
				return true;
			bool flag = true;
            for (int i = this.function.MinArgs; i < this.function.MaxArgs; i++)
			{
				string val = GetArgValue(i);
				if (val == null || val.Length == 0)
					flag = false;
			}
			return flag;		
		}

		/// <summary>
		/// Returns false if any optional slot holds text. Like AreAllOptionalArgsFilledIn it
		/// returns true when there are no fixed optional arguments, so ValidateArgs' partial-fill
		/// check never fires for such functions.
		/// </summary>
		private bool AreNoOptionalArgsFilledIn()
		{
			if (!HasFixedOptionalArgs)
				return true;
			bool flag = true;
            for (int i = this.function.MinArgs; i < this.function.MaxArgs; i++)
			{
				string val = GetArgValue(i);
				if (val != null && val.Length > 0)
					flag = false;
			}
			return flag;		
		}
		#endregion

		#region Arg grid appearances
		private Bitmap arrowBitmap;
		/// <summary>
		/// Lazily copies the first image of ArgsImageList, remapping black to the system
		/// ControlText color so the arrow follows the current color scheme. The copy is cached for
		/// the dialog's lifetime.
		/// </summary>
		private Bitmap ArrowBitMap
		{
			get
			{
				if (this.arrowBitmap == null)
				{
					Imaging.ColorMap colorMap = new System.Drawing.Imaging.ColorMap();
					colorMap.OldColor = Color.Black;
					colorMap.NewColor = SystemColors.ControlText;
					Imaging.ImageAttributes imgAttr = new Imaging.ImageAttributes();
					Imaging.ColorMap[] colorMaps = new Imaging.ColorMap[] {colorMap};
					imgAttr.SetRemapTable(colorMaps);
					
					Bitmap bitmap = (Bitmap)this.ArgsImageList.Images[0];

					this.arrowBitmap = (Bitmap)Infragistics.Win.DrawUtility.CopyImage(bitmap, imgAttr);
				}
				return this.arrowBitmap;
			}
		}

		private Bitmap blankBitmap;
		/// <summary>
		/// A cached 16x16 transparent bitmap matching ArgsImageList's image size. Inactive rows
		/// keep the same image space as the arrow, so Name cell text does not shift.
		/// </summary>
		private Bitmap BlankBitMap
		{
			get
			{
				if (this.blankBitmap == null)
				{
					this.blankBitmap = new Bitmap(16, 16);
					Graphics g = Graphics.FromImage(this.blankBitmap);
					g.Clear(Color.Transparent);
					g.Dispose();
				}
				return this.blankBitmap;
			}
		}
		#endregion

		#region Events
		
		#region From Form

		/// <summary>
		/// Registry layout is applied before the UI is filled, so splitter positions and size are
		/// in place when rows and the tree are created.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			ApplySettingsFromRegistry();
			InitializeUI();
		}
		#endregion 
		#region From this.functionArgsGrid

		/// <summary>
		/// Creates the four named appearances that VerifyActiveRowIndicator selects by key. The
		/// Exists checks keep a repeated layout initialization from adding duplicates. For
		/// variable-count functions a fixed add-row on top lets the user append further arguments.
		/// </summary>
		private void functionArgsGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns["Name"].Header.Caption = Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_ArgumentColumnTitle_Name" );
			e.Layout.Bands[0].Columns["Value"].Header.Caption = Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_ArgumentColumnTitle_Value" );

			if (!e.Layout.Appearances.Exists("Active"))
			{
				Infragistics.Win.Appearance appA  = e.Layout.Appearances.Add("Active");
				appA.BackColor = SystemColors.Control;
				appA.Image = this.ArrowBitMap;
			}
			if (!e.Layout.Appearances.Exists("Inactive"))
			{
				Infragistics.Win.Appearance appI  = e.Layout.Appearances.Add("Inactive");
				appI.BackColor = SystemColors.Control;
				appI.Image = this.BlankBitMap;
			}

			if (!e.Layout.Appearances.Exists("ActiveRequired"))
			{
				Infragistics.Win.Appearance app  = e.Layout.Appearances.Add("ActiveRequired");
				app.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				app.BackColor = SystemColors.Control;
				app.Image = this.ArrowBitMap;
			}
			if (!e.Layout.Appearances.Exists("InactiveRequired"))
			{
				Infragistics.Win.Appearance app  = e.Layout.Appearances.Add("InactiveRequired");
				app.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				app.BackColor = SystemColors.Control;
				app.Image = this.BlankBitMap;
			}
			e.Layout.Bands[0].Columns["Name"].TabStop = false;
			e.Layout.Bands[0].Columns["Name"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;

			if (this.HasVariableNumerOfArgs)
			{
                e.Layout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
			}
		}

		/// <summary>
		/// Sets the inactive look only on first initialization, so a re-initialized active row does
		/// not lose its arrow.
		/// </summary>
		private void functionArgsGrid_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			if (!e.ReInitialize)
			{
				VerifyActiveRowIndicator(e.Row, false);
			}
		}

		/// <summary>
		/// Fills the description panel for the newly active row, using the row's ListIndex as the
		/// argument index, then shows the arrow on that row.
		/// </summary>
		private void functionArgsGrid_AfterRowActivate(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGrid grid = sender as Infragistics.Win.UltraWinGrid.UltraGrid;
			this.ArgumentNameLabel.Text = grid.ActiveRow.Cells["Name"].Value.ToString();
			this.ArgumentDescriptionTextBox.Text = GetArgDescription(grid.ActiveRow.ListIndex);
			VerifyActiveRowIndicator(grid.ActiveRow, true);
		}

		/// <summary>
		/// Removes the arrow from the row being left; AfterRowActivate then marks the new one.
		/// </summary>
		private void functionArgsGrid_BeforeRowDeactivate(object sender, CancelEventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGrid grid = sender as Infragistics.Win.UltraWinGrid.UltraGrid;
			VerifyActiveRowIndicator(grid.ActiveRow, false);
		}

		/// <summary>
		/// Cancelling activation of Name cells keeps clicks and focus on the Value column.
		/// </summary>
		private void functionArgsGrid_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
		{
			if (e.Cell.Column.Key == "Name")
				e.Cancel = true;
		}

		/// <summary>
		/// Created in InitializeUI for the operands tree and held for the dialog's lifetime.
		/// </summary>
		private OperandTreeDragHelper operandTreeDragHelper;

		private void functionArgsGrid_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			if (e.EscapePressed)
				e.Action = DragAction.Cancel;
		}

		/// <summary>
		/// Starts at None and allows Copy only for string data over a data row. Header areas are
		/// excluded by GetDropRow.
		/// </summary>
		private void functionArgsGrid_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{

			e.Effect = DragDropEffects.None;

			bool result = e.Data.GetDataPresent(typeof(string));

			if (!result)
				return;

			Infragistics.Win.UltraWinGrid.UltraGrid grid = sender as Infragistics.Win.UltraWinGrid.UltraGrid;
			Infragistics.Win.UltraWinGrid.UltraGridRow row = GetDropRow(grid, e.X, e.Y);

			if (row != null)
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		/// <summary>
		/// The drop row is found again from the screen coordinates. InsertReferenceNameIntoArg also
		/// activates that row, which moves the description panel to it.
		/// </summary>
		private void functionArgsGrid_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string data = e.Data.GetData(typeof(string)) as string;
			Infragistics.Win.UltraWinGrid.UltraGrid grid = sender as Infragistics.Win.UltraWinGrid.UltraGrid;
			Infragistics.Win.UltraWinGrid.UltraGridRow row = GetDropRow(grid, e.X, e.Y);
			if (row != null)
			{
				InsertReferenceNameIntoArg(row, data);
			}

		}

		/// <summary>
		/// Uses the current data-row count as the index, so the add-row is named as the next
		/// argument after the existing rows.
		/// </summary>
		private void functionArgsGrid_InitializeTemplateAddRow(object sender, Infragistics.Win.UltraWinGrid.InitializeTemplateAddRowEventArgs e)
		{
			e.TemplateAddRow.Cells["Name"].Value = this.GetArgName(this.ultraDataSource1.Rows.Count);
		}
		#endregion

		#region From operandsTree
		/// <summary>
		/// Takes the node under the mouse from the last UI element entered, not the selection.
		/// Nodes that are not ReferenceTreeNode are ignored.
		/// </summary>
		private void operandsTree_DoubleClick(object sender, EventArgs e)
		{
			Infragistics.Win.UltraWinTree.UltraTree tree = this.operandsTree;
			ReferenceTreeNode node = 
				tree.UIElement.LastElementEntered.GetContext(typeof(Infragistics.Win.UltraWinTree.UltraTreeNode)) as ReferenceTreeNode;

			if (node == null)
				return;

			this.OnOperandChosen(node);
		}
		/// <summary>
		/// Enter acts on the first selected node; an empty selection or a non-reference node does
		/// nothing.
		/// </summary>
		private void operandsTree_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				Infragistics.Win.UltraWinTree.UltraTree tree = this.operandsTree;
				if (tree.SelectedNodes.Count == 0)
					return;
				ReferenceTreeNode node = tree.SelectedNodes[0] as ReferenceTreeNode;
				if (node == null)
					return;

				this.OnOperandChosen(node);
			}
		}
		#endregion

		#region From OKButton and QuitButton

		/// <summary>
		/// Close raises Closing, where validation may still cancel the close despite the OK result.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{		
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Layout and tree state are saved before the Cancel check, so they persist whether the
		/// dialog is cancelled, accepted or kept open. For a non-cancel close, any validation
		/// messages are shown; choosing Cancel in that message box keeps the dialog open.
		/// </summary>
		private void FunctionBuilderDialog_Closing(object sender, CancelEventArgs e)
		{
			SaveSettingsToRegistry();
			StoreTreeSettings();

			if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
				return;

			// Validate args
			string result = ValidateArgs();
			if (result != null && result.Length > 0)
			{
				DialogResult dialogResult = MessageBox.Show(this, 
					Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_OK_Function_Errors_Warning" , result),
					Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_Confirm" ),
					MessageBoxButtons.OKCancel);

				if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// The link data is the HelpURL attached in InitializeDialogStrings. It is passed to
		/// Process.Start, which opens it with the shell's associated handler.
		/// </summary>
		private void FunctionHelpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.functionHelpLinkLabel.Links[this.functionHelpLinkLabel.Links.IndexOf(e.Link)].Visited = true;

			// Navigate to a URL.
			System.Diagnostics.Process.Start( e.Link.LinkData.ToString() );
		}
		#endregion
		#endregion


		#region Private Methods

		/// <summary>
		/// The tree is filled before the drag helper is attached to it. Tree state is restored last
		/// because ReStore needs the nodes to exist.
		/// </summary>
		private void InitializeUI()
		{
			this.functionArgsGrid.Text = this.function.Name;
			this.FunctionDescriptionTextBox.Text = this.function.Description;
		
			FormulaUITypeEditor.PopulateOperandsTree(this.operandsTree, this.designInfo, this.formulaProvider);
			operandTreeDragHelper = new OperandTreeDragHelper(this.operandsTree);

			PopulateInitialArgs();

			this.InitializeDialogStrings();

            this.ReStoreTreeSettings();
		}

		/// <summary>
		/// The help link is hidden when HelpURL is null or empty. Otherwise one link spanning the
		/// whole localized text carries the URL.
		/// </summary>
		private void InitializeDialogStrings()
		{
            this.ultraLabel1.Text = Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_HelpText1" );
            this.OKButton.Text = Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_OK" );
            this.QuitButton.Text = Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_Cancel" );
            this.Text = Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_Title" );
            this.DescriptionLabel.Text = Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_Description_Label" );

            string url = this.function.HelpURL;
			if (url == null || url.Length == 0)
			{
				// disable the help link
				this.functionHelpLinkLabel.Visible = false;
			}
			else
			{
                this.functionHelpLinkLabel.Text = Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_HelpOnFunctionLink" );
                this.functionHelpLinkLabel.Links.Add(0, this.functionHelpLinkLabel.Text.Length, url);
			}
		}

		/// <summary>
		/// Variable-count functions get MinArgs - 1 static rows, with the rest entered through the
		/// add-row; fixed functions get MaxArgs rows. With a variable function whose MinArgs is 1
		/// there are no rows, so the add-row is activated instead. The add-row is then refreshed so
		/// its Name from InitializeTemplateAddRow is displayed.
		/// </summary>
		private void PopulateInitialArgs()
		{
			this.ultraDataSource1.Rows.Clear();
			int count = this.HasVariableNumerOfArgs ? this.function.MinArgs - 1 : this.function.MaxArgs;
			for (int i = 0; i < count; i ++)
			{
				Infragistics.Win.UltraWinDataSource.UltraDataRow row = this.ultraDataSource1.Rows.Add();
				row["Name"] = this.GetArgName(i);
			}

			if (this.functionArgsGrid.Rows.Count > 0)
			{
				// activate the first row
				this.functionArgsGrid.Rows[0].Activate();
			}
			else if (this.functionArgsGrid.Rows.TemplateAddRow != null)
			{
				// or the add row if no static rows are there
				this.functionArgsGrid.Rows.TemplateAddRow.Activate();
			}
			
			if (this.HasVariableNumerOfArgs)
			{
				this.functionArgsGrid.Rows.TemplateAddRow.Refresh(Infragistics.Win.UltraWinGrid.RefreshRow.RefreshDisplay);
			}
		}

		/// <summary>
		/// max is the last ArgDescriptors index. For variable-count functions, indices at or beyond
		/// it reuse ArgList[max] as a template with "{0}" replaced by index - max. With two
		/// descriptors and template "number{0}", index 3 gives "number2". A null or empty name
		/// falls back to "Arg" plus the index.
		/// </summary>
		private string GetArgName(int index)
		{
			string name = null;
			int max = this.function.ArgDescriptors.Length - 1;

			if (HasVariableNumerOfArgs && index >= max)
			{
				// get the Name and use it as a heading in the Name template with the number
				name = this.function.ArgList[max];
				if (name != null && name.IndexOf("{0}") >= 0)
				{
					int num = index - max;
					name = string.Format(name, num);
				}
			}
			else
			{
				name = this.function.ArgList[index];
			}

			if (name == null || name.Length == 0)
                name = "Arg" + index.ToString();
			return name;
		}

		/// <summary>
		/// Same scheme as GetArgName, applied to ArgDescriptors: indices past the last descriptor
		/// format it with index - max, and an empty result becomes "Arg" plus the index.
		/// </summary>
		private string GetArgDescription(int index)
		{
			string msg = null;
			int max = this.function.ArgDescriptors.Length - 1;

			if (HasVariableNumerOfArgs && index >= max)
			{
				//  get the Descriptor and use it as a heading in the Value template with the number
				msg = this.function.ArgDescriptors[max];
				if (msg != null && msg.IndexOf("{0}") >= 0)
				{
					int num = index - max;
					msg = string.Format(msg, num);
				}
			}
			else
			{
				msg = this.function.ArgDescriptors[index];
			}

			if (msg == null || msg.Length == 0)
                msg = "Arg" + index.ToString();
			return msg;
		}
	
		/// <summary>
		/// Returns false after showing an error box when no row is active; otherwise defers to
		/// InsertReferenceNameIntoArg.
		/// </summary>
		private bool InsertReferenceNameIntoCurrentArg(string referenceName)
		{
			if ( this.functionArgsGrid.ActiveRow == null )
			{
				MessageBox.Show(this, "No active Argument. Choose a function argument by click on it's row in the list", "Error");
				return false;
			}
			else
			{
				return InsertReferenceNameIntoArg(this.functionArgsGrid.ActiveRow, referenceName);
			}
		}

		/// <summary>
		/// A name equal to the provider's absolute reference name is refused with a warning and
		/// false. Otherwise the value becomes "[name]" and Update commits it to the data source
		/// immediately.
		/// </summary>
		private bool InsertReferenceNameIntoArg(Infragistics.Win.UltraWinGrid.UltraGridRow row, string referenceName)
		{
            if (referenceName == this.formulaProvider.Reference.AbsoluteName)
            {
                MessageBox.Show(this,"A formula should never reference itself. This will create a circular reference.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            row.Activate(); // might not always activate the requested row
			row.Cells["Value"].Value = string.Format("[{0}]", referenceName);
			row.Update();
			return true;
		}

		/// <summary>
		/// The index is the grid row position, which matches argument order. The returned text is
		/// trimmed, so whitespace-only values count as empty.
		/// </summary>
		private string GetArgValue(int index)
		{			
			Infragistics.Win.UltraWinGrid.UltraGridRow row = this.functionArgsGrid.Rows[index];
			return row.Cells["Value"].Value.ToString().Trim();
		}
		
		/// <summary>
		/// True only for variable-count functions whose last row lies at or beyond MinArgs and is
		/// empty.
		/// </summary>
		private bool IgnoreLastArg
		{
			get
			{
				if (!HasVariableNumerOfArgs)
					return false;
				int rowIndex = this.functionArgsGrid.Rows.Count - 1;
				if (rowIndex < this.function.MinArgs)
				{
					return false;
				}
				string val = this.GetArgValue(rowIndex);
				return (val == null || val.Length == 0);
			}
		}

		/// <summary>
		/// Scans backward from the last row down to MinArgs and returns the first filled one. With
		/// five rows, MinArgs 1 and values only in rows 0 to 2, it returns 2. If no row in that
		/// range is filled, the last row index is returned.
		/// </summary>
		private int GetLastValidGridRowIndex()
		{
			int rowIndex = this.functionArgsGrid.Rows.Count - 1;
			if (!HasVariableNumerOfArgs)
				return rowIndex;

			for (int i = rowIndex; i >= (this.function.MinArgs); i--)
			{
				string str = this.functionArgsGrid.Rows[i].Cells["Value"].Value.ToString().Trim();
				if (str != null && str.Length > 0)
				{
					return i;
				}
			}
			return rowIndex;
		}

		/// <summary>
		/// UpdateData commits a cell still in edit mode before values are read. For variable-count
		/// functions, required slots run to the last filled row, so gaps before it are reported.
		/// For fixed functions they run to MinArgs - 1. Optional slots are reported only when
		/// partly filled: with MinArgs 1, MaxArgs 3 and only the third value set, the second is
		/// listed. An empty result means no errors.
		/// </summary>
		private string ValidateArgs()
		{
			// cell edits are commited only on lose focus. so commit it explicity here
			this.functionArgsGrid.UpdateData();

			// check to see if all the fixed arguments are filled in
			int lastIndex;
			if (HasVariableNumerOfArgs)
			{
				lastIndex = GetLastValidGridRowIndex();
			}
			else
			{
				lastIndex = this.function.MinArgs - 1;
			}

			StringBuilder sb = new StringBuilder();
			// loop through all the operands
			for (int j = 0; j <= lastIndex; j++)
			{
				string val = GetArgValue(j);		
				if (val == null || val.Length == 0)
				{
					if (sb.Length != 0)
						sb.Append(Environment.NewLine);

					sb.AppendFormat(Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_OK_ArgumentNotFilledIn" ), this.GetArgName(j));
				}
			}
            if (!AreAllOptionalArgsFilledIn() && !AreNoOptionalArgsFilledIn())
			{
				for (int j = this.function.MinArgs; j < this.function.MaxArgs; j++)
				{
					string val = GetArgValue(j);
					if (val == null || val.Length == 0)
					{
						if (sb.Length != 0)
							sb.Append(Environment.NewLine);
						sb.AppendFormat(Infragistics.WebUI.Shared.SR.GetString( "FunctionBuilderDialog_OK_ArgumentNotFilledIn" ), this.GetArgName(j));
					}
				}
			}
			
			return sb.ToString();
		}

		#endregion
		#region Helpers
		/// <summary>
		/// Converts the screen point to grid coordinates and hit-tests it. Anything on or inside a
		/// header yields null; otherwise the row in the element's context is returned, or null if
		/// there is none.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGridRow GetDropRow(Infragistics.Win.UltraWinGrid.UltraGrid grid, int X, int Y)
		{
			if (grid == null || 
				grid.DisplayLayout == null ||
				grid.DisplayLayout.UIElement == null)
				return null;

			// Map from screen point to the grid's client area
			Point point = grid.PointToClient(new Point(X, Y));
			Infragistics.Win.UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(point);

			if (element == null)
				return null;


			if (element is Infragistics.Win.HeaderUIElementBase ||
				element.GetAncestor(typeof(Infragistics.Win.HeaderUIElementBase)) != null) {

				return null;
			}

			Infragistics.Win.UltraWinGrid.UltraGridRow dropRow = element.GetContext(
				typeof(Infragistics.Win.UltraWinGrid.UltraGridRow)) as Infragistics.Win.UltraWinGrid.UltraGridRow;

			if (dropRow != null) return dropRow;

			return null;
		}

		/// <summary>
		/// Builds one of the four appearance keys from InitializeLayout. Rows below MinArgs get the
		/// "Required" suffix, so with MinArgs 1 an active row 0 uses "ActiveRequired".
		/// </summary>
		void VerifyActiveRowIndicator(Infragistics.Win.UltraWinGrid.UltraGridRow row, bool active)
		{
			string appKey = null;
			if (active)
			{
				appKey = "Active";
			}
			else
			{
				appKey = "Inactive";
			}
			if (row.Index < this.function.MinArgs)
			{
				appKey += "Required";
			}
			row.Cells["Name"].Appearance = this.functionArgsGrid.DisplayLayout.Appearances[appKey];
		}
		
		/// <summary>
		/// After a successful insert, focus moves to the Value cell of the next visible row in edit
		/// mode. On the last row the active row stays where it is.
		/// </summary>
		void OnOperandChosen(ReferenceTreeNode node)
		{
			// insert the name into the current edit cell in the args grid
			bool result = InsertReferenceNameIntoCurrentArg(node.RelativeName);

			// activate the next row
			if (result)
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow nextRow = this.functionArgsGrid.Rows.GetRowAtVisibleIndexOffset(this.functionArgsGrid.ActiveRow, 1);
				if ( nextRow != null )
				{
					this.functionArgsGrid.ActiveRow = nextRow;
					this.functionArgsGrid.ActiveCell = this.functionArgsGrid.ActiveRow.Cells["Value"];
					this.functionArgsGrid.Focus();
					this.functionArgsGrid.PerformAction( Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode );
				}
			}
		}
		#endregion

		#region Registry Settings

		/// <summary>
		/// CreateSubKey opens or creates the key, and the current values serve as defaults for
		/// missing entries. A stored location is used only if it lies within the screen that
		/// Screen.FromPoint returns for it; otherwise the dialog goes to (0,0). The finally block
		/// closes the key even if a conversion throws.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{
			// load the dialog with the correct location
			RegistryKey regKey = null;
			try
			{
				regKey = Registry.CurrentUser.CreateSubKey(DESIGNER_REG_KEY);

				if (regKey != null)
				{
					// Read the registry keys
					int x = Convert.ToInt32(regKey.GetValue("DialogX", this.Left));
					int y = Convert.ToInt32(regKey.GetValue("DialogY", this.Top));
					Point loc = new Point(x, y);
					Screen screen = Screen.FromPoint(loc);
					if (screen.Bounds.Contains(loc))
					{
						this.Location = loc;
					}
					else
					{
						// set the location to be fully contained in the primary monitor
						this.Location = new Point(0, 0);
					}

					int width = Convert.ToInt32(regKey.GetValue("DialogWidth", this.Width));
					int height = Convert.ToInt32(regKey.GetValue("DialogHeight", this.Height));
					this.ClientSize = new Size(width, height);

					x = Convert.ToInt32(regKey.GetValue("SplitterMainPosition", this.splitterMain.SplitPosition));
					this.splitterMain.SplitPosition = x;

					x = Convert.ToInt32(regKey.GetValue("SplitterArgsPosition", this.splitterArgs.SplitPosition));
					this.splitterArgs.SplitPosition = x;

				}
			}
			finally
			{
				if (regKey != null)
					regKey.Close();
			}
		}

		/// <summary>
		/// Writes the same six value names that ApplySettingsFromRegistry reads. Size is stored as
		/// ClientSize.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			RegistryKey regKey = null;
			try
			{
				regKey = Registry.CurrentUser.CreateSubKey(DESIGNER_REG_KEY);

				// Set the registry Keys
				if (regKey != null)
				{
					regKey.SetValue("DialogX", this.Location.X);
					regKey.SetValue("DialogY", this.Location.Y);
					regKey.SetValue("DialogWidth", this.ClientSize.Width);
					regKey.SetValue("DialogHeight", this.ClientSize.Height);

					regKey.SetValue("SplitterMainPosition", this.splitterMain.SplitPosition);
					regKey.SetValue("SplitterArgsPosition", this.splitterArgs.SplitPosition);
				}
			}
			finally
			{
				if (regKey != null)
					regKey.Close();
			}
		}
		#endregion

		#region Tree settings preservers

		/// <summary>
		/// The state manager is a static on FormulaUITypeEditor, shared by every function-builder
		/// dialog and created on first close. It is stored on closing and restored by InitializeUI.
		/// </summary>
		void StoreTreeSettings()
		{
			// Save the state of the Node expansion settings into the Form Level Variable
			if (FormulaUITypeEditor.functionBuilderOperandsTreeStateManager == null)
			{
				FormulaUITypeEditor.functionBuilderOperandsTreeStateManager = new TreeStateManager();
			}
			FormulaUITypeEditor.functionBuilderOperandsTreeStateManager.Store(this.operandsTree);
		}

		/// <summary>
		/// Restores expansion state only once some dialog has stored it; the first dialog opened
		/// shows the tree as populated.
		/// </summary>
		void ReStoreTreeSettings()
		{
			if (FormulaUITypeEditor.functionBuilderOperandsTreeStateManager != null)
			{	
				FormulaUITypeEditor.functionBuilderOperandsTreeStateManager.ReStore(this.operandsTree);
			}
		}
		#endregion
	}
}
