/*
 * Checks that the profile combo box is filled from the profiles in the configuration file.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Torteno.DesktopProcess.SecureVNCViewer.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheProfileBoxListsTheProfilesOfTheConfigurationFile()
		{
			using (Window window = new Window("<profile name=\"office\" remoteHost=\"srv:1\" />"
			                                  + "<profile name=\"home\" remoteHost=\"srv::5999\" connectionMode=\"SSL\" />")) {
				ComboBox profiles = window.Control<ComboBox>("profileComboBox");

				// Expects the names sorted, home before office, not in the file's order.
				Assert.Equal(new[] { "home", "office" }, profiles.Items.Cast<string>());
			}
		}
	}
}
