using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LanraTec.Common.Status;
using LanraTec.Desktop;
using LanraTec.Models.Reports;
using LanraTec.Services;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace LanraTec.Forms
{
    /// <summary>
    /// Fetches a report's HTML in the background, saves it to a file and opens that file.
    /// </summary>
    public class ProgressDialog : MetroForm
    {
        readonly LanraTecServices _services;
        readonly ReportModel _report;
        readonly string _fileName;
        readonly BackgroundWorker _worker = new BackgroundWorker();

        /// <param name="fileName">The full path of the .html file to write.</param>
        public ProgressDialog(LanraTecServices services, ReportModel report, string fileName)
        {
            _services = services;
            _report = report;
            _fileName = fileName;

            FormUtilities.Setup(this, "Report", 420, 140);
            // Added first, so the label docks before it.
            Controls.Add(new MetroProgressBar { Dock = DockStyle.Top, Height = 20, ProgressBarStyle = ProgressBarStyle.Marquee });
            Controls.Add(new MetroLabel { Dock = DockStyle.Top, Height = 40, WrapToLine = true, Text = $"Opening {report.Title}..." });
            _worker.DoWork += WorkerDoWork;
            _worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
            Load += ProgressDialogLoad;
            Disposed += (sender, e) => _worker.Dispose();
        }

        private void ProgressDialogLoad(object sender, EventArgs e)
        {
            this.Execute(Startup, true, _services);
        }

        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and touches no control; a failure reaches
            // RunWorkerCompleted as e.Error.
            var content = _services.Reports.Value.GetReportContent(_report.Id);
            Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
            // UTF-8 with its byte order mark, so the browser does not guess another encoding.
            File.WriteAllText(_fileName, content ?? string.Empty, Encoding.UTF8);
        }

        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Execute(() => Completed(e.Error), true, _services);
        }

        private void Startup()
        {
            _worker.RunWorkerAsync();
        }

        private void Completed(Exception error)
        {
            // A dialog the user closed while it worked opens nothing, but a failure is still logged.
            if (error == null && !IsDisposed)
            {
                try
                {
                    // The shell opens the file with the user's browser.
                    Process.Start(_fileName)?.Dispose();
                }
                catch (Exception exception)
                {
                    // With no program for .html files the report is still saved; say where.
                    error = new ApplicationException($"The report was saved to {_fileName} but could not be opened: {exception.Message}", exception);
                }
            }
            if (error != null)
            {
                Program.OnStatusChanged(this, new StatusChangedEventArgs(error));
            }
            if (IsDisposed)
            {
                return;
            }
            if (error != null)
            {
                // Owned by the sidebar rather than by this dialog, which closes now.
                new ErrorForm(error, string.Empty, false).Show(Owner);
            }
            Close();
        }
    }
}
