/*
 * Lets the user pick one of five lift-off height levels for a HID mouse, sent as feature report
 * 251. The level is read from byte 2 of that report into both m_liftOffHeightSetting and
 * m_savedLiftOffHeight; radio clicks change only the first, and Apply stays enabled while the two
 * differ. Apply sends the chosen level and copies it into the saved value. The Checked handler
 * moves the mouse picture to show the chosen height.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Saitek.Devices;
using Saitek.Devices.FeatureIds;
using Pr0fileEditorForms;

namespace MMOTE
{
    public partial class LiftHeight : UserControl
    {
        private const byte FEATURE_ID_LIFT_HEIGHT = 251; //0xFB from firmware

        /// <summary>
        /// Level chosen in the UI, 0 to 4, taken from the checked radio button's Tag.
        /// </summary>
        private byte m_liftOffHeightSetting = 0;
        /// <summary>
        /// Level last read from or sent to the device. Both fields start at 0, so Apply starts
        /// disabled.
        /// </summary>
        private byte m_savedLiftOffHeight = 0;
        private HidDevice m_device;

        public LiftHeight()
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
            // The three strings fill placeholders {0}, {1} and {2} of the localized description,
            // in that order.
            w_description.Text = string.Format(Localize.LiftOffHeightDescription, "0.2", "0.35", "0.5");
            w_reset.Content = Localize.Reset.ToUpper();
            w_apply.Content = Localize.Apply.ToUpper();
        }

        public void ResetToDefaults()
        {
            // Setting IsChecked in code raises Checked but not Click, so the setting is copied
            // here as well, and the Apply state is refreshed.
            w_liftOffHeight350.IsChecked = true;
            m_liftOffHeightSetting = (byte)int.Parse((string)w_liftOffHeight350.Tag);
            UpdateApplyStatus();
        }

        public void Reset()
        {
            UpdatePageWithDeviceSettings();
        }

        /// <summary>
        /// Sends a three-byte report: ID 251, a zero byte, then the level. The saved value is set
        /// right after the send, which disables Apply.
        /// </summary>
        public void Apply()
        {
            byte[] featureReport = new byte[]
            {
            FEATURE_ID_LIFT_HEIGHT,
            0x00,
            m_liftOffHeightSetting
            };

            Pages.Settings.SendDataToDevice(m_device, featureReport);
            m_savedLiftOffHeight = m_liftOffHeightSetting;
            UpdateApplyStatus();
        }

        /// <summary>
        /// Requests a zeroed buffer of the device's full feature report length with byte 0 set to
        /// 251; a nonzero GetFeature result changes nothing. A level outside 0 to 4 checks no radio
        /// button but is still stored as both the setting and the saved value.
        /// </summary>
        private void UpdatePageWithDeviceSettings()
        {
            if (m_device != null)
            {
                byte[] buffer = new byte[m_device.Capabilities.FeatureReportByteLength];
                Array.Clear(buffer, 0, buffer.Length);
                buffer[0] = FEATURE_ID_LIFT_HEIGHT;
                if (m_device.GetFeature(ref buffer) == 0)
                {
                    m_liftOffHeightSetting = buffer[2];

                    switch (m_liftOffHeightSetting)
                    {
                        case 0: //0.2mm
                            w_liftOffHeight200.IsChecked = true;
                            break;
                        case 1: //0.35mm
                            w_liftOffHeight350.IsChecked = true;
                            break;
                        case 2: //0.5mm
                            w_liftOffHeight500.IsChecked = true;
                            break;
                        case 3: //0.7mm
                            w_liftOffHeight700.IsChecked = true;
                            break;
                        case 4: //1mm
                            w_liftOffHeight1000.IsChecked = true;
                            break;
                    }
                    m_savedLiftOffHeight = m_liftOffHeightSetting;

                    UpdateApplyStatus();
                }
            }
        }

        private void UpdateApplyStatus()
        {
            if (w_apply == null)
                return;

            if (m_savedLiftOffHeight == m_liftOffHeightSetting)
                w_apply.IsEnabled = false;
            else
                w_apply.IsEnabled = true;
        }

        /// <summary>
        /// Handles Click, which fires only on user input, and ignores an unchecked sender. Each
        /// button's Tag must be a string holding an integer, or int.Parse throws.
        /// </summary>
        private void Event_LiffOffHeight_Clicked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb == null)
                return;
            if (rb.IsChecked == false)
                return;

            m_liftOffHeightSetting = (byte)int.Parse((string)rb.Tag);
            UpdateApplyStatus();
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Apply sends the level before SendSaveToDevice is called with the same device.
        /// </summary>
        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();

            Pages.Settings.SendSaveToDevice(m_device);
        }

        /// <summary>
        /// Raises the mouse picture by a bottom margin of twice the listed value, which is 20 units
        /// per millimetre of the commented heights. Example: Tag 1 (0.35 mm) gives 3.5, doubled to
        /// a margin of 7, and Tag 4 gives 20. An unknown Tag leaves the margin at 0.
        /// </summary>
        private void Event_LiftOffHeight_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb == null)
                return;

            double value = 0;
            switch ((byte)int.Parse((string)rb.Tag))
            {
                case 0: //0.2mm
                    value = 2;
                    break;
                case 1: //0.35mm
                    value = 3.5;
                    break;
                case 2: //0.5mm
                    value = 5;
                    break;
                case 3: //0.7mm
                    value = 7;
                    break;
                case 4: //1mm
                    value = 10;
                    break;
            }
            value *= 2;
            w_mouseImage.Margin = new Thickness(0, 0, 0, value);
        }
    }
}
