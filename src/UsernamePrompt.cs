using System.Windows.Forms;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// Asks for the SSH user name when the profile's options give none.
	/// </summary>
	public partial class UsernamePrompt : Form
	{
		private Label   usernameLabel;
		private TextBox usernameTextBox;
		private Button  okButton;
		private Button  cancelButton;

		public UsernamePrompt()
		{
			InitializeComponent();
		}

		public string Username
		{
			get { return usernameTextBox.Text; }
		}
	}
}
