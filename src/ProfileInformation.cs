using System.Configuration;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// The "profiles" section of the program's configuration file: one profile element a saved
	/// connection.
	/// </summary>
	public class ProfileInformation : ConfigurationSection
	{
		[ConfigurationProperty("", IsDefaultCollection = true)]
		public ProfileCollection Profiles
		{
			get { return (ProfileCollection) base[""]; }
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

	public class ProfileCollection : ConfigurationElementCollection
	{
		public override ConfigurationElementCollectionType CollectionType
		{
			get { return ConfigurationElementCollectionType.BasicMap; }
		}

		protected override string ElementName
		{
			get { return "profile"; }
		}

		/// <summary>
		/// The profile with this name, or null when none has it.
		/// </summary>
		public new Profile this[string name]
		{
			get { return (Profile) BaseGet(name); }
		}

		public void Add(Profile profile)
		{
			BaseAdd(profile);
		}

		public void Remove(string name)
		{
			BaseRemove(name);
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new Profile();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((Profile) element).Name;
		}
	}
}
