/*
 * Shows an error dialog whose main label carries an exception's message. Callers fill the link
 * text, link target and detail label through the setters before ShowDialog(Exception); clicking
 * the link opens the stored URL in Internet Explorer, and OK closes the form.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TBUtility
{
    public partial class CustomMessageBox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button OkButton;
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Set only through setLinkURL; it is null until then, and it is read only when the link is
        /// clicked.
        /// </summary>
        private string LinkURL;
        private System.Windows.Forms.Label label2;

        public CustomMessageBox()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OkButton_Click(object sender, EventArgs e)
        { 
            this.Close();
        }

        internal virtual DialogResult ShowDialog(Exception e)
        {
            // The exception must not be null, since its Message is read before the form opens.
            label1.Text = e.Message + "\r\n";
            return ShowDialog();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The URL goes to iexplore.exe as its command-line argument, rather than to the
            // default browser.
            System.Diagnostics.ProcessStartInfo sinfo = new System.Diagnostics.ProcessStartInfo("iexplore.exe",LinkURL);
            System.Diagnostics.Process.Start(sinfo);
        }

        public void setLinkText(String s)
        {
            linkLabel1.Text = s;
        }
        public void setLinkURL(String s)
        {
            LinkURL = s;
        }
        public void setErrorDetail(String s)
        {
            label2.Text = s;
        }
    }
}
