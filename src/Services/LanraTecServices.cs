using System;
using System.Diagnostics;
using System.IO;
using LanraTec.Models.Core;
using Newtonsoft.Json;

namespace LanraTec.Services
{
    /// <summary>
    /// Everything the forms reach through Program.Services: the settings, the service clients,
    /// the program's information and its files. The clients are created on first use, so a first
    /// run can fill in Settings before anything is called.
    /// </summary>
    public class LanraTecServices
    {
        public LanraTecServices(Files files)
        {
            Files = files;
            DesktopSettings = files.LoadSettings<DesktopSettings>(Files.DesktopSettingsFile);
            PractitionerSettings = files.LoadSettings<PractitionerSettings>(Files.PractitionerSettingsFile);
            Desktop = new Lazy<IDesktopService>(() => new DesktopService(DesktopSettings));
            Reports = new Lazy<IReportsService>(() => new ReportsService(DesktopSettings));
        }

        public Lazy<IDesktopService> Desktop { get; }
        public Lazy<IReportsService> Reports { get; }
        public DesktopSettings DesktopSettings { get; }
        /// <summary>
        /// The same object as DesktopSettings, seen under the name the shared code uses.
        /// </summary>
        public ApplicationSettings ApplicationSettings => DesktopSettings;
        public PractitionerSettings PractitionerSettings { get; }
        public Information Information { get; } = new Information();
        public Files Files { get; }

        public void SaveSettings(DesktopSettings settings)
        {
            Files.SaveSettings(Files.DesktopSettingsFile, settings);
        }

        /// <summary>
        /// New prescriptions and consultations are only looked for while the practice software
        /// runs on this machine.
        /// </summary>
        public bool CheckForRunningPracticeSoftware()
        {
            var processes = Process.GetProcessesByName(DesktopSettings.PracticeSoftwareProcess);
            foreach (var process in processes)
            {
                process.Dispose();
            }
            return processes.Length > 0;
        }
    }

    /// <summary>
    /// The program's folder under the user's local application data: the two settings files and
    /// the log.
    /// </summary>
    public class Files
    {
        public const string DesktopSettingsFile = "desktop.json";
        public const string PractitionerSettingsFile = "practitioner.json";

        public Files()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LanraTec", "Desktop"))
        {
        }

        public Files(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; }
        public string LogFile => Path.Combine(Folder, "LanraTec.Desktop.log");

        public void CreateFolders()
        {
            Directory.CreateDirectory(Folder);
        }

        public void SaveSettings(PractitionerSettings settings)
        {
            SaveSettings(PractitionerSettingsFile, settings);
        }

        internal void SaveSettings(string fileName, object settings)
        {
            CreateFolders();
            File.WriteAllText(Path.Combine(Folder, fileName), JsonConvert.SerializeObject(settings, Formatting.Indented));
        }

        /// <summary>
        /// A missing file gives the defaults, which is what a first run sees.
        /// </summary>
        internal T LoadSettings<T>(string fileName) where T : new()
        {
            var path = Path.Combine(Folder, fileName);
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : new T();
        }
    }
}
