/*
 * Shows one on/off setting for the device's DPI cycle buttons and keeps it in step with a HID
 * feature report. m_savedSetting mirrors the value last read from or written to the device. The
 * Apply button is enabled only while the check box differs from that value. Setting Device reads
 * the report, Apply writes it, and the Apply button also asks the device to save.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Saitek.Devices;

namespace MMOTE
{
    public partial class DpiButtons : UserControl
    {
        private HidDevice m_device = null;
        /// <summary>
        /// The last value known to be on the device; it stays false until a read succeeds or Apply
        /// runs.
        /// </summary>
        private bool m_savedSetting = false;

        public DpiButtons()
        {
            InitializeComponent();
            w_apply.IsEnabled = false;
        }

        public bool IsApplyNeeded
        {
            get { return w_apply.IsEnabled; }
        }

        public HidDevice Device
        {
            set
            {
                m_device = value;

                // A null device disables the whole control instead of reading from it.
                if (m_device == null)
                {
                    this.IsEnabled = false;
                }
                else
                {
                    this.IsEnabled = true;
                    UpdatePageWithDeviceSettings();
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // UpdateApplyStatus returns early if either control isn't set yet.
            UpdateApplyStatus();
        }

        public void ApplyLocalizationStrings()
        {
            w_reset.Content = Pr0fileEditorForms.Localize.Reset.ToUpper();
            w_apply.Content = Pr0fileEditorForms.Localize.Apply.ToUpper();
            w_title.Content = Pr0fileEditorForms.Localize.DpiSwitch.ToUpper();
            w_description.Text = Pr0fileEditorForms.Localize.DpiCycleButtonsDescription;
            UpdateDpiCycleText(w_dpiCycle);
        }

        public void ResetToDefaults()
        {
            // Only the check box changes here: its change handler then enables Apply if the box
            // differs from the saved value, and nothing is sent until Apply.
            w_dpiCycle.IsChecked = true;
        }

        public void Reset()
        {
            // Discards edits that weren't applied by restoring the last device value.
            w_dpiCycle.IsChecked = m_savedSetting;
        }

        public void Apply()
        {
            m_savedSetting = w_dpiCycle.IsChecked.Value;
            // The first byte selects the same report that UpdatePageWithDeviceSettings reads; the
            // second is 0x00 when checked and 0x01 when unchecked.
            Pages.Settings.SendDataToDevice(m_device, new byte[] { 0x05, (byte)(m_savedSetting ? 0x00 : 0x01) });

            UpdateApplyStatus();
        }

        private void UpdateApplyStatus()
        {
            if (w_dpiCycle == null) return;
            if (w_apply == null) return;

            // IsChecked must hold a value, because the box is read as a two-state flag.
            if (w_dpiCycle.IsChecked.Value == m_savedSetting)
            {
                w_apply.IsEnabled = false;
            }
            else
            {
                w_apply.IsEnabled = true;
            }
        }

        private void UpdatePageWithDeviceSettings()
        {
            if (m_device != null)
            {
                // The buffer is sized to the device's feature report length, and its first byte
                // selects which report to fetch.
                byte[] buffer = new byte[m_device.Capabilities.FeatureReportByteLength];

                Array.Clear(buffer, 0, buffer.Length);

                buffer[0] = 0x05;

                int retVal = m_device.GetFeature(ref buffer);

                // Only a zero return counts as success; otherwise the check box and the saved
                // value keep their previous state.
                if (retVal == 0)
                {
                    m_savedSetting = (buffer[1] == 0x00);
                    w_dpiCycle.IsChecked = m_savedSetting;
                }
            }

            UpdateApplyStatus();
        }

        private void UpdateDpiCycleText(CheckBox checkBox)
        {
            if (checkBox == null) return;

            if (checkBox.IsChecked.Value)
            {
                checkBox.Content = Pr0fileEditorForms.Localize.On.ToUpper();
            }
            else
            {
                checkBox.Content = Pr0fileEditorForms.Localize.Off.ToUpper();
            }
        }

        private void Event_DpiCycle_CheckChanged(object sender, RoutedEventArgs e)
        {
            UpdateDpiCycleText(sender as CheckBox);
            UpdateApplyStatus();
        }
        
        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();
            // Calling Apply directly only sends the new value, while the button also asks the
            // device to save it.
            Pages.Settings.SendSaveToDevice(m_device);
        }
    }
}
