using System;
using System.Windows.Forms;

namespace recorder
{
	internal static class Program
	{
		/// <summary>
		///		The program's start.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Runs before FormMain is constructed, so any application-wide setup it does applies
			// to the first form.
			AudioCore.AppStartup.EnableVisualDefaults();
			Application.Run(new FormMain());
		}
	}
}
