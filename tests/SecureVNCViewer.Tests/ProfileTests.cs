/*
 * Checks that profiles round-trip between the main window and the program's configuration file.
 * The first test saves an SSH profile with its options and reads the file back. It then saves
 * again under the same name and checks that the entry is replaced and the known hosts are kept.
 * The second test seeds two profiles and selects each in the combo box. It checks that the fields,
 * the mode and, through the options form, the mode's options follow the selection.
 */
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Torteno.DesktopProcess.SecureVNCViewer.Tests
{
	public class ProfileTests
	{
		private static ConfigurationSection ReadSection(string name)
		{
			// Opening the configuration anew on each call reads what was written to the file, not
			// the window's in-memory copy.
			return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).Sections[name];
		}

		private static ProfileInformation ReadProfiles()
		{
			return (ProfileInformation) ReadSection("profiles");
		}

		[Fact]
		public void SavingWritesTheProfileWithItsOptionsAndSavingTheSameNameReplacesIt()
		{
			// A known host is seeded so that the test can confirm a save of the profiles section
			// leaves the knownHosts section in the file.
			using (Window window = new Window("", "<knownHost host=\"srv\" key=\"QUJD\" />"))
			using (DialogAnswers answers = new DialogAnswers(dialog => {
				SSHOptions options = (SSHOptions) dialog;

				options.Username       = "me";
				options.PrivateKeyFile = "/home/me/.ssh/id_ed25519";
				options.InitialCommand = "touch /tmp/svv-ran";
				return DialogResult.OK;
			})) {
				window.Fill("localhost::5901", "/usr/bin/xtightvncviewer", "{H}::{P}", "sshRadioButton");
				window.Click("optionsButton");
				window.Type("profileComboBox", "office");
				window.Click("saveButton");

				Assert.Equal("Profile saved", window.Control<StatusStrip>("statusStrip").Items[0].Text);
				Profile saved = ReadProfiles().Profiles["office"];
				Assert.Equal("localhost::5901", saved.RemoteHost);
				Assert.Equal(ConnectionMode.SSH, saved.ConnectionMode);
				// Saved parameter names come back in lower case, and their order is not relied on,
				// so both sides are compared sorted.
				Assert.Equal(new[] { "initialcommand=touch /tmp/svv-ran", "privatekeyfile=/home/me/.ssh/id_ed25519", "username=me" },
				             saved.Parameters.Cast<Parameter>().Select(p => p.Name + "=" + p.Value).OrderBy(p => p));

				// A second save under the same name must leave one office profile with the new
				// host, listed once in the combo box.
				window.Type("remoteHostTextBox", "localhost:2");
				window.Click("saveButton");

				Assert.Equal(new[] { "office" }, ReadProfiles().Profiles.Cast<Profile>().Select(p => p.Name));
				Assert.Equal("localhost:2", ReadProfiles().Profiles["office"].RemoteHost);
				Assert.Equal(new[] { "office" }, window.Control<ComboBox>("profileComboBox").Items.Cast<string>());
				Assert.Equal(new[] { "srv" }, ((KnownHostInformation) ReadSection("knownHosts")).KnownHosts.Cast<KnownHost>().Select(k => k.Host));
			}
		}

		[Fact]
		public void ChoosingAProfileFillsTheWindowAndTheOptionsOfItsMode()
		{
			string shown = null;

			// The office profile is SSH with a username option. The secure profile is SSL with a
			// fingerprint and has no viewer program or arguments.
			using (Window window = new Window("<profile name=\"office\" remoteHost=\"srv:1\" viewerProgram=\"/usr/bin/xtightvncviewer\""
			                                  + " arguments=\"{H}::{P}\" connectionMode=\"SSH\"><parameter name=\"username\" value=\"me\" /></profile>"
			                                  + "<profile name=\"secure\" remoteHost=\"srv::5999\" connectionMode=\"SSL\">"
			                                  + "<parameter name=\"clientCertificateFingerprint\" value=\"0AFF\" /></profile>"))
			using (DialogAnswers answers = new DialogAnswers(dialog => {
				// The answerer records what the options form shows and cancels, so opening the
				// form changes nothing.
				shown = (dialog is SSHOptions) ? ((SSHOptions) dialog).Username : ((SSLOptions) dialog).ClientCertificateFingerprint;
				return DialogResult.Cancel;
			})) {
				ComboBox profiles = window.Control<ComboBox>("profileComboBox");

				profiles.SelectedItem = "office";
				Assert.Equal("srv:1", window.Control<TextBox>("remoteHostTextBox").Text);
				Assert.Equal("/usr/bin/xtightvncviewer", window.Control<TextBox>("viewerProgramTextBox").Text);
				Assert.Equal("{H}::{P}", window.Control<TextBox>("argumentsTextBox").Text);
				Assert.True(window.Control<RadioButton>("sshRadioButton").Checked);
				window.Click("optionsButton");
				Assert.Equal("me", shown);

				// Selecting the other profile switches the mode and swaps in its options.
				profiles.SelectedItem = "secure";
				Assert.True(window.Control<RadioButton>("sslRadioButton").Checked);
				window.Click("optionsButton");
				Assert.Equal("0AFF", shown);

				// Another mode drops the options, and no mode but SSH and SSL has any.
				window.Control<RadioButton>("noEncryptionRadioButton").Checked = true;
				Assert.False(window.Control<Button>("optionsButton").Enabled);
				window.Control<RadioButton>("sslRadioButton").Checked = true;
				window.Click("optionsButton");
				// After a pass through NoEncryption, the fingerprint loaded from the profile is
				// gone.
				Assert.Equal("", shown);
			}
		}
	}
}
