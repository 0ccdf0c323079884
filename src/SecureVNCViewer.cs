/*
 * Gives a window for choosing or saving a connection profile and starting a VNC viewer, directly,
 * through SSH local port forwarding or through a local TLS proxy. On Connect the host string is
 * parsed into a remote port, one transport is set up, the viewer is started with {H} and {P}
 * replaced by the host and port it should use, and the form stays hidden until the viewer exits,
 * then tears the transport down. The parameters dictionary holds mode-specific options; it is
 * filled from a profile or an options dialog and cleared whenever the tunneling choice changes.
 * The form is also the SharpSsh UserInfo, answering password, passphrase and host-key prompts
 * during the SSH connect. Profiles and known host keys live in sections of the executable's
 * configuration file and are written back with configuration.Save().
 */
using System;
using System.Configuration;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Tamir.SharpSsh.jsch;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	public partial class SecureVNCViewer : Form, UserInfo
	{
		/// <summary>
		/// Port of the VNC server on the remote side: 5900 plus the display number, the explicit
		/// port after "::", or 5900 when neither is given.
		/// </summary>
		protected int              remotePort;
		/// <summary>
		/// Port the viewer is told to connect to: the forwarded local port for SSH, the proxy
		/// listener's port for SSL, or remotePort itself without encryption.
		/// </summary>
		protected int              connectionPort;
		protected string           remoteHost = "";
		protected string           connectionHost = "";
		/// <summary>
		/// Mode-specific options keyed by name, such as username, privatekeyfile, initialcommand
		/// and clientCertificateFingerprint. StringDictionary keys are case-insensitive and come
		/// back lowercased when enumerated.
		/// </summary>
		protected StringDictionary parameters = new StringDictionary();
		/// <summary>
		/// Set by whichever transport branch of connectButton_Click ran; true means the viewer may
		/// be started.
		/// </summary>
		protected bool             connected;
		/// <summary>
		/// Left empty when nothing should be reported, so a failed attempt with an empty message
		/// closes without an error dialog.
		/// </summary>
		protected string           errorMessage = "";	
		protected ProfileInformation   profileInformation;
		protected KnownHostInformation knownHostInformation;
		protected Configuration        configuration;
		protected Session          sshSession;
		/// <summary>
		/// Non-null after connectButton_Click only when the SSL branch got as far as creating the
		/// proxy listener; the teardown uses this to decide whether to close the TLS objects.
		/// </summary>
		protected TcpListener      unencryptedListener;
		protected Stream           unencryptedStream;
		protected TcpClient        encryptedClient;
		protected SslStream        encryptedStream;
		/// <summary>
		/// Each direction of the TLS pump owns one buffer and re-arms its read only after writing,
		/// so neither buffer is filled by two reads at once.
		/// </summary>
		protected byte []          encryptedBuffer = new byte[1024];
		protected byte []          unencryptedBuffer = new byte[1024];
		/// <summary>
		/// Filled by promptPassword and promptPassphrase and handed to SharpSsh through getPassword
		/// and getPassphrase.
		/// </summary>
		protected string           password;
		protected string           passphrase;

		/// <summary>
		/// Controls created, placed and wired to the handlers below by InitializeComponent.
		/// </summary>
		private TextBox remoteHostTextBox;
		private Label hostLabel;
		private RadioButton noEncryptionRadioButton;
		private RadioButton sshRadioButton;
		private RadioButton sslRadioButton;
		private Label useTunnelingLabel;
		private Button connectButton;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;
		private Button optionsButton;
		private Button saveButton;
		private ComboBox profileComboBox;
		private Label profileLabel;
		private Label viewerProgramLabel;
		private TextBox viewerProgramTextBox;
		private Button viewerProgramBrowseButton;
		private TextBox argumentsTextBox;
		private Label argumentsLabel;
		private ToolTip argumentsHelpToolTip;
		private Label argumentsHelpLabel;

		/// <summary>
		/// Loads the profile and known-host sections before building the controls, then lists every
		/// saved profile name in the combo box.
		/// </summary>
		public SecureVNCViewer()
		{
			// The same Configuration object is kept so saveButton_Click and promptYesNo write
			// their changes back to this file.
			configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			profileInformation = (ProfileInformation) configuration.Sections["profiles"];
			knownHostInformation = (KnownHostInformation) configuration.Sections["knownHosts"];

			// A missing profiles section becomes an empty in-memory one, so the loop below and
			// later lookups have a collection to use.
			if (profileInformation == null) {
				profileInformation = new ProfileInformation();
			}

			// Must run before the loop, which adds items to profileComboBox created here.
			InitializeComponent();

			foreach (Profile profile in profileInformation.Profiles) {
				profileComboBox.Items.Add(profile.Name);
			}
		}

		/// <summary>
		/// Copies the viewer's plain bytes into the TLS stream and re-arms the read. A zero-byte
		/// read means the peer closed, and the pump stops. So does a read or write on a stream
		/// that the window closed once the viewer exited.
		/// </summary>
		private void ForwardUnencryptedData(IAsyncResult result)
		{
			try {
				int bytesRead = unencryptedStream.EndRead(result);

				if (bytesRead > 0) {
					encryptedStream.Write(unencryptedBuffer, 0, bytesRead);
					// The next read starts only after the write has returned, so the buffer is
					// never refilled while its bytes are still being sent.
					unencryptedStream.BeginRead(unencryptedBuffer, 0, unencryptedBuffer.Length,
					                            new AsyncCallback(ForwardUnencryptedData), this);
				}
			} catch(Exception) {
			}
		}

		/// <summary>
		/// Mirror of ForwardUnencryptedData for the other direction: bytes decrypted from the
		/// SslStream go to the viewer's socket and the next TLS read is armed after the write. A
		/// zero-byte read or any exception ends this direction without notice.
		/// </summary>
		private void ForwardEncryptedData(IAsyncResult result)
		{
			try {
				int bytesRead = encryptedStream.EndRead(result);

				if (bytesRead > 0) {
					unencryptedStream.Write(encryptedBuffer, 0, bytesRead);
					encryptedStream.BeginRead(encryptedBuffer, 0, encryptedBuffer.Length,
					                          new AsyncCallback(ForwardEncryptedData), this);
				}
			} catch(Exception) {
			}
		}

		/// <summary>
		/// Accepts a single viewer connection, then starts both directions of the pump: viewer to
		/// TLS and TLS to viewer. Once the window has stopped the listener, as when the viewer
		/// exits without connecting, there is nothing to accept and nothing starts.
		/// </summary>
		private void TunnelSSLData(IAsyncResult result)
		{
			TcpClient client;

			try {
				// Only one accept is ever started, so a second connection from the viewer to the
				// proxy port is not served.
				client = unencryptedListener.EndAcceptTcpClient(result);
			} catch(ObjectDisposedException) {
				return;
			}

			// Set here instead of earlier because the viewer's socket exists only once it has
			// connected; ForwardUnencryptedData and ForwardEncryptedData both use it.
			unencryptedStream = client.GetStream();
			unencryptedStream.BeginRead(unencryptedBuffer, 0, unencryptedBuffer.Length,
			                            new AsyncCallback(ForwardUnencryptedData), this);
			encryptedStream.BeginRead(encryptedBuffer, 0, encryptedBuffer.Length,
			                          new AsyncCallback(ForwardEncryptedData), this);
		}

		/// <summary>
		/// Runs on the UI thread from start to finish: validate, derive the remote port, build one
		/// transport, start the viewer and block until it exits, then undo the transport and show
		/// the form again. The TLS pump keeps running meanwhile on asynchronous callbacks.
		/// </summary>
		private void connectButton_Click(object sender, EventArgs e)
		{
			if (!IsInputValid()) {
				return;
			}

			// Same pattern as IsInputValid, which has already passed, so the match succeeds here.
			Match match = Regex.Match(remoteHostTextBox.Text, @"^(?<remoteHost>[0-9a-zA-Z\.\-]+)((:(?<display>\d+))|(::(?<port>\d+))){0,1}$");

			remoteHost = match.Groups["remoteHost"].Value;
			errorMessage = "";

			// Examples: "host:1" gives display 1 and port 5901, "host::5000" gives port 5000, and
			// a bare "host" gives 5900.
			if (match.Groups["display"].Success) {
				// IsInputValid has checked that the digits give a port of 65535 at most.
				remotePort = 5900 + Convert.ToInt32(match.Groups["display"].Value);
			} else if (match.Groups["port"].Success) {
				remotePort = Convert.ToInt32(match.Groups["port"].Value);
			} else {
				remotePort = 5900;
			}

			// Reset so the teardown at the end touches only objects this attempt created.
			connected           = false;
			sshSession          = null;
			unencryptedListener = null;

			if (sshRadioButton.Checked) {
				// A free loopback port is picked now and bound later by the SSH forwarding.
				connectionPort = FindUnusedLocalPort();
				connectionHost = "localhost";

				// Get username for the authentication attempt
				string username = "";

				// Cancelling the prompt returns before any session exists, so nothing needs
				// tearing down and the form was never hidden.
				if (parameters.ContainsKey("username")) {
					username = parameters["username"];
				} else {
					UsernamePrompt usernamePrompt = new UsernamePrompt();
					DialogResult result = usernamePrompt.ShowDialog();

					if (result == DialogResult.Cancel) {
						usernamePrompt.Dispose();
						return;
					}

					username = usernamePrompt.Username;
					usernamePrompt.Dispose();
				}

				JSch          jsch          = new JSch();
				HostKeyRepository repository = jsch.getHostKeyRepository();

				// Each stored host key is Base64-decoded into the repository, so a known host
				// passes without asking; an unknown one leads SharpSsh to call promptYesNo.
				foreach (KnownHost host in knownHostInformation.KnownHosts) {
					repository.add(host.Host, Convert.FromBase64String(host.Key), this);
				}

				jsch.setHostKeyRepository(repository);

				// Add the "identity" file if one has been specified
				if (parameters.ContainsKey("privatekeyfile")) {
					jsch.addIdentity(parameters["privatekeyfile"]);
				}

				// Start the connection process and perform authentication
				sshSession = jsch.getSession(username, remoteHost);
				// Routes SharpSsh's password, passphrase, yes/no and message requests to the
				// UserInfo methods at the end of this class.
				sshSession.setUserInfo(this);

				statusLabel.Text = "Connecting to remote host...";
				// Lets the status label repaint before connect blocks the UI thread.
				Application.DoEvents();

				try {
					sshSession.connect();
				} catch(JSchException exception) {
					// Keeps the text after the first "source: " up to the first CRLF, so "x:
					// y\r\nz" gives "y". With no match errorMessage stays empty and no error
					// dialog appears.
					Match parsedError = Regex.Match(exception.Message, @"^(?<source>[^\:]+): (?<message>[^\r\n]+)\r\n");

					if (parsedError.Success) {
						errorMessage = parsedError.Groups["message"].Value;
					}
				}

				// Determine if the connection and authentication were successful
				connected = sshSession.isConnected();

				// Run the initial command (if one was specified)
				if (connected) {
					// The StringDictionary indexer gives null for a missing key, so no shell is
					// opened unless an initial command is set.
					if (parameters["initialcommand"] != null) {
						ChannelShell shell = (ChannelShell) sshSession.openChannel("shell");

						shell.setOutputStream(null);

						StreamWriter writer = new StreamWriter(shell.getOutputStream(), Encoding.ASCII);

						shell.connect();

						writer.NewLine = "\n";
						writer.AutoFlush = true;
						// "; exit" makes the remote shell end after the command, which lets the
						// loop below finish; "cmd" is sent as "cmd; exit" followed by "\n".
						writer.WriteLine(parameters["initialcommand"] + "; exit");

						// Polls every 500 ms for as long as the remote command runs, with the
						// window not processing messages in the meantime.
						while (!shell.isClosed()) {
							Thread.Sleep(500);
						}

						shell.disconnect();
					}

					// Setup the data tunnel for communicating with the remote host
					sshSession.setPortForwardingL(connectionPort, "127.0.0.1", remotePort);
				}
			} else if (sslRadioButton.Checked) {
				// A host that cannot be reached and a client certificate missing from the store end in
				// the error dialog too.
				try {
					encryptedClient = new TcpClient(remoteHost, remotePort);
					// ValidateServerCertificate decides whether the server certificate is trusted,
					// and SelectClientCertificate picks which client certificate to present.
					encryptedStream = new SslStream(encryptedClient.GetStream(), false,
					                                new RemoteCertificateValidationCallback(ValidateServerCertificate),
					                                new LocalCertificateSelectionCallback(SelectClientCertificate));
				
					// Create a socket to act as the proxy between the unencrypted VNC viewer and the remote host
					unencryptedListener = new TcpListener(IPAddress.Loopback, 0);

					// Add the client certificate (if one has been specified)
					X509CertificateCollection clientCertificates = new X509CertificateCollection();

					// GetCertificate throws ArgumentException when no certificate matches, which
					// lands in the ArgumentException handler below.
					if (parameters.ContainsKey("clientCertificateFingerprint")) {
						clientCertificates.Add(GetCertificate(parameters["clientCertificateFingerprint"]));
					}

					// The handshake finishes before the listener starts, so the viewer is never
					// given a port for a tunnel that failed to authenticate; certificate
					// revocation is checked.
					encryptedStream.AuthenticateAsClient(remoteHost, clientCertificates,
					                                     SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls,
					                                     true);
					unencryptedListener.Start();
					unencryptedListener.BeginAcceptTcpClient(new AsyncCallback(TunnelSSLData), this);
					
					// LocalEndpoint holds the chosen port only after Start has bound the socket.
					connectionPort = ((IPEndPoint) unencryptedListener.LocalEndpoint).Port;
					connectionHost = "localhost";
					connected      = true;
				} catch(IOException exception) {
					errorMessage = (exception.InnerException != null) ?
					               exception.InnerException.Message : exception.Message;
				} catch (AuthenticationException exception) {
					// This text comes from ValidateServerCertificate returning false, meaning the
					// user declined the certificate, so errorMessage stays empty and no second
					// dialog follows.
					if (exception.Message != "The remote certificate is invalid according to the validation procedure.") {
						errorMessage = (exception.InnerException != null) ?
						               exception.InnerException.Message : exception.Message;
					}

					encryptedClient.Close();
				} catch (SocketException exception) {
					errorMessage = exception.Message;
				} catch (ArgumentException exception) {
					errorMessage = exception.Message;
				}
			} else {
				// Without encryption the viewer connects to the remote host and port unchanged.
				connectionPort = remotePort;
				connectionHost = remoteHost;
				connected      = true;
			}

			if (connected) {
				statusLabel.Text = "Connected";
				Application.DoEvents();
				
				// With arguments "{H}::{P}" and an SSL proxy on port 50123 the viewer receives
				// "localhost::50123".
				ProcessStartInfo startInfo = new ProcessStartInfo(viewerProgramTextBox.Text,
				                              argumentsTextBox.Text.Replace("{H}",
				                                                            connectionHost).Replace("{P}",
				                                                                                    connectionPort.ToString()));
				// Starts the program file directly instead of through the shell.
				startInfo.UseShellExecute = false;
				Process process = Process.Start(startInfo);
				// The form is hidden and this thread waits here until the viewer exits; the tunnel
				// stays up until then.
				this.Hide();
			    process.WaitForExit();
			} else if (errorMessage != "") {
				MessageBox.Show("Unable to establish connection: " + errorMessage, "Error",
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Runs after both successful and failed attempts, closing only what was opened.
			if (sshSession != null) {
				if (sshSession.isConnected()) {
					sshSession.disconnect();
				}
			}

			// Closing the TLS stream and client makes any pending pump reads fail, and their
			// callbacks end quietly.
			if (unencryptedListener != null) {
				unencryptedListener.Stop();
				encryptedStream.Close();
				encryptedClient.Close();
			}

			// Puts the window back into its idle state for another attempt.
			connected = false;
			statusLabel.Text = "";
			Show();
			Focus();
		}

		private void argumentsHelpLabel_MouseEnter(object sender, EventArgs e)
		{
			// Shown below the label: Mono puts a tooltip under the mouse pointer otherwise, which
			// leaves the label and hides the tooltip again at once.
			argumentsHelpToolTip.Show("{H} - Host to establish the connection to\n{P} - Port to connect to",
			                          argumentsHelpLabel, 0, argumentsHelpLabel.Height);
		}

		private void argumentsHelpLabel_MouseLeave(object sender, EventArgs e)
		{
			argumentsHelpToolTip.Hide(argumentsHelpLabel);
		}

		/// <summary>
		/// The dialog opens in the folder of the current viewer program only if that file exists;
		/// the text box changes only when the user confirms with OK.
		/// </summary>
		private void viewerProgramBrowseButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog viewerProgramSelectDialog = new OpenFileDialog();

			viewerProgramSelectDialog.Filter = "VNC viewer applications (*.exe)|*.exe";

			if ((viewerProgramTextBox.Text != "") && File.Exists(viewerProgramTextBox.Text)) {
				FileInfo viewerProgramInfo = new FileInfo(viewerProgramTextBox.Text);

				viewerProgramSelectDialog.InitialDirectory = viewerProgramInfo.DirectoryName;
			}

			DialogResult result = viewerProgramSelectDialog.ShowDialog(this);

			if (result == DialogResult.OK) {
				viewerProgramTextBox.Text = viewerProgramSelectDialog.FileName;
			}
		}

		/// <summary>
		/// Handles CheckedChanged of all three radio buttons, so it runs for the button being
		/// cleared and for the one being set. Options apply only to SSH and SSL, and options of one
		/// mode are dropped when the mode changes.
		/// </summary>
		private void SetOptionsButtonStatus(object sender, EventArgs e)
		{
			optionsButton.Enabled = (sshRadioButton.Checked || sslRadioButton.Checked);
			parameters.Clear();
		}

		/// <summary>
		/// The chosen mode's dialog starts from the current parameters; on OK they are replaced by
		/// its values, with empty fields left out, and on Cancel they stay as they were.
		/// </summary>
		private void optionsButton_Click(object sender, EventArgs e)
		{
			if (sshRadioButton.Checked) {
				SSHOptions sshOptions = new SSHOptions();

				sshOptions.Username       = parameters["username"];
				sshOptions.PrivateKeyFile = parameters["privatekeyfile"];
				sshOptions.InitialCommand = parameters["initialcommand"];

				if (sshOptions.ShowDialog() == DialogResult.OK) {
					parameters.Clear();

					if (sshOptions.Username != "") {
						parameters["username"] = sshOptions.Username;
					}

					if (sshOptions.PrivateKeyFile != "") {
						parameters["privatekeyfile"] = sshOptions.PrivateKeyFile;
					}

					if (sshOptions.InitialCommand != "") {
						parameters["initialcommand"] = sshOptions.InitialCommand;
					}
				}

				sshOptions.Dispose();
			} else if (sslRadioButton.Checked) {
				SSLOptions sslOptions = new SSLOptions();

				if (parameters.ContainsKey("clientCertificateFingerprint")) {
					sslOptions.ClientCertificateFingerprint = parameters["clientCertificateFingerprint"];
				}

				if (sslOptions.ShowDialog() == DialogResult.OK) {
					parameters.Clear();

					if (sslOptions.ClientCertificateFingerprint != "") {
						parameters["clientCertificateFingerprint"] = sslOptions.ClientCertificateFingerprint;
					}
				}

				sslOptions.Dispose();
			}
		}

		/// <summary>
		/// Copies a saved profile into the form, including its mode and parameters.
		/// </summary>
		private void profileComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (profileComboBox.Text == "") {
				return;
			}

			// Looked up by name because the combo box is sorted and its indexes do not follow the
			// profile collection's order.
			Profile profile = profileInformation.Profiles[profileComboBox.Text];

			remoteHostTextBox.Text    = profile.RemoteHost;
			viewerProgramTextBox.Text = profile.ViewerProgram;
			argumentsTextBox.Text     = profile.Arguments;

			// Any mode other than NoEncryption and SSH is shown as SSL.
			if (profile.ConnectionMode == ConnectionMode.NoEncryption) {
				noEncryptionRadioButton.Checked = true;
			} else if (profile.ConnectionMode == ConnectionMode.SSH) {
				sshRadioButton.Checked = true;
			} else {
				sslRadioButton.Checked = true;
			}

			// Must follow setting the radio button, because that can fire SetOptionsButtonStatus,
			// which clears parameters and would wipe values filled earlier.
			parameters.Clear();

			foreach (Parameter parameter in profile.Parameters) {
				parameters[parameter.Name] = parameter.Value;
			}

			statusLabel.Text = "";
		}

		/// <summary>
		/// Checks the host string, viewer program and connection type in that order, showing an
		/// error and focusing the first bad field; returns true only when all three pass.
		/// </summary>
		private bool IsInputValid()
		{
			// Host of letters, digits, dots and hyphens, optionally followed by ":display" or
			// "::port"; "host:" or "host:::5" do not match.
			Regex remoteHostRegex = new Regex(@"^(?<remoteHost>[0-9a-zA-Z\.\-]+)((:(?<display>\d+))|(::(?<port>\d+))){0,1}$");

			Match remoteHostMatch = remoteHostRegex.Match(remoteHostTextBox.Text);
			int   port;
			// The display or port, at most one of which is there, must give a TCP port: 65535 at
			// most.
			bool  portInRange = Int32.TryParse("0" + remoteHostMatch.Groups["display"].Value + remoteHostMatch.Groups["port"].Value, out port)
			                    && (port <= (remoteHostMatch.Groups["display"].Success ? IPEndPoint.MaxPort - 5900 : IPEndPoint.MaxPort));

			if (!remoteHostMatch.Success || !portInRange) {
				MessageBox.Show("Please provide a VNC host string in \"hostname[:display | ::port]\" format.", "Error",
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
				remoteHostTextBox.Focus();
				return false;
			}

			if (viewerProgramTextBox.Text == "") {
				MessageBox.Show("Please provide the path to the VNC viewer program.", "Error",
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
				viewerProgramTextBox.Focus();
				return false;
			}

			// No radio button is checked at start until a profile or the user picks one.
			if ((! noEncryptionRadioButton.Checked) && (! sshRadioButton.Checked) && (! sslRadioButton.Checked)) {
				MessageBox.Show("Please select a connection type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				noEncryptionRadioButton.Focus();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Saves the form's current values as the profile named in the combo box, creating it or
		/// replacing one with the same name, and writes the configuration file.
		/// </summary>
		private void saveButton_Click(object sender, EventArgs e)
		{
			if (! IsInputValid()) {
				return;
			}

			if (profileComboBox.Text == "") {
				MessageBox.Show("Please enter a name for this profile.", "Error",
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
				profileComboBox.Focus();
				return;
			}

			// Decided before the remove and add below, so only a name not already listed is added
			// to the combo box.
			bool insertNewProfile = (profileInformation.Profiles[profileComboBox.Text] == null);

			ConnectionMode mode;

			if (noEncryptionRadioButton.Checked) {
				mode = ConnectionMode.NoEncryption;
			} else if (sshRadioButton.Checked) {
				mode = ConnectionMode.SSH;
			} else {
				mode = ConnectionMode.SSL;
			}

			Profile profile = new Profile(profileComboBox.Text, remoteHostTextBox.Text,
			                              viewerProgramTextBox.Text, argumentsTextBox.Text, mode);

			// Keys come back lowercased from StringDictionary, so "clientCertificateFingerprint"
			// is saved as "clientcertificatefingerprint"; lookups stay case-insensitive, so it
			// still matches when loaded.
			foreach (string key in parameters.Keys) {
				profile.Parameters.Add(new Parameter(key, parameters[key]));
			}

			// Removing by name before adding replaces an existing profile of that name instead of
			// keeping two.
			profileInformation.Profiles.Remove(profile.Name);
			profileInformation.Profiles.Add(profile);
			configuration.Save();

			if (insertNewProfile) {
				profileComboBox.Items.Add(profile.Name);
			}

			statusLabel.Text = "Profile saved";
		}

		/// <summary>
		/// Binds a loopback listener to port 0, reads the port the system assigned and releases it
		/// again.
		/// </summary>
		protected static int FindUnusedLocalPort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

			listener.Start();

			int port = ((IPEndPoint) listener.LocalEndpoint).Port;

			listener.Stop();

			return port;
		}

		protected static StringDictionary TokenizeCertificateSubject(string certificateSubject)
		{
			StringDictionary substrings = new StringDictionary();

			// A comma splits only when the rest of the string holds an even number of double
			// quotes, meaning the comma is outside any quoted value.
			foreach (string substring in Regex.Split(certificateSubject, @",(?=(?:[^""]*""[^""]*"")*[^""]*$)")) {
				string [] parts = substring.Trim().Split(new char [] { '=' }, 2);

				// Each comma-separated part must contain "=". A part without it makes parts[1]
				// throw. A comma or "=" inside a quoted value does not split it. For example
				// "CN=a, O=b" gives {CN: a, O: b} and O="a, b" gives {O: "a, b"}, quotes kept.
				// Keys are case-insensitive in StringDictionary.
				substrings[parts[0]] = parts[1];
			}

			return substrings;
		}

		/// <summary>
		/// Turns colon-separated hex such as "0A:FF" into {0x0A, 0xFF}, the reverse of
		/// FingerprintToString; a part that is not a hex byte makes Convert.ToByte throw.
		/// </summary>
		protected static byte [] StringToFingerprint(string fingerprintString)
		{
			string [] parts = fingerprintString.Split(':');
			byte []   bytes = new byte[parts.Length];

			for (int i = 0; i < parts.Length; i++) {
				bytes[i] = Convert.ToByte(parts[i], 16);
			}

			return bytes;
		}

		protected static string FingerprintToString(byte [] fingerprint)
		{
			StringBuilder builder = new StringBuilder();

			foreach (byte octet in fingerprint) {
				// Two hex digits an octet, so {0x0A, 0xFF} becomes "0A:FF".
				builder.AppendFormat("{0:X2}:", octet);
			}

			// Drops the trailing colon. An empty array leaves the builder empty, and Substring
			// with length -1 throws ArgumentOutOfRangeException.
			return builder.ToString().Substring(0, builder.ToString().Length - 1);
		}

		/// <summary>
		/// Searches the current user's personal store for a certificate whose hash string equals
		/// the argument exactly, so the stored fingerprint must be in GetCertHashString form:
		/// uppercase hex without separators.
		/// </summary>
		protected static X509Certificate GetCertificate(string fingerprint)
		{
			X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

			store.Open(OpenFlags.ReadOnly);

			foreach (X509Certificate2 certificate in store.Certificates) {
				if (certificate.GetCertHashString() == fingerprint) {
					return certificate;
				}
			}

			throw new ArgumentException(String.Format("Unable to find a certificate with fingerprint "
			                                          + "\"{0}\" in the user's personal certificate "
			                                          + "store.", fingerprint));
		}


		/// <summary>
		/// Called during the TLS handshake; returns the certificate from the collection given to
		/// AuthenticateAsClient whose hash matches the saved fingerprint, or null to present none,
		/// as when no fingerprint is set.
		/// </summary>
		protected X509Certificate SelectClientCertificate(System.Object sender, string targetHost,
		                                                  X509CertificateCollection localCertificates,
		                                                  X509Certificate remoteCertificate,
		                                                  string [] acceptableIssuers)
		{
			foreach (X509Certificate certificate in localCertificates) {
				if (parameters["clientCertificateFingerprint"] == certificate.GetCertHashString()) {
					return certificate;
				}
			}

			return null;
		}

		/// <summary>
		/// Accepts a certificate without errors silently; otherwise lists the reasons and
		/// certificate details and lets the user decide, and the answer decides whether the
		/// handshake goes on.
		/// </summary>
		protected bool ValidateServerCertificate(System.Object sender, X509Certificate certificate,
		                                         X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			if (sslPolicyErrors == SslPolicyErrors.None) {
				return true;
			}

			StringBuilder errorMessage = new StringBuilder("The SSL certificate for the remote site that you are trying to access is invalid\n"
			                                               + "for the following reasons:\n");

			StringDictionary certificateSubject = TokenizeCertificateSubject(certificate.Subject);
			StringDictionary certificateIssuer  = TokenizeCertificateSubject(certificate.Issuer);

			// Parsed from the strings the certificate reports, so the dates below reflect that
			// text.
			DateTime effectiveDate  = DateTime.Parse(certificate.GetEffectiveDateString());
			DateTime expirationDate = DateTime.Parse(certificate.GetExpirationDateString());

			if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch) {
				// A subject without CN gives null here, which formats as an empty name.
				errorMessage.AppendFormat("    - The name of the remote site ({0}) does\n       not match the name on the certificate ({1})\n", remoteHost, certificateSubject["CN"]);
			}
		    
			if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors) {
				errorMessage.AppendLine("    - The authority chain for the certificate could not be traced to a trusted provider");
			}
		    
			if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable) {
				errorMessage.AppendLine("    - A certificate was not provided by the remote site");
			}

			// The date checks run only after some policy error already led here, so they add
			// detail to the prompt but never trigger it alone.
			if (effectiveDate > DateTime.Now) {
				errorMessage.AppendLine("    - The certificate is not yet valid");
			}

			if (expirationDate < DateTime.Now) {
				errorMessage.AppendLine("    - The certificate has expired");
			}

			errorMessage.AppendLine("\nIssued to:");

			if (certificateSubject.ContainsKey("CN")) {
				errorMessage.AppendFormat("    - Common name: {0}\n", certificateSubject["CN"]);
			}

			if (certificateSubject.ContainsKey("O")) {
				errorMessage.AppendFormat("    - Organization: {0}\n", certificateSubject["O"]);
			}

			if (certificateSubject.ContainsKey("OU")) {
				errorMessage.AppendFormat("    - Organizational Unit: {0}\n", certificateSubject["OU"]);
			}

			errorMessage.AppendFormat("    - Serial Number: {0}\n", certificate.GetSerialNumberString());

			errorMessage.AppendLine("\nIssued by:");

			if (certificateIssuer.ContainsKey("CN")) {
				errorMessage.AppendFormat("    - Common name: {0}\n", certificateIssuer["CN"]);
			}

			if (certificateIssuer.ContainsKey("O")) {
				errorMessage.AppendFormat("    - Organization: {0}\n", certificateIssuer["O"]);
			}

			if (certificateIssuer.ContainsKey("OU")) {
				errorMessage.AppendFormat("    - Organizational Unit: {0}\n", certificateIssuer["OU"]);
			}

			errorMessage.AppendLine("\nValidity:");
			errorMessage.AppendFormat("    - Effective Date: {0}\n", effectiveDate.ToString("M/d/yyyy"));
			errorMessage.AppendFormat("    - Expiration Date: {0}\n", expirationDate.ToString("M/d/yyyy"));

			errorMessage.AppendLine("\nFingerprint:");
			// Shown as colon-separated hex, such as "0A:FF:...".
			errorMessage.AppendFormat("    - {0}\n", FingerprintToString(certificate.GetCertHash()));

			errorMessage.Append("\nDo you wish to trust this certificate?");

			return (MessageBox.Show(errorMessage.ToString(), "Trust server certificate?", MessageBoxButtons.YesNo,
			                        MessageBoxIcon.Warning) == DialogResult.Yes);
		}

		/**
		 * Implementation of the SharpSsh UserInfo interface
		 */
		public string getPassphrase()
		{
			return passphrase;
		}

		public string getPassword()
		{
			return password; 
		}

		/// <summary>
		/// Called by SharpSsh for an encrypted private key. The passphrase is reset first so a
		/// cancelled prompt leaves no earlier value, and true is returned only when the dialog ends
		/// with OK.
		/// </summary>
		public bool promptPassphrase(string message)
		{
			passphrase = "";
			statusLabel.Text = "Authenticating...";
			Application.DoEvents();

			PasswordPrompt passphrasePrompt = new PasswordPrompt();

			passphrasePrompt.Text = "Private key passphrase";
			passphrasePrompt.Prompt = "Passphrase:";

			DialogResult result = passphrasePrompt.ShowDialog();

			if (result != DialogResult.Cancel) {
				passphrase = passphrasePrompt.Password;
			}
			
			passphrasePrompt.Dispose();

			return (result == DialogResult.OK);
		}

		/// <summary>
		/// Same pattern as promptPassphrase, for password authentication with the dialog's default
		/// title and prompt.
		/// </summary>
		public bool promptPassword(string message)
		{
			password = "";
			statusLabel.Text = "Authenticating...";
			Application.DoEvents();

			PasswordPrompt passwordPrompt = new PasswordPrompt();
			DialogResult result = passwordPrompt.ShowDialog();

			if (result != DialogResult.Cancel) {
				password = passwordPrompt.Password;
			}
			
			passwordPrompt.Dispose();

			return (result == DialogResult.OK);
		}

		/// <summary>
		/// Besides answering SharpSsh, a Yes to an unknown-host question stores the host and its
		/// key in knownHosts and saves the file, so the repository loaded in connectButton_Click
		/// accepts that host without asking next time.
		/// </summary>
		public bool promptYesNo(string message)
		{
			DialogResult result = MessageBox.Show(message, "Yes/No?", 
			                                      MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

			if ((result == DialogResult.Yes) && message.StartsWith("The authenticity of host ")) {
				// sshSession was assigned before connect started, so its host and the key being
				// offered are available during this prompt.
				knownHostInformation.KnownHosts.Add(new KnownHost(sshSession.getHost(), 
				                                                  sshSession.getHostKey().getKey()));
				configuration.Save();
			}

			return (result == DialogResult.Yes);
		}

		public void showMessage(string message)
		{
			MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information); 
		}
	}
}
