/*
 * Drives the program's SSH mode against the local sshd, with DialogAnswers closing each modal
 * dialog through Options and a bash script playing the viewer. The first test trusts the host key
 * up front, then checks that the initial command ran and that a ping crossed the tunnel to the
 * loopback server from Answer and its pong came back. The second leaves the host unknown and uses
 * a user that does not exist, then checks the prompts, that no viewer ran, and what the
 * configuration kept.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Torteno.DesktopProcess.SecureVNCViewer.Tests
{
	/// <summary>
	/// Against the sshd on port 22 of this machine, as the user SVV_SSH_USER with the private
	/// key file SVV_SSH_KEY (.ci/run sets both up).
	/// </summary>
	public class SSHTests
	{
		private static readonly string User = Environment.GetEnvironmentVariable("SVV_SSH_USER");
		private static readonly string Key  = Environment.GetEnvironmentVariable("SVV_SSH_KEY");
		// The file that the initial command makes, where the SSH user may write.
		private static readonly string Ran  = Path.Combine(Path.GetTempPath(), "svv-ran-" + Path.GetRandomFileName());

		/// <summary>
		/// The viewer stand-in: sends "ping" to {H}::{P} and keeps the answer's first line.
		/// </summary>
		public const string ExchangingViewer = "exec 3<>/dev/tcp/${1%%::*}/${1##*::} && echo ping >&3 && read -r reply <&3 && echo \"$reply\" > \"$0.reply\"";

		/// <summary>
		/// A loopback server that answers the first line that it reads with "pong" and gives that
		/// line.
		/// </summary>
		public static Task<string> Answer(TcpListener server, Func<Stream, Stream> secure)
		{
			return Task.Run(() => {
				using (TcpClient client = server.AcceptTcpClient())
				using (Stream stream = secure(client.GetStream())) {
					string line = new StreamReader(stream).ReadLine();
					byte[] pong = System.Text.Encoding.ASCII.GetBytes("pong\n");

					stream.Write(pong, 0, pong.Length);
					// Blocks until the viewer closes its end or sends a byte, so the connection is
					// not disposed before the pong has been read.
					stream.ReadByte();
					return line;
				}
			});
		}

		private static Func<Form, DialogResult> Options(string username)
		{
			return dialog => {
				if (dialog is SSHOptions) {
					((SSHOptions) dialog).Username       = username;
					((SSHOptions) dialog).PrivateKeyFile = Key;
					((SSHOptions) dialog).InitialCommand = "touch " + Ran;
				}

				// Dialogs titled Yes/No?, such as the unknown-host prompt, get Yes; every other
				// dialog is closed with OK.
				return (dialog.Text == "Yes/No?") ? DialogResult.Yes : DialogResult.OK;
			};
		}

		private static string ServerHostKey()
		{
			// A .pub file reads "type base64key comment", so the second field is the key as the
			// known-hosts entries hold it.
			return File.ReadAllText("/etc/ssh/ssh_host_ed25519_key.pub").Split(' ')[1];
		}

		[Fact]
		public void WithAKnownHostAndAKeyTheViewerReachesTheServerThroughTheTunnelAfterTheInitialCommand()
		{
			TcpListener server = new TcpListener(IPAddress.Loopback, 0);

			server.Start();
			Task<string> received = Answer(server, stream => stream);

			using (Window window = new Window("", "<knownHost host=\"localhost\" key=\"" + ServerHostKey() + "\" />"))
			using (DialogAnswers answers = new DialogAnswers(Options(User))) {
				string viewer = window.Viewer(ExchangingViewer);

				// The viewer script splits {H}::{P} at the double colon with bash expansions to
				// find the host and port to open.
				window.Fill("localhost::" + ((IPEndPoint) server.LocalEndpoint).Port, "/bin/bash", viewer + " {H}::{P}", "sshRadioButton");
				window.Click("optionsButton");
				window.Click("connectButton");

				// With the host key already known, the options dialog is the only one that opens.
				Assert.Equal(new[] { "SSH options" }, answers.Seen);
				Assert.True(File.Exists(Ran));
				Assert.Equal("pong\n", File.ReadAllText(viewer + ".reply"));
				Assert.Equal("ping", received.Result);
				Assert.True(window.Form.Visible);
			}

			File.Delete(Ran);
			server.Stop();
		}

		[Fact]
		public void AnUnknownHostIsAskedForAndKeptAndAnUnknownUserIsRefusedWithNoViewer()
		{
			using (Window window = new Window("<profile name=\"office\" remoteHost=\"srv:1\" />"))
			using (DialogAnswers answers = new DialogAnswers(Options("svv-no-such-user"))) {
				string viewer = window.Viewer("echo \"$@\" > \"$0.args\"");

				window.Fill("localhost:1", "/bin/bash", viewer + " {H}::{P}", "sshRadioButton");
				window.Click("optionsButton");
				window.Click("connectButton");

				// The unknown host brings the Yes/No? prompt, answered Yes, and the refused login
				// then brings the Error dialog.
				Assert.Equal(new[] { "SSH options", "Yes/No?", "Error" }, answers.Seen);
				Assert.False(File.Exists(viewer + ".args"));
				Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
				// Single also fails the test if the accepted host was stored more than once or not
				// at all.
				KnownHost accepted = ((KnownHostInformation) configuration.Sections["knownHosts"]).KnownHosts.Cast<KnownHost>().Single();
				Assert.Equal("localhost", accepted.Host);
				Assert.Equal(ServerHostKey(), accepted.Key);
				Assert.NotNull(((ProfileInformation) configuration.Sections["profiles"]).Profiles["office"]);
			}
		}
	}
}
