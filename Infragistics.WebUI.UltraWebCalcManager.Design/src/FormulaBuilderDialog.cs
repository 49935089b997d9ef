/*
 * Edits one formula in a modal dialog. The text box starts with the formula provider's formula,
 * and Formula reads back whatever the user leaves there. The editor's populate methods fill two
 * trees and two toolbar menus with operands and functions. Double-click, Return, a menu click or a
 * drop on the text box each ends in InsertOperand or InsertFunction, and both write through
 * InsertText. Load restores window placement and splitter positions from the registry and tree
 * state from the editor's static state managers; Closing saves both, so the next dialog opens as
 * this one was left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.Shared;
using Microsoft.Win32;

namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	/// <summary>
	/// Dialog that edits a formula: the formula text above the calc manager's references (operands)
	/// and functions. An operand goes into the formula as [relativeName]; a function opens the
	/// function builder, whose call is inserted.
	/// </summary>
	public class FormulaBuilderDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The editor that opened the dialog; its formulaProvider supplies the starting formula and
		/// the title's reference, and its designInfo supplies the trees' and menus' contents.
		/// </summary>
		internal FormulaUITypeEditor formulaUITypeEditor;

		private System.ComponentModel.IContainer components;
		private UltraToolbarsManager toolbarsManager;
		private UltraToolbarsDockArea topDockArea;
		private RichTextBox formulaTextBox;
		private Splitter splitterFormula;
		private Panel treesPanel;
		private UltraTree operandsTree;
		private Splitter splitterTrees;
		private UltraTree functionsTree;
		private Panel bottomPanel;
		private Label helpLabel;
		private Button okButton;
		private Button cancelButton;
		private ImageList imageList;

		private OperandTreeDragHelper operandTreeDragHelper;
		/// <summary>
		/// Created in Load only after the trees are filled; the drop handler recognizes a function
		/// drag by FunctionTreeDragHelper.FunctionDragString.
		/// </summary>
		private FunctionTreeDragHelper functionTreeDragHelper;

		public FormulaBuilderDialog(FormulaUITypeEditor formulaUITypeEditor)
		{
			this.formulaUITypeEditor = formulaUITypeEditor;
			InitializeComponent();
			// InitializeComponent must run first, or formulaTextBox would still be null here.
			this.formulaTextBox.Text = formulaUITypeEditor.formulaProvider.Formula;
		}

		/// <summary>The formula as it stands in the text box.</summary>
		public string Formula
		{
			// Read at call time, so it reflects every edit made while the dialog was open.
			get { return NativeWindowMethods.GetText(this.formulaTextBox); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Docked controls are laid out from the end of each Controls array backwards: bottomPanel
		/// and topDockArea claim their edges first, then the text box and its splitter, and
		/// treesPanel fills what is left. The toolbar's menu tools share keys with the manager's
		/// tools, and Load finds the menus by those keys.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolbarsManager = new UltraToolbarsManager(this.components);
			this.topDockArea = new UltraToolbarsDockArea();
			this.formulaTextBox = new RichTextBox();
			this.splitterFormula = new Splitter();
			this.treesPanel = new Panel();
			this.operandsTree = new UltraTree();
			this.splitterTrees = new Splitter();
			this.functionsTree = new UltraTree();
			this.bottomPanel = new Panel();
			this.helpLabel = new Label();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.imageList = new ImageList(this.components);
			((ISupportInitialize)this.toolbarsManager).BeginInit();
			((ISupportInitialize)this.operandsTree).BeginInit();
			((ISupportInitialize)this.functionsTree).BeginInit();
			this.treesPanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList: the function builder's operand images, in DesignerImages order
			// 
			this.imageList.ColorDepth = ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new Size(16, 16);
			this.imageList.ImageStream = (ImageListStreamer)new System.Resources.ResourceManager(typeof(FunctionBuilderDialog)).GetObject("OperandsImageList.ImageStream");
			this.imageList.TransparentColor = Color.White;
			// 
			// toolbarsManager: the operands and functions menus
			// 
			this.toolbarsManager.DockWithinContainer = this;
			this.toolbarsManager.ShowQuickCustomizeButton = false;
			this.toolbarsManager.Style = ToolbarStyle.OfficeXP;
			PopupMenuTool operandsMenu = new PopupMenuTool("OperandsMenu");
			operandsMenu.SharedProps.Caption = SR.GetString("FormulaBuilderDialog_Operands");
			PopupMenuTool functionsMenu = new PopupMenuTool("FunctionsMenu");
			functionsMenu.SharedProps.Caption = SR.GetString("FormulaBuilderDialog_Functions");
			this.toolbarsManager.Tools.AddRange(new ToolBase[] { operandsMenu, functionsMenu });
			UltraToolbar toolbar = new UltraToolbar("FormulaBuilder");
			toolbar.DockedPosition = DockedPosition.Top;
			toolbar.Text = SR.GetString("FormulaBuilderDialog_Title");
			toolbar.Tools.AddRange(new ToolBase[] { new PopupMenuTool("OperandsMenu"), new PopupMenuTool("FunctionsMenu") });
			this.toolbarsManager.Toolbars.AddRange(new UltraToolbar[] { toolbar });
			this.toolbarsManager.ToolClick += new ToolClickEventHandler(this.toolbarsManager_ToolClick);
			this.topDockArea.DockedPosition = DockedPosition.Top;
			this.topDockArea.ToolbarsManager = this.toolbarsManager;
			this.topDockArea.Name = "topDockArea";
			// 
			// formulaTextBox
			// 
			this.formulaTextBox.AllowDrop = true;
			this.formulaTextBox.DetectUrls = false;
			this.formulaTextBox.Dock = DockStyle.Top;
			this.formulaTextBox.Font = new Font("Courier New", 9.75F);
			this.formulaTextBox.Name = "formulaTextBox";
			this.formulaTextBox.Size = new Size(592, 100);
			this.formulaTextBox.TabIndex = 0;
			this.formulaTextBox.DragOver += new DragEventHandler(this.formulaTextBox_DragOver);
			this.formulaTextBox.DragDrop += new DragEventHandler(this.formulaTextBox_DragDrop);
			// 
			// splitterFormula
			// 
			this.splitterFormula.Dock = DockStyle.Top;
			this.splitterFormula.Name = "splitterFormula";
			this.splitterFormula.Size = new Size(592, 3);
			this.splitterFormula.TabStop = false;
			// 
			// treesPanel
			// 
			this.treesPanel.Controls.AddRange(new Control[] { this.functionsTree, this.splitterTrees, this.operandsTree });
			this.treesPanel.Dock = DockStyle.Fill;
			this.treesPanel.Name = "treesPanel";
			this.treesPanel.TabIndex = 1;
			// 
			// operandsTree
			// 
			this.operandsTree.Dock = DockStyle.Left;
			this.operandsTree.ImageList = this.imageList;
			this.operandsTree.Name = "operandsTree";
			this.operandsTree.Size = new Size(290, 220);
			this.operandsTree.TabIndex = 1;
			this.operandsTree.DoubleClick += new EventHandler(this.operandsTree_DoubleClick);
			this.operandsTree.KeyDown += new KeyEventHandler(this.operandsTree_KeyDown);
			// 
			// splitterTrees
			// 
			this.splitterTrees.Name = "splitterTrees";
			this.splitterTrees.Size = new Size(3, 220);
			this.splitterTrees.TabStop = false;
			// 
			// functionsTree
			// 
			this.functionsTree.Dock = DockStyle.Fill;
			this.functionsTree.ImageList = this.imageList;
			this.functionsTree.Name = "functionsTree";
			this.functionsTree.TabIndex = 2;
			this.functionsTree.DoubleClick += new EventHandler(this.functionsTree_DoubleClick);
			this.functionsTree.KeyDown += new KeyEventHandler(this.functionsTree_KeyDown);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.AddRange(new Control[] { this.helpLabel, this.okButton, this.cancelButton });
			this.bottomPanel.Dock = DockStyle.Bottom;
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new Size(592, 32);
			// 
			// helpLabel
			// 
			this.helpLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.helpLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Italic);
			this.helpLabel.ForeColor = SystemColors.HotTrack;
			this.helpLabel.Location = new Point(4, 8);
			this.helpLabel.Name = "helpLabel";
			this.helpLabel.Size = new Size(360, 16);
			this.helpLabel.Text = SR.GetString("FormulaBuilderDialog_HelpText");
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(372, 5);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(104, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = SR.GetString("FormulaBuilderDialog_OK");
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(484, 5);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(104, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = SR.GetString("FormulaBuilderDialog_Cancel");
			// 
			// FormulaBuilderDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(592, 380);
			this.Controls.AddRange(new Control[] { this.treesPanel, this.splitterFormula, this.formulaTextBox, this.topDockArea, this.bottomPanel });
			this.Font = new Font("Tahoma", 8.25F);
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.Name = "FormulaBuilderDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = SR.GetString("FormulaBuilderDialog_Title");
			this.Load += new EventHandler(this.FormulaBuilderDialog_Load);
			this.Closing += new CancelEventHandler(this.FormulaBuilderDialog_Closing);
			((ISupportInitialize)this.toolbarsManager).EndInit();
			((ISupportInitialize)this.operandsTree).EndInit();
			((ISupportInitialize)this.functionsTree).EndInit();
			this.treesPanel.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void FormulaBuilderDialog_Load(object sender, EventArgs e)
		{
			// Runs before anything is filled, so saved sizes and splitter positions are in place
			// first.
			ApplySettingsFromRegistry();
			IDesignInfo designInfo = this.formulaUITypeEditor.designInfo;
			IFormulaProvider formulaProvider = this.formulaUITypeEditor.formulaProvider;
			if (formulaProvider.Reference != null)
				this.Text += " - " + formulaProvider.Reference.AbsoluteName;

			FormulaUITypeEditor.PopulateOperandsTree(this.operandsTree, designInfo, formulaProvider);
			FormulaUITypeEditor.PopulateFunctionsTree(this.functionsTree, designInfo);
			this.operandTreeDragHelper = new OperandTreeDragHelper(this.operandsTree);
			this.functionTreeDragHelper = new FunctionTreeDragHelper(this.functionsTree);
			FormulaUITypeEditor.PopulateOperandsMenu((PopupMenuTool)this.toolbarsManager.Tools["OperandsMenu"], designInfo, formulaProvider);
			FormulaUITypeEditor.PopulateFunctionsMenu((PopupMenuTool)this.toolbarsManager.Tools["FunctionsMenu"], designInfo);

			// Restoring comes after populating, because the saved state is applied to the nodes
			// just created.
			if (FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager != null)
				FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager.ReStore(this.operandsTree);
			if (FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager != null)
				FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager.ReStore(this.functionsTree);

			// Puts the caret after the existing formula, so a first insert appends to it.
			this.formulaTextBox.SelectionStart = NativeWindowMethods.GetTextLength(this.formulaTextBox);
			this.formulaTextBox.Focus();
		}

		private void FormulaBuilderDialog_Closing(object sender, CancelEventArgs e)
		{
			SaveSettingsToRegistry();
			// The managers are static on the editor, so they outlive this dialog and are created
			// on the first close.
			if (FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager == null)
				FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager = new TreeStateManager();
			FormulaUITypeEditor.formulaBuilderOperandsTreeStateManager.Store(this.operandsTree);
			if (FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager == null)
				FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager = new TreeStateManager();
			FormulaUITypeEditor.formulaBuilderFunctionTreeStateManager.Store(this.functionsTree);
		}

		#region Inserting

		/// <summary>Puts the text in place of the selection, or at the caret, and leaves the caret after it.</summary>
		internal void InsertText(string text)
		{
			int length = NativeWindowMethods.GetTextLength(this.formulaTextBox);
			// Clamps a caret beyond the text; setting SelectedText then replaces any selection.
			// Example: with "SUM(" and the caret at 4, inserting "[A]" gives "SUM([A]" with the
			// caret at 7.
			if (this.formulaTextBox.SelectionStart > length)
				this.formulaTextBox.SelectionStart = length;
			this.formulaTextBox.SelectedText = text;
			this.formulaTextBox.Focus();
		}

		/// <summary>An operand goes in as its relative name in brackets.</summary>
		internal void InsertOperand(string relativeName)
		{
			InsertText("[" + relativeName + "]");
		}

		/// <summary>Opens the function builder on the function and inserts the call it builds.</summary>
		internal void InsertFunction(UltraCalcFunction function)
		{
			using (FunctionBuilderDialog dialog = new FunctionBuilderDialog(this, function))
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					InsertText(dialog.Function);
			}
		}

		private void toolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			// A string tag is an operand's relative name; a function tag opens the function
			// builder; any other tag does nothing.
			object tag = e.Tool.SharedProps.Tag;
			if (tag is string)
				InsertOperand((string)tag);
			else if (tag is UltraCalcFunction)
				InsertFunction((UltraCalcFunction)tag);
		}

		private void operandsTree_DoubleClick(object sender, EventArgs e)
		{
			// Uses the node under the mouse rather than the selection; nodes that are not
			// references are ignored.
			ReferenceTreeNode node = this.operandsTree.UIElement.LastElementEntered.GetContext(typeof(UltraTreeNode)) as ReferenceTreeNode;
			if (node != null)
				InsertOperand(node.RelativeName);
		}

		private void operandsTree_KeyDown(object sender, KeyEventArgs e)
		{
			// Only the first selected node is inserted.
			if (e.KeyCode == Keys.Return && this.operandsTree.SelectedNodes.Count > 0 && this.operandsTree.SelectedNodes[0] is ReferenceTreeNode)
				InsertOperand(((ReferenceTreeNode)this.operandsTree.SelectedNodes[0]).RelativeName);
		}

		private void functionsTree_DoubleClick(object sender, EventArgs e)
		{
			UltraTreeNode node = this.functionsTree.UIElement.LastElementEntered.GetContext(typeof(UltraTreeNode)) as UltraTreeNode;
			if (node != null && node.Tag is UltraCalcFunction)
				InsertFunction((UltraCalcFunction)node.Tag);
		}

		private void functionsTree_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && this.functionsTree.SelectedNodes.Count > 0 && this.functionsTree.SelectedNodes[0].Tag is UltraCalcFunction)
				InsertFunction((UltraCalcFunction)this.functionsTree.SelectedNodes[0].Tag);
		}

		private void formulaTextBox_DragOver(object sender, DragEventArgs e)
		{
			// Any string data is accepted as a copy; the drop handler decides what it means.
			e.Effect = e.Data.GetDataPresent(typeof(string)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		/// <summary>A function dragged from the functions tree opens the function builder; other text is an operand's name.</summary>
		private void formulaTextBox_DragDrop(object sender, DragEventArgs e)
		{
			string data = e.Data.GetData(typeof(string)) as string;
			if (data == null)
				return;
			// The drop point arrives in screen coordinates; moving the caret there with zero
			// length makes InsertText insert at the drop point instead of replacing a selection.
			Point point = this.formulaTextBox.PointToClient(new Point(e.X, e.Y));
			this.formulaTextBox.SelectionStart = this.formulaTextBox.GetCharIndexFromPosition(point);
			this.formulaTextBox.SelectionLength = 0;
			if (data == FunctionTreeDragHelper.FunctionDragString)
			{
				// A function drag carries no function itself, so it uses the functions tree's
				// selection, and only when exactly one node is selected.
				if (this.functionsTree.SelectedNodes.Count == 1 && this.functionsTree.SelectedNodes[0].Tag is UltraCalcFunction)
					InsertFunction((UltraCalcFunction)this.functionsTree.SelectedNodes[0].Tag);
			}
			else
				InsertOperand(data);
		}

		#endregion

		#region Registry Settings

		private void ApplySettingsFromRegistry()
		{
			RegistryKey regKey = null;
			try
			{
				// CreateSubKey opens the key or creates it when missing, so a first run reads only
				// the defaults.
				regKey = Registry.CurrentUser.CreateSubKey(FormulaUITypeEditor.DESIGNER_REG_KEY);
				if (regKey != null)
				{
					Point loc = new Point(Convert.ToInt32(regKey.GetValue("DialogX", this.Left)), Convert.ToInt32(regKey.GetValue("DialogY", this.Top)));
					// A saved position outside the screen that contains it is replaced by the
					// top-left corner.
					this.Location = Screen.FromPoint(loc).Bounds.Contains(loc) ? loc : new Point(0, 0);
					// Each default is the current value, so a missing entry leaves that setting
					// unchanged.
					this.ClientSize = new Size(Convert.ToInt32(regKey.GetValue("DialogWidth", this.ClientSize.Width)), Convert.ToInt32(regKey.GetValue("DialogHeight", this.ClientSize.Height)));
					this.splitterFormula.SplitPosition = Convert.ToInt32(regKey.GetValue("SplitterFormulaPosition", this.splitterFormula.SplitPosition));
					this.splitterTrees.SplitPosition = Convert.ToInt32(regKey.GetValue("SplitterTreesPosition", this.splitterTrees.SplitPosition));
				}
			}
			finally
			{
				// Closed in finally, so the key is released even when reading or applying a value
				// throws.
				if (regKey != null)
					regKey.Close();
			}
		}

		private void SaveSettingsToRegistry()
		{
			RegistryKey regKey = null;
			try
			{
				regKey = Registry.CurrentUser.CreateSubKey(FormulaUITypeEditor.DESIGNER_REG_KEY);
				if (regKey != null)
				{
					// The names match those read in ApplySettingsFromRegistry.
					regKey.SetValue("DialogX", this.Location.X);
					regKey.SetValue("DialogY", this.Location.Y);
					regKey.SetValue("DialogWidth", this.ClientSize.Width);
					regKey.SetValue("DialogHeight", this.ClientSize.Height);
					regKey.SetValue("SplitterFormulaPosition", this.splitterFormula.SplitPosition);
					regKey.SetValue("SplitterTreesPosition", this.splitterTrees.SplitPosition);
				}
			}
			finally
			{
				if (regKey != null)
					regKey.Close();
			}
		}

		#endregion
	}
}
