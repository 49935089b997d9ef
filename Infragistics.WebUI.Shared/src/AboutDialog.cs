/*
 * Builds a fixed-size modal About box for a licensed component, with a bold name line, the
 * assembly name and version, a licence line and an OK button. When the component is null, the
 * title and name fall back to fixed text and the version comes from this dialog's own assembly.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The modal About box of a licensed component: its name, assembly, version and licence.
	/// </summary>
	public class AboutDialog : Form
	{
		private readonly Label lblProduct = new Label();
		private readonly Label lblVersion = new Label();
		private readonly Label lblLicense = new Label();
		private readonly Button btnOK = new Button();

		/// <summary>
		/// Creates the About box of the component; a component without a licence shows as unlicensed.
		/// </summary>
		public AboutDialog(IUltraLicensedComponent component)
		{
			// Both stay null for a null component, and the later steps test them rather than the
			// component.
			Type type = component == null ? null : component.GetType();
			UltraLicense license = component == null ? null : component.License;

			this.Text = "About " + (type == null ? "Pelvalio 6.3" : type.Name);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(420, 170);

			this.lblProduct.Font = new Font(this.Font, FontStyle.Bold);
			this.lblProduct.Text = type == null ? "Pelvalio 6.3" : type.FullName;
			this.lblProduct.SetBounds(16, 16, 388, 20);

			Assembly assembly = type == null ? typeof(AboutDialog).Assembly : type.Assembly;
			AssemblyName name = assembly.GetName();
			this.lblVersion.Text = name.Name + "\r\nVersion " + name.Version;
			this.lblVersion.SetBounds(16, 42, 388, 34);

			// A licence whose key is null, as after Dispose clears it, also shows as unlicensed.
			if (license == null || license.LicenseKey == null)
				this.lblLicense.Text = "Unlicensed: no product key licenses this component here.";
			else
				this.lblLicense.Text = "Licensed with " + license.ProductInfo.Title + "\r\nProduct key: " + license.LicenseKey;
			this.lblLicense.SetBounds(16, 82, 388, 34);

			this.btnOK.Text = "OK";
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.SetBounds(329, 130, 75, 25);
			// Being both accept and cancel button, OK lets Enter and Escape close with
			// DialogResult.OK.
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;

			this.Controls.AddRange(new Control[] { this.lblProduct, this.lblVersion, this.lblLicense, this.btnOK });
		}
	}
}
