/*
 * Starts the WPF application by hand, pointing it at Window1.xaml as the startup window before
 * running it.
 */
using System;
using System.Windows;

namespace MMOTE_Profiler
{
	public class App : Application
	{
		/// <summary>
		/// Manually add the startup URI
		/// </summary>
		public void InitializeComponent()
		{
			StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
		}

		[STAThread]
		public static void Main()
		{
			App app = new App();
			// StartupUri must be set before Run, which opens that window when the application
			// starts.
			app.InitializeComponent();
			app.Run();
		}
	}
}
