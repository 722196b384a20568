// Stand-in for the host's localised strings: English only.
namespace Pr0fileEditorForms
{
    public static class Localize
    {
        public static readonly string Apply = "Apply";
        public static readonly string ApplyYourSettings = "Apply your settings?";
        public static readonly string ContactUs = "Contact us";
        public static readonly string DownloadDriversAndSoftware = "Download drivers and software";
        public static readonly string DownloadProfiles = "Download profiles";
        public static readonly string DpiControlDescription = "Set the DPI of each of the four levels.";
        public static readonly string DpiCycleButtonsDescription = "Let the DPI buttons cycle through the levels.";
        public static readonly string DpiSwitch = "DPI switch";
        public static readonly string Full = "Full";
        public static readonly string High = "High";
        public static readonly string Knowledgebase = "Knowledge base";
        public static readonly string LiftOffHeight = "Lift-off height";
        public static readonly string LiftOffHeightDescription = "Choose how high the mouse may be lifted before it stops tracking: {0} mm, {1} mm, {2} mm or more.";
        public static readonly string Low = "Low";
        public static readonly string Medium = "Medium";
        public static readonly string MouseResponseDpi = "Mouse response (DPI)";
        public static readonly string Off = "Off";
        public static readonly string On = "On";
        public static readonly string PowerConsumption = "Power consumption";
        public static readonly string PowerConsumptionDescription = "Choose how much power the mouse uses.";
        public static readonly string PrecisionAim = "Precision aim";
        public static readonly string PrecisionAimDescription = "Set the speed of the pointer while precision aim is held.";
        public static readonly string Programming = "Programming";
        public static readonly string QuickStartGuide = "Quick start guide";
        public static readonly string ReadProgrammingManual = "Read the programming manual";
        public static readonly string Reset = "Reset";
        public static readonly string ResetToDefaults = "Reset to defaults";
        public static readonly string SensorDamping = "Sensor damping";
        public static readonly string SensorDampingDescription = "Smooth the sensor's small movements.";
        public static readonly string Settings = "Settings";
        public static readonly string SubmitATicket = "Submit a ticket";
        public static readonly string Support = "Support";
        public static readonly string TutorialVideo = "Tutorial video";
        public static readonly string Update = "Update";
        public static readonly string WindowsMouseSettings = "Windows mouse settings";
    }
}
