using System.Windows.Forms;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// The options of the SSL mode: the fingerprint of the client certificate to offer, in the
	/// form that X509Certificate.GetCertHashString gives. "" when the box is empty.
	/// </summary>
	public partial class SSLOptions : Form
	{
		private Label   clientCertificateFingerprintLabel;
		private TextBox clientCertificateFingerprintTextBox;
		private Button  okButton;
		private Button  cancelButton;

		public SSLOptions()
		{
			InitializeComponent();
		}

		public string ClientCertificateFingerprint
		{
			get { return clientCertificateFingerprintTextBox.Text; }
			set { clientCertificateFingerprintTextBox.Text = value; }
		}
	}
}
