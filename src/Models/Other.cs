using System;
using System.Collections.Generic;

namespace LanraTec.Models
{
    /// <summary>
    /// A clinical template the Templates screen lists and opens by its address.
    /// </summary>
    public class TemplateModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
    }
}

namespace LanraTec.Models.Extraction
{
    /// <summary>
    /// The state of the practice's data extraction and its feature flags.
    /// </summary>
    public class ExtractPracticeStatusModel
    {
        public bool Stopped { get; set; }
        public bool Test { get; set; }
        public DateTimeOffset LastRun { get; set; }
        public List<PracticeFlagModel> Flags { get; set; }
    }

    public class PracticeFlagModel
    {
        public string Flag { get; set; }
        public string Value { get; set; }
    }
}

namespace LanraTec.Models.Audit
{
    /// <summary>
    /// The details of this desktop install that are sent at start.
    /// </summary>
    public class AuditDesktopModel
    {
        public string DotNetCoreVersion { get; set; }
        public string DotNetFrameworkVersion { get; set; }
        public int StaffId { get; set; }
        public string MachineName { get; set; }
        public string PracticeSoftwareVersion { get; set; }
        public string Session { get; set; }
        public string SqlDatabase { get; set; }
        public string SqlServer { get; set; }
        public string SqlUser { get; set; }
        public bool TerminalServer { get; set; }
        public string Version { get; set; }
        public string WindowsUser { get; set; }
        public string WindowsVersion { get; set; }
    }
}

namespace LanraTec.Models.Enumerations
{
    /// <summary>
    /// Where the program runs. Production takes updates from the production feed.
    /// </summary>
    public enum CodeEnvironment
    {
        Production,
        Test,
        Development,
        VersionControl,
        Load
    }
}
