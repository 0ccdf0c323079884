/*
 * Drives the main window the way a user would. The viewer program is bash running a script that
 * writes its arguments to a file beside itself, so the test can check the exact host and port
 * handed to the viewer.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Torteno.DesktopProcess.SecureVNCViewer.Tests
{
	public class ConnectTests
	{
		/// <summary>
		/// The {H}::{P} template gets the host and a port. A display number is added to 5900, so
		/// localhost:1 gives port 5901. A double colon gives the port as written, and a bare host
		/// gives 5900.
		/// </summary>
		[Theory]
		[InlineData("localhost:1", "localhost::5901")]
		[InlineData("srv::5999", "srv::5999")]
		[InlineData("srv", "srv::5900")]
		public void WithoutEncryptionTheViewerGetsHostAndPortOfTheHostString(string host, string arguments)
		{
			using (Window window = new Window()) {
				string viewer = window.Viewer("echo \"$@\" > \"$0.args\"");

				window.Fill(host, "/bin/bash", viewer + " {H}::{P}", "noEncryptionRadioButton");
				window.Click("connectButton");

				Assert.Equal(arguments + "\n", File.ReadAllText(viewer + ".args"));
				Assert.True(window.Form.Visible);
			}
		}

		/// <summary>
		/// Each row holds one mistake: a display that is not a number, an empty viewer program, no
		/// mode checked, or an SSL connection to localhost port 1.
		/// </summary>
		[Theory]
		[InlineData("host:abc", "/bin/bash", "noEncryptionRadioButton")]
		[InlineData("localhost:1", "", "noEncryptionRadioButton")]
		[InlineData("localhost:1", "/bin/bash", null)]
		[InlineData("localhost::1", "/bin/bash", "sslRadioButton")]
		public void AMistakeShowsAnErrorAndStartsNoViewer(string host, string viewerProgram, string mode)
		{
			using (Window window = new Window())
			using (DialogAnswers answers = new DialogAnswers(dialog => DialogResult.OK)) {
				string viewer = window.Viewer("echo \"$@\" > \"$0.args\"");

				window.Type("remoteHostTextBox", host);
				window.Type("viewerProgramTextBox", viewerProgram);
				window.Type("argumentsTextBox", viewer + " {H}::{P}");

				if (mode != null) {
					window.Control<RadioButton>(mode).Checked = true;
				}

				window.Click("connectButton");

				// Every dialog is answered OK. The only dialog must be Error, and the viewer must
				// never have written its arguments file.
				Assert.Equal(new[] { "Error" }, answers.Seen);
				Assert.False(File.Exists(viewer + ".args"));
			}
		}
	}
}
