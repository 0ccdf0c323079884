/*
 * Modal form that edits the three SSH options of a profile. Each property reads or writes its text
 * box directly, so values set before ShowDialog appear in the boxes, and the caller reads the
 * user's edits back after OK. Cancel leaves the caller's own copies untouched.
 */
using System.Windows.Forms;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// The options of the SSH mode. Each property gives "" when its box is empty.
	/// </summary>
	public partial class SSHOptions : Form
	{
		private Label   usernameLabel;
		private TextBox usernameTextBox;
		private Label   privateKeyFileLabel;
		private TextBox privateKeyFileTextBox;
		private Label   initialCommandLabel;
		private TextBox initialCommandTextBox;
		private Button  okButton;
		private Button  cancelButton;

		public SSHOptions()
		{
			InitializeComponent();
		}

		public string Username
		{
			get { return usernameTextBox.Text; }
			set { usernameTextBox.Text = value; }
		}

		public string PrivateKeyFile
		{
			get { return privateKeyFileTextBox.Text; }
			set { privateKeyFileTextBox.Text = value; }
		}

		public string InitialCommand
		{
			get { return initialCommandTextBox.Text; }
			set { initialCommandTextBox.Text = value; }
		}
	}
}
