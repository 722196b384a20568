/*
 * Edits one precision value that is written to both the X and Y precision of a DpiDevice. The
 * slider value is compared with m_savedValue, the value last read back from PrecisionX, to decide
 * whether Apply is enabled. Unlike the other pages, Apply here is not followed by a save call, and
 * ResetToDefaults writes to the device at once.
 */
using System.Windows;
using System.Windows.Controls;
using Saitek.Devices;
using Pr0fileEditorForms;

namespace MMOTE
{
    public partial class PrecisionAim : UserControl
    {
        private DpiDevice m_device;
        /// <summary>
        /// Starts at -1, so a non-negative slider value never matches it until a device is read or
        /// Apply runs, and Apply stays enabled.
        /// </summary>
        private int       m_savedValue = -1;

        public PrecisionAim()
        {
            InitializeComponent();
            w_apply.IsEnabled = false;
            // Subscribed in code, so every slider change refreshes the Apply state.
            w_precisionAim.ValueChanged += Event_PrecisionAim_ValueChanged;
        }

        public bool IsApplyNeeded
        {
            get { return w_apply.IsEnabled; }
        }

        public DpiDevice Device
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
            w_description.Text = Localize.PrecisionAimDescription;
            w_reset.Content    = Localize.Reset.ToUpper();
            w_apply.Content    = Localize.Apply.ToUpper();
        }

        /// <summary>
        /// Sets the slider to 100 and writes it straight away through Apply, so no Apply click is
        /// needed.
        /// </summary>
        public void ResetToDefaults()
        {
            w_precisionAim.Value = 100;
            Apply();
        }

        public void Reset()
        {
            w_precisionAim.Value = (uint)m_savedValue;
        }

        /// <summary>
        /// After both axes are written, the saved value is read back from PrecisionX, so it holds
        /// whatever that property returns. With no device, only the Apply state is refreshed.
        /// </summary>
        public void Apply()
        {
            if (null != m_device)
            {
                m_device.PrecisionX = (int)w_precisionAim.Value;
                m_device.PrecisionY = (int)w_precisionAim.Value;
                m_savedValue = m_device.PrecisionX;
            }

            UpdateApplyStatus();
        }

        /// <summary>
        /// Only PrecisionX is read; the slider shows it and it becomes the saved value.
        /// </summary>
        private void UpdatePageWithDeviceSettings()
        {
            if (null != m_device)
            {
                w_precisionAim.Value = (uint)m_device.PrecisionX;
                m_savedValue = m_device.PrecisionX;
            }

            UpdateApplyStatus();
        }

        private void UpdateApplyStatus()
        {
            if (w_precisionAim == null)
                return;

            if ((int)w_precisionAim.Value == m_savedValue)
            {
                w_apply.IsEnabled = false;
            }
            else
            {
                w_apply.IsEnabled = true;
            }
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        private void Event_Apply_Click(object sender, RoutedEventArgs e)
        {
            Apply();
        }

        private void Event_PrecisionAim_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateApplyStatus();
        }
    }
}
