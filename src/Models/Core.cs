using LanraTec.Models.Enumerations;

namespace LanraTec.Models.Core
{
    /// <summary>
    /// The machine settings that every part of the program reads.
    /// </summary>
    public class ApplicationSettings
    {
        public string PracticeToken { get; set; } = string.Empty;
        public string Connection { get; set; } = string.Empty;
        public CodeEnvironment Environment { get; set; }
    }

    /// <summary>
    /// The machine settings of the desktop. One instance serves as both DesktopSettings and
    /// ApplicationSettings, so a change is seen under either name.
    /// </summary>
    public class DesktopSettings : ApplicationSettings
    {
        public int PracticeID { get; set; }
        public string PracticeName { get; set; } = string.Empty;
        public string PracticePackage { get; set; } = "Best Practice";
        public string ApiUrl { get; set; } = "http://127.0.0.1:5080";
        public bool UseApiService { get; set; }
        /// <summary>
        /// The process name of the practice software. Polling only runs while it is running.
        /// </summary>
        public string PracticeSoftwareProcess { get; set; } = "BestPractice";
        /// <summary>
        /// When set, the update check reads this feed (a folder or an address) in place of the
        /// one the environment picks.
        /// </summary>
        public string UpdateUrl { get; set; } = string.Empty;
    }

    /// <summary>
    /// The settings of the practitioner using this machine, kept per Windows user.
    /// </summary>
    public class PractitionerSettings
    {
        public int PractitionerId { get; set; }
        public string PractitionerName { get; set; } = string.Empty;
        public int LastConsultationId { get; set; }
        public int LastPrescriptionId { get; set; }
        public int PromptPollingPeriod { get; set; } = 10000;
        public int AlertPollingPeriod { get; set; } = 10000;
        public int AlertPollingCount { get; set; } = 10;
        public bool AlertPopToFront { get; set; } = true;
    }
}
