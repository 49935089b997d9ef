namespace UpgradeToolBase
{
	public partial class ReadOnly
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this._btnYes = new System.Windows.Forms.Button();
			this._btnYesToAll = new System.Windows.Forms.Button();
			this._btnNo = new System.Windows.Forms.Button();
			this._btnNoToAll = new System.Windows.Forms.Button();
			this._lblMessage = new System.Windows.Forms.Label();
			this._lblQuestion = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabStop = false;
			// 
			// _lblMessage
			// 
			this._lblMessage.Location = new System.Drawing.Point(56, 12);
			this._lblMessage.Name = "_lblMessage";
			this._lblMessage.Size = new System.Drawing.Size(336, 40);
			// 
			// _lblQuestion
			// 
			this._lblQuestion.Location = new System.Drawing.Point(56, 56);
			this._lblQuestion.Name = "_lblQuestion";
			this._lblQuestion.Size = new System.Drawing.Size(336, 20);
			// 
			// _btnYes
			// 
			this._btnYes.Location = new System.Drawing.Point(56, 88);
			this._btnYes.Name = "_btnYes";
			this._btnYes.Size = new System.Drawing.Size(75, 23);
			this._btnYes.TabIndex = 0;
			this._btnYes.Text = "&Yes";
			this._btnYes.Click += new System.EventHandler(this._btnYes_Click);
			// 
			// _btnYesToAll
			// 
			this._btnYesToAll.Location = new System.Drawing.Point(140, 88);
			this._btnYesToAll.Name = "_btnYesToAll";
			this._btnYesToAll.Size = new System.Drawing.Size(75, 23);
			this._btnYesToAll.TabIndex = 1;
			this._btnYesToAll.Text = "Yes to &All";
			this._btnYesToAll.Click += new System.EventHandler(this._btnYesToAll_Click);
			// 
			// _btnNo
			// 
			this._btnNo.Location = new System.Drawing.Point(224, 88);
			this._btnNo.Name = "_btnNo";
			this._btnNo.Size = new System.Drawing.Size(75, 23);
			this._btnNo.TabIndex = 2;
			this._btnNo.Text = "&No";
			this._btnNo.Click += new System.EventHandler(this._btnNo_Click);
			// 
			// _btnNoToAll
			// 
			this._btnNoToAll.Location = new System.Drawing.Point(308, 88);
			this._btnNoToAll.Name = "_btnNoToAll";
			this._btnNoToAll.Size = new System.Drawing.Size(75, 23);
			this._btnNoToAll.TabIndex = 3;
			this._btnNoToAll.Text = "N&o to All";
			this._btnNoToAll.Click += new System.EventHandler(this._btnNoToAll_Click);
			// 
			// ReadOnly
			// 
			this.ClientSize = new System.Drawing.Size(404, 124);
			this.Controls.Add(this._btnNoToAll);
			this.Controls.Add(this._btnNo);
			this.Controls.Add(this._btnYesToAll);
			this.Controls.Add(this._btnYes);
			this.Controls.Add(this._lblQuestion);
			this.Controls.Add(this._lblMessage);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReadOnly";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Read Only File";
			this.Load += new System.EventHandler(this.ReadOnly_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
