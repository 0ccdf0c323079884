using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Torteno.DesktopProcess.SecureVNCViewer.Tests
{
	public class SSLTests
	{
		/// <summary>
		/// A self-signed certificate for CN=localhost with its private key, made by openssl. Its
		/// organization holds a comma.
		/// </summary>
		private static X509Certificate2 ServerCertificate(string folder)
		{
			string pfx = Path.Combine(folder, "server.pfx");
			string commands = "openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj '/CN=localhost/O=Acme, Inc.' -keyout server.key -out server.crt"
			                  + " && openssl pkcs12 -export -legacy -passout pass:test -inkey server.key -in server.crt -out server.pfx";
			ProcessStartInfo startInfo = new ProcessStartInfo("/bin/bash", "-c \"" + commands + "\"");

			startInfo.WorkingDirectory = folder;
			startInfo.UseShellExecute  = false;
			startInfo.RedirectStandardError = true;
			Process.Start(startInfo).WaitForExit();
			return new X509Certificate2(pfx, "test");
		}

		/// <summary>
		/// The SSL job runs in a process of its own, as the program does: the test host ignores
		/// a fault on another thread, which ends the program.
		/// </summary>
		[Fact]
		public void TheViewerExchangesBytesThroughTheTunnelAndTheProgramOutlivesIt()
		{
			ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SecureVNCViewer.Tests.exe") + "\"");

			startInfo.UseShellExecute        = false;
			startInfo.RedirectStandardOutput = true;
			startInfo.RedirectStandardError  = true;

			using (Process process = Process.Start(startInfo)) {
				Task<string> errors = process.StandardError.ReadToEndAsync();
				string output = process.StandardOutput.ReadToEnd();

				process.WaitForExit();
				Assert.True(process.ExitCode == 0, output + errors.Result);
			}
		}

		private static void Main()
		{
			TcpListener server = new TcpListener(IPAddress.Loopback, 0);

			server.Start();

			using (Window window = new Window())
			using (DialogAnswers answers = new DialogAnswers(dialog => {
				if (dialog is SSLOptions) {
					((SSLOptions) dialog).ClientCertificateFingerprint = "0123456789ABCDEF0123456789ABCDEF01234567";
				}

				return (dialog.Text == "Trust server certificate?") ? DialogResult.Yes : DialogResult.OK;
			})) {
				X509Certificate2 certificate = ServerCertificate(window.Folder);
				Func<Stream, Stream> secure = stream => {
					SslStream secured = new SslStream(stream);

					secured.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
					return secured;
				};
				Task<string> received = SSHTests.Answer(server, secure);
				string viewer = window.Viewer(SSHTests.ExchangingViewer);

				window.Fill("localhost::" + ((IPEndPoint) server.LocalEndpoint).Port, "/bin/bash", viewer + " {H}::{P}", "sslRadioButton");
				window.Click("connectButton");

				Assert.Equal("pong\n", File.ReadAllText(viewer + ".reply"));
				Assert.Equal("ping", received.Result);

				// Again, with a viewer that exits without connecting.
				SSHTests.Answer(server, secure);
				window.Type("viewerProgramTextBox", "/bin/true");
				window.Click("connectButton");

				// Again, with a client certificate that the user's store does not hold.
				window.Click("optionsButton");
				window.Click("connectButton");

				Assert.Equal(new[] { "Trust server certificate?", "Trust server certificate?", "SSL options", "Error" }, answers.Seen);
				// The pump's pending reads and the listener's accept end on what the window closed,
				// on threads of their own.
				Thread.Sleep(1000);
				Assert.True(window.Form.Visible);
			}

			server.Stop();
		}

		private class FingerprintWindow : SecureVNCViewer
		{
			public static string Fingerprint(byte [] octets)
			{
				return FingerprintToString(octets);
			}
		}

		[Fact]
		public void TheFingerprintHasTwoHexDigitsAnOctet()
		{
			Assert.Equal("0A:FF:00", FingerprintWindow.Fingerprint(new byte[] { 0x0A, 0xFF, 0x00 }));
		}
	}
}
