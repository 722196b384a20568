/*
 * A settings-page control for one on/off device setting, read and written as feature report 252
 * with the state in byte 1. Assigning Device reads the report and sets the checkbox from it.
 * m_savedSetting holds the last value read or applied. Reset goes back to that value,
 * ResetToDefaults unchecks the box, and Apply writes the box's value through
 * Pages.Settings.SendDataToDevice. The Apply click then also sends a save.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Saitek.Devices;
using Pr0fileEditorForms;

namespace MMOTE
{
    public partial class SensorDamping : UserControl
    {
        /// <summary>
        /// Goes in byte 0 of the buffer both when reading the setting and when writing it.
        /// </summary>
        private const byte FEATURE_ID_SENSOR_DAMPING = 252;

        /// <summary>
        /// Null until Device is set. While it is null the whole control is disabled.
        /// </summary>
        private HidDevice m_device = null;
        /// <summary>
        /// Holds the last value read from or written to the device, where true means damping is on.
        /// Apply is enabled only while the checkbox differs from this value.
        /// </summary>
        private bool m_savedSetting = false;

        public SensorDamping()
        {
            InitializeComponent();
            w_apply.IsEnabled = false;
        }

        /// <summary>
        /// True only while the checkbox holds a change that has not been applied.
        /// </summary>
        public bool IsApplyNeeded
        {
            get { return w_apply.IsEnabled; }
        }

        public HidDevice Device
        {
            set
            {
                m_device = value;

                // Clearing the device leaves m_savedSetting and the checkbox as they were.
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
            // Recomputes the Apply button's state. UpdateApplyStatus returns early while either
            // element is still null.
            UpdateApplyStatus();
        }

        public void ApplyLocalizationStrings()
        {
            w_reset.Content = Localize.Reset.ToUpper();
            w_apply.Content = Localize.Apply.ToUpper();
            w_description.Text = Localize.SensorDampingDescription;
            // The On/Off caption is rebuilt from the current check state in the new language.
            UpdateSensorDampingText(w_sensorDamping);
        }

        public void ResetToDefaults()
        {
            // The default is damping off. Only the checkbox changes; nothing is sent until Apply.
            w_sensorDamping.IsChecked = false;
        }

        public void Reset()
        {
            // Nothing is sent to the device.
            w_sensorDamping.IsChecked = m_savedSetting;
        }

        public void Apply()
        {
            // The saved value changes before the send, so afterwards the box equals it and
            // UpdateApplyStatus disables Apply.
            m_savedSetting = w_sensorDamping.IsChecked.Value;
            // Byte 1 is 0x01 for damping on and 0x00 for off.
            Pages.Settings.SendDataToDevice(m_device,
                new byte[] { FEATURE_ID_SENSOR_DAMPING, (byte)(m_savedSetting ? 0x01 : 0x00) });

            UpdateApplyStatus();
        }

        private void UpdateApplyStatus()
        {
            if (w_sensorDamping == null) return;
            if (w_apply == null) return;

            // For example, with saved false and the box checked, true != false enables Apply.
            // Unchecking the box disables it again.
            w_apply.IsEnabled = (w_sensorDamping.IsChecked.Value != m_savedSetting);
        }

        private void UpdatePageWithDeviceSettings()
        {
            if (m_device != null)
            {
                byte[] buffer = new byte[m_device.Capabilities.FeatureReportByteLength];
                Array.Clear(buffer, 0, buffer.Length);
                buffer[0] = FEATURE_ID_SENSOR_DAMPING;

                // Any result other than 0 leaves m_savedSetting and the checkbox unchanged.
                if (m_device.GetFeature(ref buffer) == 0)
                {
                    // Only 0x01 counts as on; any other byte, such as 0x02, reads as off.
                    m_savedSetting = (buffer[1] == 0x01);
                    w_sensorDamping.IsChecked = m_savedSetting;
                }
            }

            UpdateApplyStatus();
        }

        private void UpdateSensorDampingText(CheckBox checkBox)
        {
            if (checkBox == null) return;

            checkBox.Content = (checkBox.IsChecked.Value ? Localize.On : Localize.Off).ToUpper();
        }

        private void Event_SensorDamping_CheckChanged(object sender, RoutedEventArgs e)
        {
            // A sender that is not a CheckBox becomes null, so the caption is skipped but the
            // Apply state is still updated.
            UpdateSensorDampingText(sender as CheckBox);
            UpdateApplyStatus();
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// The setting is written first, then the save report that stores it.
        /// </summary>
        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();
            Pages.Settings.SendSaveToDevice(m_device);
        }
    }
}
