using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using LanraTec.Common.Status;
using LanraTec.Desktop.Forms;
using LanraTec.Models.Alerts;
using LanraTec.Models.Prompts;
using LanraTec.Services;

namespace LanraTec.Desktop
{
    public static class Program
    {
        static readonly object _logLock = new object();

        public static LanraTecServices Services { get; set; }
        /// <summary>
        /// Every alert of this run, Ok ones too. The Alerts screen follows it as alerts arrive.
        /// </summary>
        public static ObservableCollection<PrescriptionAlertModel> AlertsHistory { get; } = new ObservableCollection<PrescriptionAlertModel>();
        /// <summary>
        /// Every checked consultation of this run, with or without prompts.
        /// </summary>
        public static ObservableCollection<ConsultationPromptsModel> PromptsHistory { get; } = new ObservableCollection<ConsultationPromptsModel>();

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Services = new LanraTecServices(new Files());
            Application.Run(new SidebarForm());
        }

        public static void OnStatusChanged(Exception exception)
        {
            OnStatusChanged(null, new StatusChangedEventArgs(exception));
        }

        /// <summary>
        /// Writes one time-stamped line to the console and the log file. Workers call this from
        /// their own threads, so the file is written under a lock.
        /// </summary>
        public static void OnStatusChanged(object sender, StatusChangedEventArgs e)
        {
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {e.Category,-11} {e.Message}";
            lock (_logLock)
            {
                Console.WriteLine(line);
                if (Services == null)
                    return;
                Services.Files.CreateFolders();
                File.AppendAllText(Services.Files.LogFile, line + Environment.NewLine);
            }
        }
    }
}
