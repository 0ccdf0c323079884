/*
 * Entry point: runs the main viewer window until the user closes it.
 */
using System;
using System.Windows.Forms;

namespace Torteno.DesktopProcess.SecureVNCViewer
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new SecureVNCViewer());
		}
	}
}
