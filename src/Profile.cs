/*
 * A saved connection stored as a configuration element, with one attribute for each field and its
 * mode's options as parameter elements nested directly inside it. Within the profiles collection,
 * each Profile is keyed by its Name, and ParameterCollection keys each Parameter by its Name in
 * the same way. When a file is read, the framework builds each element through the parameterless
 * constructor or CreateNewElement and then fills its properties from the attributes. The
 * five-argument constructor builds a profile in code, and its options can then be added through
 * Parameters.
 */
using System.Configuration;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// A saved connection: the host string, the viewer program and its arguments, the mode and
	/// the options of that mode as parameter elements.
	/// </summary>
	public class Profile : ConfigurationElement
	{
		public Profile()
		{
		}

		public Profile(string name, string remoteHost, string viewerProgram, string arguments, ConnectionMode mode)
		{
			Name           = name;
			RemoteHost     = remoteHost;
			ViewerProgram  = viewerProgram;
			Arguments      = arguments;
			ConnectionMode = mode;
		}

		[ConfigurationProperty("name", IsRequired = true, IsKey = true)]
		public string Name
		{
			get { return (string) base["name"]; }
			set { base["name"] = value; }
		}

		[ConfigurationProperty("remoteHost")]
		public string RemoteHost
		{
			get { return (string) base["remoteHost"]; }
			set { base["remoteHost"] = value; }
		}

		[ConfigurationProperty("viewerProgram")]
		public string ViewerProgram
		{
			get { return (string) base["viewerProgram"]; }
			set { base["viewerProgram"] = value; }
		}

		[ConfigurationProperty("arguments")]
		public string Arguments
		{
			get { return (string) base["arguments"]; }
			set { base["arguments"] = value; }
		}

		/// <summary>
		/// A profile element without a connectionMode attribute reads as NoEncryption, so older or
		/// hand-written entries still load.
		/// </summary>
		[ConfigurationProperty("connectionMode", DefaultValue = ConnectionMode.NoEncryption)]
		public ConnectionMode ConnectionMode
		{
			get { return (ConnectionMode) base["connectionMode"]; }
			set { base["connectionMode"] = value; }
		}

		/// <summary>
		/// The empty property name together with IsDefaultCollection puts the parameter elements
		/// straight under the profile element, with no wrapper element around them.
		/// </summary>
		[ConfigurationProperty("", IsDefaultCollection = true)]
		public ParameterCollection Parameters
		{
			get { return (ParameterCollection) base[""]; }
		}
	}

	public class ParameterCollection : ConfigurationElementCollection
	{
		public override ConfigurationElementCollectionType CollectionType
		{
			// With BasicMap, the file holds only parameter elements, with no add, remove or clear
			// tags.
			get { return ConfigurationElementCollectionType.BasicMap; }
		}

		protected override string ElementName
		{
			get { return "parameter"; }
		}

		public void Add(Parameter parameter)
		{
			BaseAdd(parameter);
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new Parameter();
		}

		/// <summary>
		/// The Name is the key that BaseAdd and lookups use to tell options apart.
		/// </summary>
		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((Parameter) element).Name;
		}
	}
}
