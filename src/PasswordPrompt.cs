using System.Windows.Forms;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// Asks for an SSH password or a private key's passphrase in a masked box. The caller sets
	/// the title through Text and the label through Prompt.
	/// </summary>
	public partial class PasswordPrompt : Form
	{
		private Label   promptLabel;
		private TextBox passwordTextBox;
		private Button  okButton;
		private Button  cancelButton;

		public PasswordPrompt()
		{
			InitializeComponent();
		}

		public string Prompt
		{
			get { return promptLabel.Text; }
			set { promptLabel.Text = value; }
		}

		public string Password
		{
			get { return passwordTextBox.Text; }
		}
	}
}
