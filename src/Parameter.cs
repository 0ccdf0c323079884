using System.Configuration;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// One option of a profile's connection mode, such as "username" or
	/// "clientCertificateFingerprint".
	/// </summary>
	public class Parameter : ConfigurationElement
	{
		public Parameter()
		{
		}

		public Parameter(string name, string value)
		{
			Name  = name;
			Value = value;
		}

		[ConfigurationProperty("name", IsRequired = true, IsKey = true)]
		public string Name
		{
			get { return (string) base["name"]; }
			set { base["name"] = value; }
		}

		[ConfigurationProperty("value")]
		public string Value
		{
			get { return (string) base["value"]; }
			set { base["value"] = value; }
		}
	}
}
