using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanraTec.Common.Status;
using LanraTec.Desktop;
using LanraTec.Services;
using MetroFramework;
using MetroFramework.Forms;

namespace LanraTec.Forms
{
    /// <summary>
    /// Runs a piece of work in the background and lists the status lines it raises as they arrive.
    /// </summary>
    public class StatusListForm : MetroForm
    {
        readonly LanraTecServices _services;
        readonly SettingsVerifier _instance;
        readonly Action _work;
        readonly BackgroundWorker _worker = new BackgroundWorker();
        readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        /// <param name="instance">The source of the status lines that work raises.</param>
        /// <param name="work">Run on a worker thread when the window is shown.</param>
        public StatusListForm(LanraTecServices services, SettingsVerifier instance, Action work, string title)
        {
            _services = services;
            _instance = instance;
            _work = work;

            FormUtilities.Setup(this, title, 640, 360);
            _list.Columns.Add("Category", 100);
            _list.Columns.Add("Message", 500);
            var close = FormUtilities.CreateButton("&Close", (sender, e) => Close());
            Controls.Add(_list);
            Controls.Add(FormUtilities.ButtonRow(close));
            AcceptButton = close;
            CancelButton = close;

            _instance.StatusChanged += InstanceStatusChanged;
            _worker.DoWork += WorkerDoWork;
            _worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
            Shown += StatusListFormShown;
            // The instance outlives this window, so it must not keep calling into it.
            FormClosed += (sender, e) => _instance.StatusChanged -= InstanceStatusChanged;
            Disposed += (sender, e) => _worker.Dispose();
        }

        private void StatusListFormShown(object sender, EventArgs e)
        {
            this.Execute(_worker.RunWorkerAsync, true, _services);
        }

        private void InstanceStatusChanged(object sender, StatusChangedEventArgs e)
        {
            // Raised on the worker thread, so the line is added on the UI thread. A window closing
            // at that moment has no list to add to.
            this.Execute(() =>
            {
                if (!IsDisposed && IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(() => AddLine(e.Category, e.Message)));
                }
            }, true, _services);
        }

        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // A failure the work does not catch itself reaches RunWorkerCompleted as e.Error.
            _work();
        }

        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Execute(() =>
            {
                if (e.Error != null)
                {
                    Program.OnStatusChanged(this, new StatusChangedEventArgs(e.Error));
                    AddLine(StatusCategory.Error, e.Error.Message);
                }
                AddLine(StatusCategory.Information, "Done.");
            }, true, _services);
        }

        private void AddLine(StatusCategory category, string message)
        {
            if (IsDisposed)
            {
                return;
            }
            var item = new ListViewItem(new[] { category.ToString(), message });
            if (category == StatusCategory.Error)
            {
                item.ForeColor = MetroColors.Red;
            }
            else if (category == StatusCategory.Warning)
            {
                item.ForeColor = MetroColors.Orange;
            }
            _list.Items.Add(item);
            item.EnsureVisible();
        }
    }
}
