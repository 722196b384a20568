using System;
using System.Windows;
using System.Threading;
using System.Windows.Interop;

using Saitek;
using Saitek.Profiler;
using Saitek.Profiler.Plugins;

namespace MMOTE_Profiler
{
	/// <summary>
	/// Interaction logic for Window1.xaml
	/// </summary>
	public partial class Window1 : Window
	{
		private static readonly string ControllerProfileDirectory = Folders.MadCatzRoot + "\\M.M.O.TE";
		private static readonly string ProfileLinksFilename = ControllerProfileDirectory + "\\ProgramLinks.xml";
		private static readonly string StFilename = Folders.MadCatzProgramsRoot + "\\M.M.O.TE\\A.P.P..exe";

		private Mutex m_singleInstanceMutex = new Mutex(true, "{A3D9C3CC-AA1D-4f00-A4A8-70A59674C096}");
		private ProfilerControl m_profilerControl;

		public Window1()
		{
			InitializeComponent();

			// Hide the window (we don't want it to show up!)
			this.Visibility = Visibility.Hidden;
			new WindowInteropHelper( this ).EnsureHandle();
		}

		protected override void OnSourceInitialized( EventArgs e )
		{
			base.OnSourceInitialized( e );

			// Only allow running the profiler once!
			if( !m_singleInstanceMutex.WaitOne( TimeSpan.Zero, true ) )
			{
				Close();
				return;
			}

			Thread.Sleep( 1000 );

			// Create profiler control
			m_profilerControl = new ProfilerControl();

			// Add supported controllers
			m_profilerControl.AddSupportedAlias( new Guid( "9a17ccc8-b14b-4509-adc2-260f0ecce89c" ) );

			// Create and add plugins
			m_profilerControl.AddPlugin( new ProfileLinker( ProfileLinksFilename ) );
			
			// Add the device profiler
			m_profilerControl.AddPlugin( new DeviceProfiler( "M.M.O.TE", Properties.Resources.Unprofiled, Properties.Resources.Profiled, StFilename, ControllerProfileDirectory ) );

			// Start the profiler
			m_profilerControl.Start();
		}

		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			base.OnClosing( e );
			if( m_profilerControl != null )
			{
				m_profilerControl.Close();
			}
		}
	}
}
