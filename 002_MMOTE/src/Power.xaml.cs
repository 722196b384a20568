/*
 * Lets the user pick one of four power levels for a HID mouse, exchanged as feature report 16 with
 * the level in byte 1. The level read from the device fills both m_powerSetting and
 * m_savedPowerSetting; radio clicks change only the first, and Apply stays enabled while the two
 * differ. Apply sends the two-byte report and then treats the sent level as saved.
 */
using System.Windows;
using System.Windows.Controls;
using Saitek.Devices;
using Saitek.Devices.FeatureIds;
using System;
using Pr0fileEditorForms;

namespace MMOTE
{
    public partial class Power : UserControl
    {
        /// <summary>
        /// Level chosen in the UI, taken from the checked radio button's Tag; per the switch below,
        /// 0 is low and 3 is full.
        /// </summary>
        private byte m_powerSetting;
        private byte m_savedPowerSetting;
        private HidDevice m_device;

        public Power()
        {
            InitializeComponent();
            w_apply.IsEnabled = false;
        }

        public bool IsApplyNeeded
        {
            get { return w_apply.IsEnabled; }
        }

        /// <summary>
        /// Every non-null device triggers a read, even when the control is already enabled.
        /// </summary>
        public HidDevice Device
        {
            set
            {
                m_device = value;
                if (m_device == null)
                {
                    IsEnabled = false;
                    return;
                }
                else if (IsEnabled == false)
                {
                    IsEnabled = true;
                }
                UpdatePageWithDeviceSettings();
            }
        }
        
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateApplyStatus();
        }

        public void ApplyLocalizationStrings()
        {
            w_description.Text         = Localize.PowerConsumptionDescription;
            w_reset.Content            = Localize.Reset.ToUpper();
            w_apply.Content            = Localize.Apply.ToUpper();
            w_powerHighRadio.Content   = Localize.High.ToUpper();
            w_powerMediumRadio.Content = Localize.Medium.ToUpper();
            w_powerLowRadio.Content    = Localize.Low.ToUpper();
            // w_powerOffRadio carries the Full label and is the button checked for level 3.
            w_powerOffRadio.Content    = Localize.Full.ToUpper();
        }

        /// <summary>
        /// Setting IsChecked in code doesn't raise Click, so the Tag is copied into m_powerSetting
        /// here and the Apply state is refreshed. Nothing is sent until Apply.
        /// </summary>
        public void ResetToDefaults()
        {
            w_powerOffRadio.IsChecked = true;
            m_powerSetting = (byte)int.Parse((string)w_powerOffRadio.Tag);
            UpdateApplyStatus();
        }

        public void Reset()
        {
            UpdatePageWithDeviceSettings();
        }

        public void Apply()
        {
            byte[] featureReport = new byte[]
            {
                16,
                m_powerSetting
            };
            Pages.Settings.SendDataToDevice(m_device, featureReport);
            m_savedPowerSetting = m_powerSetting;
            UpdateApplyStatus();
        }

        /// <summary>
        /// On a zero GetFeature result, byte 1 becomes both the setting and the saved value, so
        /// Apply turns off. A level outside 0 to 3 checks no button, and a nonzero result changes
        /// nothing.
        /// </summary>
        private void UpdatePageWithDeviceSettings()
        {
            if (m_device != null)
            {
                byte[] buffer = new byte[m_device.Capabilities.FeatureReportByteLength];
                Array.Clear(buffer, 0, buffer.Length);
                buffer[0] = 16;
                if (m_device.GetFeature(ref buffer) == 0)
                {
                    m_powerSetting = buffer[1];

                    switch (m_powerSetting)
                    {
                        case 0: //Low
                            w_powerLowRadio.IsChecked = true;
                            break;
                        case 1: //Med
                            w_powerMediumRadio.IsChecked = true;
                            break;
                        case 2: //High
                            w_powerHighRadio.IsChecked = true;
                            break;
                        case 3: //Full
                            w_powerOffRadio.IsChecked = true;
                            break;
                    }
                    m_savedPowerSetting = m_powerSetting;

                    UpdateApplyStatus();
                }
            }
        }

        private void UpdateApplyStatus()
        {
            if (w_apply == null)
                return;

            if (m_powerSetting == m_savedPowerSetting)
                w_apply.IsEnabled = false;
            else
                w_apply.IsEnabled = true;
        }

        /// <summary>
        /// Ignores unchecked senders. The Tag must be a string holding an integer, or int.Parse
        /// throws.
        /// </summary>
        private void Event_Power_Clicked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.IsChecked == false)
                return;

            m_powerSetting = (byte)int.Parse((string)rb.Tag);
            UpdateApplyStatus();
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Apply sends the report before SendSaveToDevice is called with the same device.
        /// </summary>
        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();

            Pages.Settings.SendSaveToDevice(m_device);
        }
    }
}
