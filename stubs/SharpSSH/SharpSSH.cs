// Stand-in for the SharpSSH library (namespace Tamir.SharpSsh.jsch), which no package registry
// serves. It holds only the members that Secure VNC Viewer calls and hands the SSH work on to the
// SSH.NET package.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace Tamir.SharpSsh.jsch
{
	/// <summary>
	/// The questions that a session asks its user. Each is asked on the thread that called
	/// Session.connect().
	/// </summary>
	public interface UserInfo
	{
		string getPassphrase();
		string getPassword();
		bool promptPassphrase(string message);
		bool promptPassword(string message);
		bool promptYesNo(string message);
		void showMessage(string message);
	}

	/// <summary>
	/// A failed connect. The message reads "source: message\r\n".
	/// </summary>
	public class JSchException : Exception
	{
		public JSchException(string message) : base("JSchException: " + message + "\r\n")
		{
		}
	}

	public class JSch
	{
		private HostKeyRepository repository = new HostKeyRepository();
		private string            identity;

		public HostKeyRepository getHostKeyRepository()
		{
			return repository;
		}

		public void setHostKeyRepository(HostKeyRepository repository)
		{
			this.repository = repository;
		}

		public void addIdentity(string privateKeyFile)
		{
			identity = privateKeyFile;
		}

		public Session getSession(string username, string host)
		{
			return new Session(repository, identity, username, host, 22);
		}
	}

	/// <summary>
	/// The host keys that the user trusts, each the public key blob as the server sends it.
	/// </summary>
	public class HostKeyRepository
	{
		private readonly List<KeyValuePair<string, byte[]>> keys = new List<KeyValuePair<string, byte[]>>();

		public void add(string host, byte[] key, UserInfo userInfo)
		{
			keys.Add(new KeyValuePair<string, byte[]>(host, key));
		}

		internal List<byte[]> KeysOf(string host)
		{
			return keys.Where(entry => entry.Key == host).Select(entry => entry.Value).ToList();
		}
	}

	public class HostKey
	{
		private readonly byte[] key;

		internal HostKey(byte[] key)
		{
			this.key = key;
		}

		/// <summary>
		/// The base64 of the public key blob.
		/// </summary>
		public string getKey()
		{
			return Convert.ToBase64String(key);
		}
	}

	public class Session
	{
		private readonly HostKeyRepository repository;
		private readonly string            identity;
		private readonly string            username;
		private readonly string            host;
		private readonly int               port;
		private UserInfo                   userInfo;
		private HostKey                    hostKey;
		private SshClient                  client;

		internal Session(HostKeyRepository repository, string identity, string username, string host, int port)
		{
			this.repository = repository;
			this.identity   = identity;
			this.username   = username;
			this.host       = host;
			this.port       = port;
		}

		public void setUserInfo(UserInfo userInfo)
		{
			this.userInfo = userInfo;
		}

		public string getHost()
		{
			return host;
		}

		public HostKey getHostKey()
		{
			return hostKey;
		}

		public bool isConnected()
		{
			return (client != null) && client.IsConnected;
		}

		/// <summary>
		/// Checks the host key, asks for what authentication needs, then connects. Any failure
		/// is a JSchException.
		/// </summary>
		public void connect()
		{
			try {
				byte[] offeredKey = CheckHostKey();

				client = new SshClient(new ConnectionInfo(host, port, username, Authentication()));
				// The host key must be the one just checked.
				client.HostKeyReceived += (sender, e) => e.CanTrust = e.HostKey.SequenceEqual(offeredKey);
				client.Connect();
			} catch (JSchException) {
				throw;
			} catch (Exception exception) {
				throw new JSchException(exception.Message);
			}
		}

		/// <summary>
		/// A first connection learns the server's host key and ends at once, so that the key is
		/// checked, and the user asked, on this thread before a password or key goes out.
		/// </summary>
		private byte[] CheckHostKey()
		{
			HostKeyEventArgs offered = null;

			using (SshClient probe = new SshClient(new ConnectionInfo(host, port, username, new NoneAuthenticationMethod(username)))) {
				probe.HostKeyReceived += (sender, e) => {
					offered    = e;
					e.CanTrust = false;
				};

				try {
					probe.Connect();
				} catch (Exception) {
					if (offered == null) {
						throw;
					}
				}
			}

			hostKey = new HostKey(offered.HostKey);

			List<byte[]> knownKeys = repository.KeysOf(host);

			if (knownKeys.Count > 0) {
				if (!knownKeys.Any(key => key.SequenceEqual(offered.HostKey))) {
					throw new JSchException("HostKey has been changed: " + host);
				}
			} else if (!userInfo.promptYesNo(String.Format("The authenticity of host '{0}' can't be established.\n"
			                                               + "{1} key fingerprint is SHA256:{2}.\n"
			                                               + "Are you sure you want to continue connecting?",
			                                               host, offered.HostKeyName, offered.FingerPrintSHA256))) {
				throw new JSchException("reject HostKey: " + host);
			}

			return offered.HostKey;
		}

		/// <summary>
		/// Public-key authentication with the identity, asking for its passphrase when it is
		/// encrypted; else password authentication.
		/// </summary>
		private AuthenticationMethod Authentication()
		{
			if (identity != null) {
				PrivateKeyFile keyFile;

				try {
					keyFile = new PrivateKeyFile(identity);
				} catch (SshPassPhraseNullOrEmptyException) {
					if (!userInfo.promptPassphrase("Passphrase for " + identity)) {
						throw new JSchException("Auth cancel");
					}

					keyFile = new PrivateKeyFile(identity, userInfo.getPassphrase());
				}

				return new PrivateKeyAuthenticationMethod(username, keyFile);
			}

			if (!userInfo.promptPassword("Password for " + username + "@" + host)) {
				throw new JSchException("Auth cancel");
			}

			return new PasswordAuthenticationMethod(username, userInfo.getPassword());
		}

		public ChannelShell openChannel(string type)
		{
			return new ChannelShell(client);
		}

		/// <summary>
		/// Listens on loopback at localPort and forwards each connection to host:remotePort as
		/// the server sees it, until disconnect().
		/// </summary>
		public void setPortForwardingL(int localPort, string host, int remotePort)
		{
			ForwardedPortLocal forwardedPort = new ForwardedPortLocal("127.0.0.1", (uint) localPort, host, (uint) remotePort);

			client.AddForwardedPort(forwardedPort);
			forwardedPort.Start();
		}

		public void disconnect()
		{
			client.Disconnect();
		}
	}

	/// <summary>
	/// A remote shell. What is written to getOutputStream() is the shell's input.
	/// </summary>
	public class ChannelShell
	{
		private readonly SshClient  client;
		private readonly PipeStream input = new PipeStream();
		private Stream              output;
		private Shell               shell;
		private volatile bool       closed;

		internal ChannelShell(SshClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// Where the shell's output goes; null throws it away.
		/// </summary>
		public void setOutputStream(Stream output)
		{
			this.output = output ?? Stream.Null;
		}

		public Stream getOutputStream()
		{
			return input;
		}

		public void connect()
		{
			shell = client.CreateShell(input, output, output);
			shell.Stopped += (sender, e) => closed = true;
			shell.Start();
		}

		/// <summary>
		/// True once the remote shell has exited.
		/// </summary>
		public bool isClosed()
		{
			return closed;
		}

		public void disconnect()
		{
			shell.Stop();
		}
	}
}
