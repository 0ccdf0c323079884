namespace Torteno.DesktopProcess.SecureVNCViewer
{
	/// <summary>
	/// The mode of a profile; a profile with no connectionMode attribute reads back as
	/// NoEncryption.
	/// </summary>
	public enum ConnectionMode
	{
		NoEncryption,
		SSH,
		SSL
	}
}
