// Stand-in for the host's localised strings, in English and German. Each string answers in the
// current language, English at start; the host's language picker changes it.
namespace Pr0fileEditorForms
{
    public static class Localize
    {
        public static readonly string[] Languages = { "English", "Deutsch" };

        /// <summary>
        /// The index in Languages of the current language.
        /// </summary>
        public static int Language { get; set; }

        private static string Text(string english, string german)
        {
            return Language == 1 ? german : english;
        }

        public static string Apply { get { return Text("Apply", "Übernehmen"); } }
        public static string ApplyYourSettings { get { return Text("Apply your settings?", "Einstellungen übernehmen?"); } }
        public static string ContactUs { get { return Text("Contact us", "Kontakt"); } }
        public static string DownloadDriversAndSoftware { get { return Text("Download drivers and software", "Treiber und Software herunterladen"); } }
        public static string DownloadProfiles { get { return Text("Download profiles", "Profile herunterladen"); } }
        public static string DpiControlDescription { get { return Text("Set the DPI of each of the four levels.", "Stellen Sie die DPI jeder der vier Stufen ein."); } }
        public static string DpiCycleButtonsDescription { get { return Text("Let the DPI buttons cycle through the levels.", "Die DPI-Tasten reihum durch die Stufen schalten lassen."); } }
        public static string DpiSwitch { get { return Text("DPI switch", "DPI-Schalter"); } }
        public static string Full { get { return Text("Full", "Voll"); } }
        public static string High { get { return Text("High", "Hoch"); } }
        public static string Knowledgebase { get { return Text("Knowledge base", "Wissensdatenbank"); } }
        public static string LiftOffHeight { get { return Text("Lift-off height", "Abhebehöhe"); } }
        public static string LiftOffHeightDescription { get { return Text("Choose how high the mouse may be lifted before it stops tracking: {0} mm, {1} mm, {2} mm or more.", "Wählen Sie, wie hoch die Maus angehoben werden darf, bevor sie nicht mehr abtastet: {0} mm, {1} mm, {2} mm oder mehr."); } }
        public static string Low { get { return Text("Low", "Niedrig"); } }
        public static string Medium { get { return Text("Medium", "Mittel"); } }
        public static string MouseResponseDpi { get { return Text("Mouse response (DPI)", "Mausreaktion (DPI)"); } }
        public static string Off { get { return Text("Off", "Aus"); } }
        public static string On { get { return Text("On", "Ein"); } }
        public static string PowerConsumption { get { return Text("Power consumption", "Stromverbrauch"); } }
        public static string PowerConsumptionDescription { get { return Text("Choose how much power the mouse uses.", "Wählen Sie, wie viel Strom die Maus verbraucht."); } }
        public static string PrecisionAim { get { return Text("Precision aim", "Präzisionszielen"); } }
        public static string PrecisionAimDescription { get { return Text("Set the speed of the pointer while precision aim is held.", "Stellen Sie die Zeigergeschwindigkeit ein, solange Präzisionszielen gehalten wird."); } }
        public static string Programming { get { return Text("Programming", "Programmierung"); } }
        public static string QuickStartGuide { get { return Text("Quick start guide", "Schnellstartanleitung"); } }
        public static string ReadProgrammingManual { get { return Text("Read the programming manual", "Programmierhandbuch lesen"); } }
        public static string Reset { get { return Text("Reset", "Zurücksetzen"); } }
        public static string ResetToDefaults { get { return Text("Reset to defaults", "Standardwerte wiederherstellen"); } }
        public static string SensorDamping { get { return Text("Sensor damping", "Sensordämpfung"); } }
        public static string SensorDampingDescription { get { return Text("Smooth the sensor's small movements.", "Die kleinen Bewegungen des Sensors glätten."); } }
        public static string Settings { get { return Text("Settings", "Einstellungen"); } }
        public static string SubmitATicket { get { return Text("Submit a ticket", "Ticket einreichen"); } }
        public static string Support { get { return Text("Support", "Hilfe"); } }
        public static string TutorialVideo { get { return Text("Tutorial video", "Video-Anleitung"); } }
        public static string Update { get { return Text("Update", "Aktualisierung"); } }
        public static string WindowsMouseSettings { get { return Text("Windows mouse settings", "Windows-Mauseinstellungen"); } }
    }
}
