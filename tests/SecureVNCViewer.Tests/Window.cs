using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torteno.DesktopProcess.SecureVNCViewer.Tests
{
	/// <summary>
	/// The program's window over a configuration file that the test writes, driven through its
	/// controls. Disposing it puts the test host's own configuration file back.
	/// </summary>
	sealed class Window : IDisposable
	{
		public static readonly string ConfigurationFile =
			ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;

		private readonly string originalConfiguration = File.ReadAllText(ConfigurationFile);
		public readonly SecureVNCViewer Form;
		public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

		public Window(string profiles = "", string knownHosts = "")
		{
			Directory.CreateDirectory(Folder);
			File.WriteAllText(ConfigurationFile,
				"<configuration><configSections>"
				+ "<section name=\"profiles\" type=\"Torteno.DesktopProcess.SecureVNCViewer.ProfileInformation, SecureVNCViewer\" />"
				+ "<section name=\"knownHosts\" type=\"Torteno.DesktopProcess.SecureVNCViewer.KnownHostInformation, SecureVNCViewer\" />"
				+ "</configSections><profiles>" + profiles + "</profiles><knownHosts>" + knownHosts + "</knownHosts></configuration>");
			Form = new SecureVNCViewer();
			Form.Show();
		}

		public T Control<T>(string name) where T : Control
		{
			return (T) Form.Controls[name];
		}

		public void Type(string name, string text)
		{
			Control<Control>(name).Text = text;
		}

		public void Click(string name)
		{
			Control<Button>(name).PerformClick();
		}

		/// <summary>
		/// Sets host, viewer and arguments and checks the mode's radio button.
		/// </summary>
		public void Fill(string host, string viewerProgram, string arguments, string mode)
		{
			Type("remoteHostTextBox", host);
			Type("viewerProgramTextBox", viewerProgram);
			Type("argumentsTextBox", arguments);
			Control<RadioButton>(mode).Checked = true;
		}

		/// <summary>
		/// Writes a shell script that stands in for the viewer program. It gets the arguments,
		/// and its own path as $0.
		/// </summary>
		public string Viewer(string script)
		{
			string path = Path.Combine(Folder, "viewer.sh");

			File.WriteAllText(path, script);
			return path;
		}

		public void Dispose()
		{
			Form.Dispose();
			File.WriteAllText(ConfigurationFile, originalConfiguration);
			Directory.Delete(Folder, true);
		}
	}

	/// <summary>
	/// Answers the program's modal dialogs, so that no test waits on one: answer gets each
	/// dialog on the dialog's own thread, may fill it, and gives the result to close it with.
	/// Seen lists the dialogs' titles.
	/// </summary>
	sealed class DialogAnswers : IDisposable
	{
		private readonly System.Threading.Timer timer;
		private readonly HashSet<Form>          answered = new HashSet<Form>();
		public readonly List<string>            Seen = new List<string>();

		public DialogAnswers(Func<Form, DialogResult> answer)
		{
			timer = new System.Threading.Timer(state => {
				lock (answered) {
					try {
						foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList()) {
							if (dialog.Modal && dialog.IsHandleCreated && answered.Add(dialog)) {
								dialog.BeginInvoke((Action) (() => {
									Seen.Add(dialog.Text);
									dialog.DialogResult = answer(dialog);
								}));
							}
						}
					} catch (InvalidOperationException) {
						// The forms changed on their own thread meanwhile: the next tick looks again.
					}
				}
			}, null, 100, 100);
		}

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
