using System.Configuration;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// An accepted SSH host key: the host name and the base64 of its public key.
	/// </summary>
	public class KnownHost : ConfigurationElement
	{
		public KnownHost()
		{
		}

		public KnownHost(string host, string key)
		{
			Host = host;
			Key  = key;
		}

		[ConfigurationProperty("host", IsRequired = true, IsKey = true)]
		public string Host
		{
			get { return (string) base["host"]; }
			set { base["host"] = value; }
		}

		[ConfigurationProperty("key", IsRequired = true)]
		public string Key
		{
			get { return (string) base["key"]; }
			set { base["key"] = value; }
		}
	}
}
