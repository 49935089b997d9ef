/*
 * Modal prompt asking whether to overwrite a file marked read-only. Its four buttons map to dialog
 * results: Yes gives OK, Yes to all gives Yes, No gives No, and No to all gives None. The file
 * name passed to the constructor is used only in the message text set when the form loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace UpgradeToolBase
{
	public partial class ReadOnly : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button _btnYes;
		private System.Windows.Forms.Button _btnYesToAll;
		private System.Windows.Forms.Button _btnNo;
		private System.Windows.Forms.Button _btnNoToAll;
		private System.Windows.Forms.Label _lblMessage;
		private string _fileName;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label _lblQuestion;
		private System.Windows.Forms.PictureBox pictureBox1;

		public ReadOnly(string FileName)
		{
			_fileName = FileName;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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

		private void ReadOnly_Load(object sender, System.EventArgs e)
		{
			this._lblMessage.Text = "The file " + _fileName + " is marked as ReadOnly.";
			this._lblQuestion.Text = "Would you like to overwrite?";
		}

		private void _btnYes_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void _btnYesToAll_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
		}

		private void _btnNo_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.No;
		}

		private void _btnNoToAll_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult to None does not close a modal form, so Close is called
			// explicitly.
			this.DialogResult = DialogResult.None;
			this.Close();
		}
	}
}
