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

		/// <summary>
		/// Writes the whole section on every save. Mono's default, modified-only mode writes no
		/// entry of a section that has not changed, so saving the other section lost them.
		/// </summary>
		protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
		{
			return base.SerializeSection(parentElement, name, ConfigurationSaveMode.Full);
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
