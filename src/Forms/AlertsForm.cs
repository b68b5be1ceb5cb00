/*
 * Shows the current practitioner's prescription alerts in two tabs: a history list built from the
 * shared Program.AlertsHistory collection, and a settings list of alert opt-outs fetched on a
 * BackgroundWorker and toggled by double-click. Load runs Startup, which places the window and
 * subscribes to history changes; Shown then runs RefreshAlerts for the first fill. Added history
 * entries are appended through the collection handler, and each alert's ActionChanged redraws its
 * own row by LogId. Closing runs Shutdown to drop those subscriptions. Every event handler routes
 * its work through FormUtilities.Execute with Program.Services.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MetroFramework;
using LanraTec.Models.Alerts;
using LanraTec.Models.Practice;
using LanraTec.Forms;

namespace LanraTec.Desktop.Forms
{
    public partial class AlertsForm : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Working area of the screen holding the form, captured in Startup; SetLocation reads it,
        /// so it must be set first.
        /// </summary>
        private Rectangle _screen;

        public AlertsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sender is the alert model whose action changed; its row is found and redrawn by
        /// UpdateAlert.
        /// </summary>
        private void ActionChanged(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () =>
            {
                UpdateAlert(sender as PrescriptionAlertModel);
            }, true, Program.Services);
        }

        private void CloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only e.NewItems is passed, so added alerts are inserted without clearing the list; for
        /// changes with no new items, such as a reset, NewItems is null and the whole history is
        /// reloaded.
        /// </summary>
        private void AlertsHistoryCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            FormUtilities.Execute(this, () =>
            {
                DisplayAlertsHistory(e.NewItems);
            }, true, Program.Services);
        }

        /// <summary>
        /// Unlike the other handlers, Shutdown is passed false as the third argument.
        /// </summary>
        private void AlertsFormClosing(object sender, FormClosingEventArgs e)
        {
            FormUtilities.Execute(this, Shutdown, false, Program.Services);
        }

        private void AlertsFormLoad(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, Startup, true, Program.Services);
        }

        private void AlertsFormShown(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () =>
            {
                RefreshAlerts();
            }, true, Program.Services);
        }

        private void AlertsHistoryListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            FormUtilities.Execute(this, () =>
            {
                ViewAlert(e.Location);
            }, true, Program.Services);
        }

        private void RefreshToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () =>
            {
                RefreshAlerts();
            }, true, Program.Services);
        }

        /// <summary>
        /// Runs on the worker thread, so it touches no controls; an exception here reaches the
        /// completed handler as e.Error.
        /// </summary>
        private void UserAlertsBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = Program.Services.Desktop.Value.GetUserAlertOptOuts(Program.Services.PractitionerSettings.PractitionerId);
        }

        private void UserAlertsBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FormUtilities.Execute(this, () =>
            {
                DisplayUserAlerts(e);
            }, true, Program.Services);
        }

        private void UserAlertsListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            FormUtilities.Execute(this, () =>
            {
                UserAlertOptInOut(e.Location);
            }, true, Program.Services);
        }

        /// <summary>
        /// With items, only those alerts are added above existing rows; with null, the list is
        /// cleared and rebuilt from the whole history. Alerts whose Alert.Ok is set are never
        /// listed.
        /// </summary>
        private void DisplayAlertsHistory(IList items = null)
        {
            AlertsHistoryListView.BeginUpdate();

            var alerts = new List<PrescriptionAlertModel>();
            if (items != null)
            {
                foreach (var item in items)
                {
                    alerts.Add(item as PrescriptionAlertModel);
                }
            }
            else
            {
                alerts.AddRange(Program.AlertsHistory);
                AlertsHistoryListView.Items.Clear();
            }

            // Sorted oldest first because each row is inserted at index 0: alerts at 9:00 then
            // 9:30 end with 9:30 on top.
            alerts = alerts.OrderBy(item => item.Prescription.Date).ToList();

            foreach (var prescriptionAlert in alerts)
            {
                if (prescriptionAlert.Alert.Ok)
                    continue;

                var item = new ListViewItem();

                // The tag is stripped on the shared model itself, so later reloads find nothing
                // left to strip.
                prescriptionAlert.Alert.Message = prescriptionAlert.Alert.Message.Replace("<p>", "");

                SetupListViewItem(item, prescriptionAlert);

                // Action changes on this alert are routed to UpdateAlert, which redraws its row. The
                // list is rebuilt on every reload, so the handler is removed before it is added, and
                // Shutdown's one removal per alert leaves none behind.
                prescriptionAlert.ActionChanged -= ActionChanged;
                prescriptionAlert.ActionChanged += ActionChanged;

                AlertsHistoryListView.Items.Insert(0, item);

                item.EnsureVisible();
            }

            AlertsHistoryListView.EndUpdate();
        }

        /// <summary>
        /// The list is cleared before the error check, so a failed load leaves it empty and shows
        /// the error in a non-modal ErrorForm.
        /// </summary>
        private void DisplayUserAlerts(RunWorkerCompletedEventArgs e)
        {
            UserAlertsListView.Items.Clear();

            if (e.Error != null)
            {
                var form = new ErrorForm(e.Error, string.Empty, false);
                form.Show(this);
                return;
            }

            // A result that is not a List of AlertOptOutDetailModel leaves the list empty and
            // hidden.
            var optouts = e.Result as List<AlertOptOutDetailModel>;
            if (optouts == null)
                return;

            UserAlertsListView.BeginUpdate();

            foreach (var model in optouts)
            {
                // Each entry is stamped with the current practitioner, so the model later saved by
                // UserAlertOptInOut carries it.
                model.StaffId = Program.Services.PractitionerSettings.PractitionerId;

                var item = new ListViewItem(new[] { model.OptOut ? "Opted Out" : "Opted In", model.Name}, model.OptOut ? "OptedOut" : "OptedIn")
                {
                    Tag = model
                };

                // Opted-out rows are red, except under high contrast where every row uses the
                // window text colour.
                item.ForeColor = model.OptOut ? SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Red : SystemColors.WindowText;

                UserAlertsListView.Items.Add(item);
            }

            UserAlertsListView.EndUpdate();

            // The label and list start hidden in the designer and are shown only once there is at
            // least one entry.
            if (optouts.Any())
            {
                UserAlertsLabel.Visible = true;
                UserAlertsListView.Visible = true;
            }
        }

        /// <summary>
        /// RunWorkerAsync is only called when the worker is idle, since starting a busy
        /// BackgroundWorker throws; the history reload runs at once while opt-outs load in the
        /// background.
        /// </summary>
        private void RefreshAlerts()
        {
            if (!UserAlertsBackgroundWorker.IsBusy)
                UserAlertsBackgroundWorker.RunWorkerAsync();

            DisplayAlertsHistory();
        }

        /// <summary>
        /// Right edge sits 64 pixels in from the working area's right edge, bottom edge flush with
        /// it: a 1920x1040 area and a 1000x464 form give (856, 576).
        /// </summary>
        private void SetLocation()
        {
            Location = new Point(_screen.Right - Width - 64, _screen.Bottom - Height);
        }

        /// <summary>
        /// Rebuilds all columns from the model, so it serves both new rows and redraws; the empty
        /// text is the icon column, followed by time, patient, prescription, message and action,
        /// with "No Action" when Action is null.
        /// </summary>
        private void SetupListViewItem(ListViewItem item, PrescriptionAlertModel prescriptionAlert)
        {
            item.ImageKey = prescriptionAlert.Alert.Ok ? "Ok" : "Warning";
            item.Tag = prescriptionAlert;
            item.Text = string.Empty;
            item.SubItems.Clear();
            item.SubItems.Add(prescriptionAlert.Prescription.Date.ToShortTimeString());
            item.SubItems.Add(prescriptionAlert.Prescription.Patient.PatientName);
            item.SubItems.Add(prescriptionAlert.Prescription.Drug.ToString());
            item.SubItems.Add(prescriptionAlert.Alert.Message);
            item.SubItems.Add(prescriptionAlert.Action != null ? prescriptionAlert.Action.ToString() : "No Action");
            // Rows whose alert is Ok are greyed, except under high contrast.
            if (prescriptionAlert.Alert.Ok)
            {
                item.ForeColor = SystemInformation.HighContrast ? SystemColors.WindowText : SystemColors.GrayText;
                item.UseItemStyleForSubItems = true;
            }
            item.EnsureVisible();

            item.Selected = true;
        }

        /// <summary>
        /// Each handler removal sits in its own try with an empty catch, so one failure does not
        /// stop the rest.
        /// </summary>
        private void Shutdown()
        {
            Program.AlertsHistory.CollectionChanged -= AlertsHistoryCollectionChanged;

            foreach (var prescriptionAlert in Program.AlertsHistory)
            {
                try
                {
                    prescriptionAlert.ActionChanged -= ActionChanged;
                }
                catch { }
            }
        }

        /// <summary>
        /// Subscribing here, on Load, means changes during the first Shown refresh are already
        /// caught.
        /// </summary>
        private void Startup()
        {
            _screen = Screen.FromControl(this).WorkingArea;

            SetLocation();

            Program.AlertsHistory.CollectionChanged += AlertsHistoryCollectionChanged;
        }

        /// <summary>
        /// Linear scan stopping at the first row whose LogId matches; if none matches, nothing
        /// changes.
        /// </summary>
        private void UpdateAlert(PrescriptionAlertModel prescriptionAlert)
        {
            AlertsHistoryListView.BeginUpdate();

            foreach (ListViewItem item in AlertsHistoryListView.Items)
            {
                var alertModel = item.Tag as PrescriptionAlertModel;

                if (alertModel != null && alertModel.Alert.LogId == prescriptionAlert.Alert.LogId)
                {
                    SetupListViewItem(item, prescriptionAlert);
                    break;
                }
            }

            AlertsHistoryListView.EndUpdate();
        }

        /// <summary>
        /// A double-click on empty space hits no item and does nothing.
        /// </summary>
        private void UserAlertOptInOut(Point location)
        {
            var item = UserAlertsListView.HitTest(location).Item;
            if (item == null)
                return;

            var optout = item.Tag as AlertOptOutDetailModel;
            if (optout == null)
                return;

            // The flag is flipped before saving, so the server receives the new state. A failed
            // save flips it back, so the entry keeps the state its row shows.
            optout.OptOut = !optout.OptOut;

            try
            {
                // An exception is rethrown after the rollback, so the row and message below are
                // left unchanged.
                Program.Services.Desktop.Value.SetUserAlertOptOut(optout);
            }
            catch
            {
                optout.OptOut = !optout.OptOut;
                throw;
            }

            item.ForeColor = optout.OptOut ? SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Red : SystemColors.WindowText;
            item.ImageKey = optout.OptOut ? "OptedOut" : "OptedIn";
            item.Tag = optout;
            item.Text = optout.OptOut ? "Opted Out" : "Opted In";

            // The message reuses the new first-column text, as in "has been Opted Out.", with the
            // re-opt-in hint added only when opting out.
            var message = string.Format("\n\"{0}\" has been {1}.", optout.Name, item.Text);

            message += optout.OptOut
                ? "\n\nThe alert can be opted in again at any time by double-clicking the entry in the list."
                : string.Empty;

            MetroMessageBox.Show(this, message, Program.Services.Information.Title, MessageBoxButtons.OK, optout.OptOut ? MessageBoxIcon.Warning : MessageBoxIcon.Question);
        }

        /// <summary>
        /// Keeps one AlertForm per alert, found by name: LogId 42 gives "AlertForm42". An existing
        /// one is restored and raised; a new one is owned by this form's Owner. Ok alerts never
        /// open.
        /// </summary>
        private void ViewAlert(Point location)
        {
            var item = AlertsHistoryListView.HitTest(location).Item;
            if (item == null)
                return;

            var prescriptionAlert = item.Tag as PrescriptionAlertModel;
            if (prescriptionAlert == null || prescriptionAlert.Alert.Ok)
                return;

            var alertForm = Application.OpenForms.OfType<AlertForm>().FirstOrDefault(form => form.Name == String.Format("AlertForm{0}", prescriptionAlert.Alert.LogId));

            if (alertForm == null)
            {
                alertForm = new AlertForm(prescriptionAlert)
                {
                    Name = String.Format("AlertForm{0}", prescriptionAlert.Alert.LogId)
                };

                alertForm.Show(Owner);
            }

            alertForm.WindowState = FormWindowState.Normal;
            alertForm.Activate();
            alertForm.BringToFront();
        }
    }
}
