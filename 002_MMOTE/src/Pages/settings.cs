/*
 * Settings page that lets the user adjust a connected mouse and store the changes on the device.
 * Assigning Device searches the HID interfaces for one with the same vendor and product IDs that
 * supports feature reports, and hands it to the tab controls for DPI, DPI buttons, power, lift
 * height and sensor damping. The precision-aim tab gets the DpiDevice itself. Edits stay in the
 * tab controls until Apply or ResetToDefaults writes them through their own Apply methods and then
 * sends the save report to the shared HID interface. When a tab unloads with pending edits, a
 * dialog asks the user, and choosing OK applies them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Saitek.Devices;
using Saitek.Bindings;
using Saitek.Helpers;
using Saitek.Internet;
using System.Diagnostics;
using Saitek.Branding.Mainstream;

namespace MMOTE.Pages {
    public partial class Settings : UserControl {
        /// <summary>
        /// Device most recently assigned through the Device setter; null means no mouse is
        /// selected.
        /// </summary>
        DpiDevice m_dpiDevice = null;
        /// <summary>
        /// HID interface shared by the tab controls and used for the save report; it stays null
        /// when no matching interface with feature reports was found.
        /// </summary>
        HidDevice m_dataDevice = null;

        Threading m_threadHelper = new Threading();

        /// <summary>
        /// Reset stays disabled until a non-null device is assigned.
        /// </summary>
        public Settings() {
            InitializeComponent();

            w_reset.IsEnabled = false;
        }

        public Saitek.Devices.DpiDevice Device {
            // Every tab control is cleared first, so when no suitable interface is found they all
            // stay detached instead of keeping the previous mouse.
            set {
                m_dpiDevice = value;
                m_dataDevice = null;
                w_dpiControl.Device = null;
                w_dpiButtons.Device = null;
                w_powerControl.Device = null;
                w_liftHeight.Device = null;
                w_sensorDamping.Device = null;

                if (m_dpiDevice == null) { w_reset.IsEnabled = false; }
                else { w_reset.IsEnabled = true; }

                w_precisionAim.Device = value;

                // On null the method stops here, so the tab controls and m_dataDevice stay null.
                if (value == null) {
                    return;
                }

                DeviceList list = new DeviceList(HidDevice.InterfaceGuid);
                list.EnumerateExistingDevices();
                // The loop does not stop at the first match: if several interfaces match and have
                // feature reports, the last one becomes the data device.
                foreach (Device device in list.Devices) {
                    if (device.Vid == m_dpiDevice.Vid && device.Pid == m_dpiDevice.Pid) {
                        try {
                            HidDevice newDevice = new HidDevice(device.LinkName);
                            // Interfaces with a feature report length of zero cannot take
                            // SetFeature data, so they are passed over.
                            if (newDevice.Capabilities.FeatureReportByteLength > 0) {
                                m_dataDevice = newDevice;
                                w_dpiControl.Device = newDevice;
                                w_dpiButtons.Device = newDevice;
                                w_powerControl.Device = newDevice;
                                w_liftHeight.Device = newDevice;
                                w_sensorDamping.Device = newDevice;
                            }
                        }
                        catch { }
                    }
                }

                // Forces a full collection after enumeration. HidDevice objects made for
                // interfaces that were not kept are no longer referenced by any field.
                GC.Collect();
            }
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            ApplyLocalizationStrings();
        }

        /// <summary>
        /// Tab headers and buttons show upper-case text, and each child control then updates its
        /// own strings.
        /// </summary>
        public void ApplyLocalizationStrings() {
            w_reset.Content = Pr0fileEditorForms.Localize.ResetToDefaults.ToUpper();
            w_mouseSettings.Content = Pr0fileEditorForms.Localize.WindowsMouseSettings.ToUpper();

            w_dpiControlTab.Header = Pr0fileEditorForms.Localize.MouseResponseDpi.ToUpper();
            w_dpiCycleTab.Header = Pr0fileEditorForms.Localize.DpiSwitch.ToUpper();
            w_precisionAimTab.Header = Pr0fileEditorForms.Localize.PrecisionAim.ToUpper();
            w_powerSavingTab.Header = Pr0fileEditorForms.Localize.PowerConsumption.ToUpper();
            w_liftHeightTab.Header = Pr0fileEditorForms.Localize.LiftOffHeight.ToUpper();
            w_sensorDampingTab.Header = Pr0fileEditorForms.Localize.SensorDamping.ToUpper();
 
            w_dpiControl.ApplyLocalizationStrings();
            w_dpiButtons.ApplyLocalizationStrings();
            w_precisionAim.ApplyLocalizationStrings();
            w_powerControl.ApplyLocalizationStrings();
            w_liftHeight.ApplyLocalizationStrings();
            w_sensorDamping.ApplyLocalizationStrings();
        }

        /// <summary>
        /// Only the DPI control needs setup and teardown, so these two methods forward to it alone.
        /// </summary>
        public void Initialize() {
            w_dpiControl.Initialize();
        }

        public void Uninitialize() {
            w_dpiControl.Uninitialize();
        }

        /// <summary>
        /// Returns -1 when there is no device, and otherwise whatever SetFeature returns.
        /// </summary>
        static internal int SendDataToDevice(HidDevice device, byte[] data) {
            if (device == null) return -1;
            return device.SetFeature(data);
        }

        /// <summary>
        /// Sends the fixed two-byte feature report, and does nothing when device is null.
        /// </summary>
        static internal void SendSaveToDevice(HidDevice device) {
            SendDataToDevice(device, new byte[] { 1, 1 });
        }

        /// <summary>
        /// All six controls are reset before anything is written. After that, the five controls
        /// shown are applied and the save report is sent.
        /// </summary>
        private void ResetToDefaults() {
            w_precisionAim.ResetToDefaults();
            w_dpiButtons.ResetToDefaults();
            w_dpiControl.ResetToDefaults();
            w_liftHeight.ResetToDefaults();
            w_powerControl.ResetToDefaults();
            w_sensorDamping.ResetToDefaults();
            w_dpiButtons.Apply();
            w_liftHeight.Apply();
            w_powerControl.Apply();
            w_sensorDamping.Apply();
            w_dpiControl.Apply();
            SendSaveToDevice(m_dataDevice);
        }

        /// <summary>
        /// Only controls with pending edits are written. The save report is sent every time, even
        /// when nothing was pending.
        /// </summary>
        private void Apply() {
            if (w_dpiButtons.IsApplyNeeded) w_dpiButtons.Apply();
            if (w_dpiControl.IsApplyNeeded) w_dpiControl.Apply();
            if (w_liftHeight.IsApplyNeeded) w_liftHeight.Apply();
            if (w_powerControl.IsApplyNeeded) w_powerControl.Apply();
            if (w_precisionAim.IsApplyNeeded) w_precisionAim.Apply();
            if (w_sensorDamping.IsApplyNeeded) w_sensorDamping.Apply();
            SendSaveToDevice(m_dataDevice);
        }

        #region Events
        private void Event_MouseSettings_Click(object sender, RoutedEventArgs e) {
            // Opens the Windows mouse control panel.
            System.Diagnostics.Process.Start("main.cpl");
        }

        private void Event_Reset_Click(object sender, RoutedEventArgs e) {
            ResetToDefaults();
        }

        private void Event_Tab_Unloaded(object sender, RoutedEventArgs e) {
            if (w_dpiButtons.IsApplyNeeded || w_dpiControl.IsApplyNeeded
                || w_liftHeight.IsApplyNeeded || w_powerControl.IsApplyNeeded
                || w_precisionAim.IsApplyNeeded || w_sensorDamping.IsApplyNeeded) {
                Saitek.Branding.Mainstream.MessageBox messageBox = new Saitek.Branding.Mainstream.MessageBox();
                messageBox.Title = Pr0fileEditorForms.Localize.Apply.ToUpper();
                // The first open application window owns the dialog, so the dialog is centred on
                // it.
                messageBox.Owner = Application.Current.Windows[0];
                messageBox.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                messageBox.Text = Pr0fileEditorForms.Localize.ApplyYourSettings.ToUpper();
                messageBox.OkClick += Event_OK_Click;
                messageBox.ShowDialog();
                // The handler is removed once the modal dialog closes, so later unloads do not add
                // handlers on top of one another.
                messageBox.OkClick -= Event_OK_Click;
            }
        }

        private void Event_OK_Click(object sender, RoutedEventArgs e) {
            Apply();
        }
        #endregion
    }
}
