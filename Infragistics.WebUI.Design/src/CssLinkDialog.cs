/*
 * Shows a borderless prompt asking whether to add a stylesheet reference, with check boxes to
 * import resources locally and to remember the choice. The constructor builds the controls and
 * then overwrites their designer text with localized strings. Callers can read CopyLocally and
 * DontAsk along with the DialogResult set by the two buttons. With no title bar, the form and most
 * of its labels and panels share mouse handlers that let the user drag the window. Hovering one of
 * three underlined labels moves, resizes and fills one shared popup panel, and leaving any of them
 * hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.WebUI.Design
{
	internal class CssLinkDialog : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor copyLocallyCB;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor dontAskAgainCB;
		protected Infragistics.Win.Misc.UltraButton yesButton;
		protected Infragistics.Win.Misc.UltraButton noButton;
		private Infragistics.Win.Misc.UltraLabelEx questionLabel;
		private Infragistics.Win.Misc.UltraLabelEx noteLabel;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraLabelEx titleLabel;
		private System.Windows.Forms.Panel panel2;
		private Infragistics.Win.Misc.UltraLabelEx details1;
		private Infragistics.Win.Misc.UltraLabelEx details2;
		private Infragistics.Win.Misc.UltraLabelEx showNote;
		private System.Windows.Forms.Panel popupPanel;
		private Infragistics.Win.Misc.UltraLabelEx panelText;
		private System.ComponentModel.Container components = null;
		
		
		
		/// <summary>
		/// Negated cursor offset inside the control that got the last mouse-down, added to the
		/// screen cursor position while dragging.
		/// </summary>
		private System.Drawing.Point _mousePosition;


		public CssLinkDialog()
		{
			
			// Must run first: the fields are null until it runs, and the localized assignments
			// below replace the designer text set there.
			InitializeComponent();

			// Localize strings
			this.titleLabel.Text = SR.GetString( "CssLinkDialog_Title" );
			this.yesButton.Text = SR.GetString( "CssLinkDialog_YesButton" );
			this.noButton.Text = SR.GetString( "CssLinkDialog_NoButton" );
			this.questionLabel.Text = SR.GetString( "CssLinkDialog_MainText" );
			this.noteLabel.Text = SR.GetString( "CssLinkDialog_Note" );
			this.copyLocallyCB.Text = SR.GetString( "CssLinkDialog_CopyLocalCB" );;
			this.dontAskAgainCB.Text = SR.GetString( "CssLinkDialog_RememberCB" );;
		}

		public bool CopyLocally
		{
			get
			{
				return this.copyLocallyCB.Checked;
			}
			set
			{
				this.copyLocallyCB.Checked = value;
			}
		}

		/// <summary>
		/// Read-only, because only the user sets this box.
		/// </summary>
		public bool DontAsk
		{
			get
			{
				return this.dontAskAgainCB.Checked;
			}
		}

		private void yesButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
		}

		private void noButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.No;
		}

		private void Dialog_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			// Stored negated so MouseMove can add it directly; a press at (20,10) stores
			// (-20,-10).
			this._mousePosition = new Point( -e.X, -e.Y );
			
		}

		private void Dialog_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			// With no border, Size minus ClientSize is (0,0), so a cursor at screen (500,300) and
			// stored (-20,-10) moves the form to (480,290).
			if( e.Button == MouseButtons.Left )
			{
				// Determine the offset betwen the client and entire size of the form
				Size formPadding = this.Size - this.ClientSize;

				// Determine the current mouse position
				Point newPosition = System.Windows.Forms.Control.MousePosition;

				// Adjust it to compensate for the form title bar
				newPosition.Offset( this._mousePosition.X - formPadding.Width, this._mousePosition.Y - formPadding.Height );
				
				// Move the form
				this.Location = newPosition;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			this.copyLocallyCB = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.dontAskAgainCB = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.yesButton = new Infragistics.Win.Misc.UltraButton();
			this.noButton = new Infragistics.Win.Misc.UltraButton();
			this.noteLabel = new Infragistics.Win.Misc.UltraLabelEx();
			this.questionLabel = new Infragistics.Win.Misc.UltraLabelEx();
			this.panel1 = new System.Windows.Forms.Panel();
			this.titleLabel = new Infragistics.Win.Misc.UltraLabelEx();
			this.panel2 = new System.Windows.Forms.Panel();
			this.popupPanel = new System.Windows.Forms.Panel();
			this.panelText = new Infragistics.Win.Misc.UltraLabelEx();
			this.showNote = new Infragistics.Win.Misc.UltraLabelEx();
			this.details2 = new Infragistics.Win.Misc.UltraLabelEx();
			this.details1 = new Infragistics.Win.Misc.UltraLabelEx();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.popupPanel.SuspendLayout();
			this.SuspendLayout();
			// copyLocallyCB
			this.copyLocallyCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.copyLocallyCB.Location = new System.Drawing.Point(32, 78);
			this.copyLocallyCB.Name = "copyLocallyCB";
			this.copyLocallyCB.Size = new System.Drawing.Size(308, 24);
			this.copyLocallyCB.TabIndex = 76;
			this.copyLocallyCB.Text = "Import required images and stylesheets (Recommended)";
			// dontAskAgainCB
			this.dontAskAgainCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dontAskAgainCB.BackColor = System.Drawing.Color.Transparent;
			this.dontAskAgainCB.Location = new System.Drawing.Point(164, 14);
			this.dontAskAgainCB.Name = "dontAskAgainCB";
			this.dontAskAgainCB.Size = new System.Drawing.Size(140, 18);
			this.dontAskAgainCB.TabIndex = 77;
			this.dontAskAgainCB.Text = "Remember my Choice";
			// yesButton
			this.yesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.yesButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
			this.yesButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.yesButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.yesButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.yesButton.Location = new System.Drawing.Point(314, 12);
			this.yesButton.Name = "yesButton";
			this.yesButton.Size = new System.Drawing.Size(56, 20);
			this.yesButton.TabIndex = 79;
			this.yesButton.Text = "Add Link";
			this.yesButton.Click += new System.EventHandler(this.yesButton_Click);
			// noButton
			this.noButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.noButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
			this.noButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.noButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.noButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.noButton.Location = new System.Drawing.Point(376, 12);
			this.noButton.Name = "noButton";
			this.noButton.Size = new System.Drawing.Size(56, 20);
			this.noButton.TabIndex = 78;
			this.noButton.Text = "Cancel";
			this.noButton.Click += new System.EventHandler(this.noButton_Click);
			// noteLabel
			appearance23.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			appearance23.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.noteLabel.Appearance = appearance23;
			this.noteLabel.Font = new System.Drawing.Font("Tahoma", 8F);
			this.noteLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.noteLabel.Location = new System.Drawing.Point(52, 106);
			this.noteLabel.Name = "noteLabel";
			this.noteLabel.Padding = new System.Drawing.Size(3, 0);
			this.noteLabel.Size = new System.Drawing.Size(218, 18);
			this.noteLabel.TabIndex = 80;
			this.noteLabel.Text = "Special note  for Visual Studio 2005 Users:";
			this.noteLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
			this.noteLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
			// questionLabel
			appearance3.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.questionLabel.Appearance = appearance3;
			this.questionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
			this.questionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.questionLabel.Location = new System.Drawing.Point(6, 38);
			this.questionLabel.Name = "questionLabel";
			this.questionLabel.Padding = new System.Drawing.Size(3, 0);
			this.questionLabel.Size = new System.Drawing.Size(432, 32);
			this.questionLabel.TabIndex = 81;
			this.questionLabel.Text = "This preset requires a style sheet reference to function properly.  Would you  li" +
				"ke us to add the reference now?";
			this.questionLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
			this.questionLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
			// panel1
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(238)), ((System.Byte)(238)));
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.yesButton,
																				 this.noButton,
																				 this.dontAskAgainCB});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 154);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 42);
			this.panel1.TabIndex = 82;
			this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
			// titleLabel
			appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			appearance16.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.titleLabel.Appearance = appearance16;
			this.titleLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Bold);
			this.titleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.titleLabel.Location = new System.Drawing.Point(6, 6);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Padding = new System.Drawing.Size(3, 0);
			this.titleLabel.Size = new System.Drawing.Size(432, 26);
			this.titleLabel.TabIndex = 83;
			this.titleLabel.Text = "Add Link Tag?";
			this.titleLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
			this.titleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
			// panel2
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.popupPanel,
																				 this.showNote,
																				 this.details2,
																				 this.details1,
																				 this.panel1,
																				 this.noteLabel,
																				 this.copyLocallyCB,
																				 this.titleLabel,
																				 this.questionLabel});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(450, 198);
			this.panel2.TabIndex = 84;
			this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
			this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
			// popupPanel
			this.popupPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.popupPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.panelText});
			this.popupPanel.Location = new System.Drawing.Point(34, 58);
			this.popupPanel.Name = "popupPanel";
			this.popupPanel.Size = new System.Drawing.Size(232, 68);
			this.popupPanel.TabIndex = 87;
			this.popupPanel.Visible = false;
			// panelText
			appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			appearance20.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.panelText.Appearance = appearance20;
			this.panelText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelText.Font = new System.Drawing.Font("Tahoma", 8F);
			this.panelText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.panelText.Name = "panelText";
			this.panelText.Padding = new System.Drawing.Size(3, 0);
			this.panelText.Size = new System.Drawing.Size(230, 66);
			this.panelText.TabIndex = 82;
			// showNote
			appearance35.FontData.UnderlineAsString = "True";
			appearance35.ForeColor = System.Drawing.Color.Blue;
			appearance35.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			appearance35.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.showNote.Appearance = appearance35;
			this.showNote.Cursor = System.Windows.Forms.Cursors.Help;
			this.showNote.Font = new System.Drawing.Font("Tahoma", 8F);
			this.showNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.showNote.Location = new System.Drawing.Point(272, 106);
			this.showNote.Name = "showNote";
			this.showNote.Padding = new System.Drawing.Size(3, 0);
			this.showNote.Size = new System.Drawing.Size(64, 16);
			this.showNote.TabIndex = 86;
			this.showNote.Text = "show note";
			this.showNote.MouseEnter += new System.EventHandler(this.details2_MouseEnter);
			this.showNote.MouseLeave += new System.EventHandler(this.details2_MouseLeave);
			// details2
			appearance32.FontData.UnderlineAsString = "True";
			appearance32.ForeColor = System.Drawing.Color.Blue;
			appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			appearance32.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.details2.Appearance = appearance32;
			this.details2.Cursor = System.Windows.Forms.Cursors.Help;
			this.details2.Font = new System.Drawing.Font("Tahoma", 8F);
			this.details2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.details2.Location = new System.Drawing.Point(342, 82);
			this.details2.Name = "details2";
			this.details2.Padding = new System.Drawing.Size(3, 0);
			this.details2.Size = new System.Drawing.Size(48, 16);
			this.details2.TabIndex = 85;
			this.details2.Text = "details";
			this.details2.MouseEnter += new System.EventHandler(this.details2_MouseEnter);
			this.details2.MouseLeave += new System.EventHandler(this.details2_MouseLeave);
			// details1
			appearance11.FontData.UnderlineAsString = "True";
			appearance11.ForeColor = System.Drawing.Color.Blue;
			appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			appearance11.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.details1.Appearance = appearance11;
			this.details1.Cursor = System.Windows.Forms.Cursors.Help;
			this.details1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.details1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.details1.Location = new System.Drawing.Point(134, 50);
			this.details1.Name = "details1";
			this.details1.Padding = new System.Drawing.Size(3, 0);
			this.details1.Size = new System.Drawing.Size(48, 16);
			this.details1.TabIndex = 84;
			this.details1.Text = "details";
			this.details1.MouseEnter += new System.EventHandler(this.details2_MouseEnter);
			this.details1.MouseLeave += new System.EventHandler(this.details2_MouseLeave);
			// CssLinkDialog
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(450, 198);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel2});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "CssLinkDialog";
			this.Text = "CssLinkDialog";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Dialog_MouseMove);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.popupPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void details2_MouseEnter(object sender, System.EventArgs e)
		{
			UltraLabelEx label = (UltraLabelEx)sender;

			// details1 at (134,50), 48x16, puts the 68-high popup just below it at (134,66).
			if( label == this.details1 )
			{
				this.popupPanel.Size = new Size( this.popupPanel.Size.Width, 68 );
				this.panelText.Text = SR.GetString( "CssLinkDialog_MainTooltip" );
				this.popupPanel.Location = new Point( label.Location.X, label.Location.Y + label.Size.Height );
			}
			else if ( label == this.details2 )
			{
				this.popupPanel.Size = new Size( this.popupPanel.Size.Width, 32 );
				this.panelText.Text = SR.GetString( "CssLinkDialog_CopyLocalTooltip" );
				// The popup is 232 wide, so its right edge meets the label's left: details2 at
				// (342,82) gives (110,98).
				this.popupPanel.Location = new Point( label.Location.X - this.popupPanel.Size.Width, label.Location.Y + label.Size.Height );
			}
			else if ( label == this.showNote )
			{
				this.popupPanel.Size = new Size( this.popupPanel.Size.Width, 110 );
				this.panelText.Text = SR.GetString( "CssLinkDialog_NoteTooltip" );
				// Centered vertically on the label: showNote at (272,106) with height 110 gives
				// (40,51).
				this.popupPanel.Location = new Point( label.Location.X - this.popupPanel.Size.Width, label.Location.Y - this.popupPanel.Height / 2 );
			}
			
			this.popupPanel.Visible = true;
		}

		private void details2_MouseLeave(object sender, System.EventArgs e)
		{
			// One handler serves all three labels, since they share the same popup.
			this.popupPanel.Visible = false;
		}
	}
}
