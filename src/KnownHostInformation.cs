using System.Configuration;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// The "knownHosts" section of the program's configuration file: the SSH host keys that the
	/// user has accepted.
	/// </summary>
	public class KnownHostInformation : ConfigurationSection
	{
		[ConfigurationProperty("", IsDefaultCollection = true)]
		public KnownHostCollection KnownHosts
		{
			get { return (KnownHostCollection) base[""]; }
		}
	}

	public class KnownHostCollection : ConfigurationElementCollection
	{
		public override ConfigurationElementCollectionType CollectionType
		{
			get { return ConfigurationElementCollectionType.BasicMap; }
		}

		protected override string ElementName
		{
			get { return "knownHost"; }
		}

		public void Add(KnownHost knownHost)
		{
			BaseAdd(knownHost);
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new KnownHost();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((KnownHost) element).Host;
		}
	}
}
