/*
 * Edits the per-mode DPI values of a HID mouse and tracks which DPI mode is active. The four DPI
 * levels are read into m_dpiRecords and copied into the w_dpiControl editor. They are written back
 * only through Apply, and the Apply button is enabled whenever the editor's X or Y values differ
 * from the records. The active mode works another way: a background thread polls feature report 4
 * every 200 ms and pushes the result to the editor, while a mode picked in the editor goes to the
 * device at once. Initialize must be called to hook the editor's events, and Uninitialize unhooks
 * them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Saitek.Devices;
using Saitek.Devices.Sensors;
using Saitek.Helpers;
using Saitek.Utility;
using Mouse = Saitek.Devices.Mouse;
using Saitek.Devices.FeatureIds;
using System.Threading;
using Pr0fileEditorForms;

namespace MMOTE
{
    public partial class DpiControl : UserControl
    {
        /// <summary>
        /// Pause in milliseconds between two polls of the active DPI mode by Thread_DpiModeMonitor.
        /// </summary>
        private const int DPI_MONITOR_SLEEP_TIME = 200;

        private HidDevice               m_device;
        /// <summary>
        /// Last values read from or written to the device, one record per DPI mode at index mode -
        /// 1. UpdateApplyStatus compares the editor against these records.
        /// </summary>
        private DpiRecords              m_dpiRecords = new DpiRecords(4);
        private Threading               m_threadHelper = new Threading();
        private Thread                  m_dpiModeMonitor = null;
        /// <summary>
        /// Set by StartDpiModeMonitor and cleared by StopDpiModeMonitor. The polling loop checks it
        /// after each sleep, and while it is true StartDpiModeMonitor does not create a second
        /// thread.
        /// </summary>
        private bool                    m_runDpiModeMonitor;
        /// <summary>
        /// Factory levels for modes 1 to 4, in order; entry i becomes mode i + 1 in
        /// ResetToDefaults.
        /// </summary>
        private static readonly DpiValue[] DefaultDpiValues =
        {
            new DpiValue( 800,  800, false),
            new DpiValue(1600, 1600, false),
            new DpiValue(2400, 2400, false),
            new DpiValue(8200, 8200, false)
        };

        public DpiControl()
        {
            InitializeComponent();
            w_apply.IsEnabled = false;
        }

        public bool IsApplyNeeded
        {
            get { return w_apply.IsEnabled; }
        }

        /// <summary>
        /// Locking stops the mode polling. Unlocking restarts it, which does nothing when no device
        /// is set or polling is already running.
        /// </summary>
        public bool DpiButtonsLocked
        {
            set
            {
                if (true == value)
                {
                    StopDpiModeMonitor();
                }
                else
                {
                    StartDpiModeMonitor();
                }
            }
        }

        /// <summary>
        /// A null device disables the control and stops polling. A non-null device on a control
        /// that is already enabled only replaces the field and reads nothing. Otherwise the control
        /// is enabled, polling starts, and the levels and then the current mode are read.
        /// </summary>
        public Saitek.Devices.HidDevice Device
        {
            set
            {
                m_device = value;
                if (null == m_device)
                {
                    IsEnabled = false;
                    StopDpiModeMonitor();
                    return;
                }
                else if (true == IsEnabled)
                {
                    return;
                }

                this.IsEnabled = true;
                SetupDataAcquisition();
                UpdateUiWithDpiLevelsFromDevice();
                UpdateUiWithDpiModeFromDevice();
            }
        }

        /// <summary>
        /// Active DPI mode, exchanged as the two-byte feature report 4 whose byte 1 holds the mode.
        /// The getter returns 0 when there is no device or GetFeature returns nonzero. The setter
        /// writes with SetFeature directly, so a mode change reaches the device without Apply or
        /// the save step.
        /// </summary>
        private byte DeviceDpiMode
        {
            get
            {
                if (null == m_device)
                {
                    return 0;
                }

                byte[] buffer = new byte[] { 4, 0 };
                if (m_device.GetFeature(ref buffer) != 0)
                {
                    return 0;
                }

                return buffer[1];
            }
            set
            {
                if (null == m_device)
                {
                    return;
                }

                byte[] featureReport = new byte[]
                {
                    4,
                    value
                };
                m_device.SetFeature(featureReport);
            }
        }

        public void ApplyLocalizationStrings()
        {
            w_reset.Content = Localize.Reset.ToUpper();
            w_apply.Content = Localize.Apply.ToUpper();
            w_description.Text = Localize.DpiControlDescription;
            w_dpiControl.ApplyLocalizationStrings();
        }

        /// <summary>
        /// Without this call, edits don't refresh the Apply state and picked modes aren't sent to
        /// the device. Calling it twice adds each handler twice.
        /// </summary>
        public void Initialize()
        {
            w_dpiControl.DpiChanged += Event_DpiChanged;
            w_dpiControl.DpiModeChanged += Event_DpiControl_DpiModeChanged;
        }

        public void Uninitialize()
        {
            w_dpiControl.DpiChanged -= Event_DpiChanged;
            w_dpiControl.DpiModeChanged -= Event_DpiControl_DpiModeChanged;
        }

        /// <summary>
        /// Copies each editor mode i into record i - 1, so mode 1 goes to record 0, then writes all
        /// records to the device. UpdateApplyStatus runs afterwards, and also when there is no
        /// device.
        /// </summary>
        public void Apply()
        {
            if (null != m_device)
            {
                // apply new dpi values to record
                DpiValue dpi;
                for (uint i = 1; i <= w_dpiControl.DpiModes; ++i)
                {
                    dpi = w_dpiControl.GetDpiValue(i);
                    m_dpiRecords[i - 1].XAxis = dpi.XAxis;
                    m_dpiRecords[i - 1].YAxis = dpi.YAxis;
                    m_dpiRecords[i - 1].Linked = dpi.Linked;
                }

                // write settings to mouse
                m_dpiRecords.Write(m_device);
            }

            UpdateApplyStatus();
        }

        /// <summary>
        /// Only changes the editor; nothing reaches the device until Apply.
        /// </summary>
        public void ResetToDefaults()
        {
            for (int i = 0; i < DefaultDpiValues.Length; ++i)
            {
                w_dpiControl.SetDpiValue(DefaultDpiValues[i], (uint)i + 1);
            }
        }

        /// <summary>
        /// Discards editor edits by reading the levels again from the device; if the read fails,
        /// the editor keeps its values.
        /// </summary>
        public void Reset()
        {
            UpdateUiWithDpiLevelsFromDevice();
        }

        private void UpdateUiWithDpiModeFromDevice()
        {
            w_dpiControl.DpiMode = DeviceDpiMode;
        }

        /// <summary>
        /// Refreshes m_dpiRecords before filling the editor, so UpdateApplyStatus compares against
        /// the data just shown. A null device or a failed Read leaves both the records and the
        /// editor unchanged.
        /// </summary>
        private void UpdateUiWithDpiLevelsFromDevice()
        {
            if (null == m_device)
            {
                return;
            }
            else if (false == m_dpiRecords.Read(m_device))
            {
                return;
            }

            DpiValue dpi = new DpiValue();
            for (uint i = 1; i <= w_dpiControl.DpiModes; ++i)
            {
                dpi.XAxis   = m_dpiRecords[i - 1].XAxis;
                dpi.YAxis   = m_dpiRecords[i - 1].YAxis;
                dpi.Linked  = m_dpiRecords[i - 1].Linked;
                w_dpiControl.SetDpiValue(dpi, i);
            }

            UpdateApplyStatus();
        }

        private bool GetDpiFromDevice(uint mode, ref DpiValue values)
        {
            byte[] buffer = new byte[m_device.Capabilities.FeatureReportByteLength];
            buffer[0] = 14;
            buffer[1] = (byte)mode;
            if (m_device.GetFeature(ref buffer) == 0)
            {
                values.XAxis = GeneralHelpers.ToUShort(buffer, 2, false);
                values.YAxis = GeneralHelpers.ToUShort(buffer, 4, false);
                if (values.YAxis == values.XAxis)
                {
                    values.Linked = true;
                }
                else
                {
                    values.Linked = false;
                }

                return true;
            }
            return false;
        }

        private void SendDpiToDevice(uint mode, DpiValue d)
        {
            byte[] xDpiBytes = GeneralHelpers.ToBigEndianByteArray(d.XAxis);
            byte[] yDpiBytes = GeneralHelpers.ToBigEndianByteArray(d.YAxis);
            byte[] buffer = new byte[]
            {
                14,
                (byte)mode,
                xDpiBytes[0],
                xDpiBytes[1],
                yDpiBytes[0],
                yDpiBytes[1]
            };
            Pages.Settings.SendDataToDevice(m_device, buffer);
        }

        /// <summary>
        /// Enables Apply when any mode's XAxis or YAxis in the editor differs from its record.
        /// Example: editor mode 2 at 1600 x 1800 against a record of 1600 x 1600 stops the loop at
        /// i = 2 and enables Apply.
        /// </summary>
        private void UpdateApplyStatus()
        {
            bool updateNeeded   = false;

            if (null == w_dpiControl)
            {
                return;
            }
            else if (null == w_apply)
            {
                return;
            }

            for (uint i = 1; i <= w_dpiControl.DpiModes; ++i)
            {
                if (w_dpiControl.GetDpiValue(i).XAxis != m_dpiRecords[i - 1].XAxis ||
                    w_dpiControl.GetDpiValue(i).YAxis != m_dpiRecords[i - 1].YAxis)
                {
                    updateNeeded = true;
                    break;
                }
            }

            if (true == updateNeeded)
            {
                w_apply.IsEnabled = true;
            }
            else
            {
                w_apply.IsEnabled = false;
            }
        }

        private void SetupDataAcquisition()
        {
            if (null != m_device)
            {
                StartDpiModeMonitor();
            }
            else
            {
                StopDpiModeMonitor();
            }
        }

        /// <summary>
        /// Returns early when polling already runs or there is no device. The flag and the thread
        /// field are both set before Start, so the new thread's loop condition holds when it is
        /// first checked.
        /// </summary>
        private void StartDpiModeMonitor()
        {
            if (true == m_runDpiModeMonitor)
            {
                return;
            }
            else if (null == m_device)
            {
                return;
            }

            m_runDpiModeMonitor = true;
            m_dpiModeMonitor = new Thread(new ThreadStart(Thread_DpiModeMonitor));
            m_dpiModeMonitor.Start();
        }

        /// <summary>
        /// Only clears the flag and the thread field. The thread exits after its current sleep, up
        /// to 200 ms later, and may refresh the mode once more before it does; it exits even when a
        /// new thread has started meanwhile.
        /// </summary>
        private void StopDpiModeMonitor()
        {
            if (false == m_runDpiModeMonitor)
            {
                return;
            }

            m_runDpiModeMonitor = false;
            m_dpiModeMonitor = null;
        }

        /// <summary>
        /// Refreshes the editor's mode, sleeps, then continues while the flag is set and this
        /// thread is still the one stored in m_dpiModeMonitor. Because the check comes after the
        /// body, each started thread refreshes the mode at least once.
        /// </summary>
        private void Thread_DpiModeMonitor()
        {
            // A background thread does not keep the process alive once the application's
            // foreground threads end.
            Thread.CurrentThread.IsBackground = true;
            do
            {
                m_threadHelper.MakeThreadSafe(new Threading.ThreadSafeDelegateNoArgs(UpdateUiWithDpiModeFromDevice));
                Thread.Sleep(DPI_MONITOR_SLEEP_TIME);
            }
            while (true == m_runDpiModeMonitor && m_dpiModeMonitor == Thread.CurrentThread);
        }

        private void Event_DpiChanged(object sender, Saitek.Branding.Mainstream.DpiEventArgs e)
        {
            UpdateApplyStatus();
        }

        /// <summary>
        /// Sends a mode picked in the editor to the device at once, without waiting for Apply.
        /// </summary>
        private void Event_DpiControl_DpiModeChanged(object sender, EventArgs e)
        {
            DeviceDpiMode = (byte)w_dpiControl.DpiMode;
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Apply writes the levels before SendSaveToDevice is called with the same device. Calling
        /// Apply alone skips this second step.
        /// </summary>
        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();

            Pages.Settings.SendSaveToDevice(m_device);
        }
    }
}
