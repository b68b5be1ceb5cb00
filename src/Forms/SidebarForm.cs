using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using LanraTec.Common;
using LanraTec.Common.Status;
using Squirrel;
using LanraTec.Forms;
using LanraTec.Models;
using LanraTec.Models.Alerts;
using LanraTec.Models.Audit;
using LanraTec.Models.Core;
using LanraTec.Models.Data;
using LanraTec.Models.Enumerations;
using LanraTec.Models.Extraction;
using LanraTec.Models.Practice;
using LanraTec.Models.Prompts;
using FormUtilities = LanraTec.Forms.FormUtilities;

namespace LanraTec.Desktop.Forms
{
    public partial class SidebarForm : Form
    {
        /// <summary>
        /// Encrypts patient Ids with EncryptInteger before they are sent to the service or stored
        /// as a patient's EID; the one instance is used from both worker threads.
        /// </summary>
        private readonly Common.Encryption.EncryptHelper _encryptHelper = new Common.Encryption.EncryptHelper();
        /// <summary>
        /// True when the practice is unconfigured or reported stopped; while set,
        /// RefreshConsultations and RefreshPrescriptions start no fetch and the gated Reports,
        /// Alerts and Prompts clicks show _stoppedMessage instead of opening a form.
        /// </summary>
        private bool _practiceStopped;
        /// <summary>
        /// Texts that CheckPracticeStatus copies into _stoppedMessage: the setup and stopped texts
        /// also set _practiceStopped and so block features, while the out-of-date text only adds a
        /// warning to tooltips.
        /// </summary>
        const string _practiceSetupMessage = "Your practice or database has not been configured.\n\nPlease use Settings to configure.\n\nPlease contact your practice manager or IT Provider.";
        const string _practiceStoppedMessage = "Your practice has been stopped.\n\nReports and alerts are not available.\n\nPlease contact your practice manager or IT Provider.";
        const string _extractorOutOfDateMessage = "Extractor has not run for 24 hours.\n\nReports and alerts may be out of date.\n\nPlease contact your practice manager or IT Provider.";
        /// <summary>
        /// Collapsed height that Slide shrinks toward; expanding grows back to MaxHeight.
        /// </summary>
        const int _minHeight = 48;
        /// <summary>
        /// In milliseconds, 15 * 1000 * 60 = 900,000 while status is OK and 2 * 1000 * 60 = 120,000
        /// after any problem, the latter matching the designer's initial interval.
        /// </summary>
        const int _practiceStatusNormalPollingPeriod = 15 * 1000 * 60; // 15 minutes
        const int _practiceStatusIssuePollingPeriod = 2 * 1000 * 60;   // 2 minutes
        /// <summary>
        /// GetCheckForUpdateRandomTimeInterval builds its target time from this hour plus a random
        /// minute.
        /// </summary>
        const int _checkForUpdateHour = 23; // Run daily check for update around 11pm

        /// <summary>
        /// Extra text appended to the logo, Reports and Alerts tooltips; empty when status is OK or
        /// could not be fetched.
        /// </summary>
        string _stoppedMessage = string.Empty;
        /// <summary>
        /// Mirrors the practice's PROMPTS flag from CheckPracticeStatus; it decides whether the
        /// Prompts tile and menu item show, whether ConsultationsTimer runs, whether fetched
        /// prompts are displayed, and the value of MaxHeight.
        /// </summary>
        bool _flagPrompts;
        /// <summary>
        /// Primary screen working area captured once in Startup; SetLocation anchors the form to
        /// its right and bottom edges from it.
        /// </summary>
        Rectangle _screen;
        /// <summary>
        /// True while the sidebar is meant to be expanded; ShowHide flips it and Slide moves the
        /// height toward the matching end.
        /// </summary>
        bool _show;
        /// <summary>
        /// Expanded height: the 64-pixel logo tile plus one 80-pixel tile per visible feature tile.
        /// With prompts on, six tiles give 64 + 480 = 544, the designer's MaximumSize; without,
        /// five tiles give 464.
        /// </summary>
        int MaxHeight => _flagPrompts ? 64 + 80 * 6 : 64 + 80 * 5;

        public SidebarForm()
        {
            this.InitializeComponent();
        }

        private void AboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Like almost every handler here, the work goes through FormUtilities.Execute with
            // this form and Program.Services; only SidebarFormClosing passes false as the third
            // argument.
            FormUtilities.Execute(this, ShowAbout, true, Program.Services);
        }

        private void AlertsTileClick(object sender, EventArgs e)
        {
            // Reports, Alerts and Prompts pass through this gate on both tiles and menu items;
            // while _practiceStopped is set, the message box shows and no form opens.
            if (ShowPracticeStoppedMessage())
            {
                return;
            }
            FormUtilities.Execute(this, this.ShowForm<AlertsForm>, true, Program.Services);
        }

        /// <summary>
        /// Collapses the sidebar, unless the user already has. After the first firing, which uses
        /// the designer's 5 s, later auto-hides wait 15 s.
        /// </summary>
        private void AutoHideTimerTick(object sender, EventArgs e)
        {
            if (_show)
            {
                ShowHide();
            }
            // Disabling here makes each auto-hide one-shot; ShowHide re-enables the timer on every
            // expansion, so the countdown restarts from each expansion.
            AutoHideTimer.Enabled = false;
            AutoHideTimer.Interval = 15000;
        }

        private void CheckForUpdateTimerTick(object sender, EventArgs e)
        {
            // Each firing schedules the next for tomorrow at 23:mm with a fresh random minute. For
            // example, firing at 23:12 and drawing minute 40 gives 24 h 28 min, or 88,080,000 ms.
            CheckForUpdateTimer.Interval = GetCheckForUpdateRandomTimeInterval(1);
            OnStatusChanged($"Check For Update Interval: {CheckForUpdateTimer.Interval} milliseconds", StatusCategory.Information);

            // Fire-and-forget on a pool thread with silent left at true, so no message boxes
            // appear; any failure is only logged inside UpdateAppAsync.
            Task.Run(() => UpdateAppAsync());
        }

        private void CheckForUpdateToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Manual check: silent false asks before applying an update and reports "up to date"
            // or the debugger skip in a message box, while Task.Run keeps the network work off the
            // UI thread.
            Task.Run(() => UpdateAppAsync(false));
        }

        private void CheckPracticeStatusTimerTick(object sender, EventArgs e)
        {
            // Runs on the UI thread each tick; CheckPracticeStatus itself resets this timer's
            // Interval to 2 or 15 minutes depending on the outcome.
            CheckPracticeStatus();
        }

        private void ConsultationsBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread; the collection reaches
            // ConsultationsBackgroundWorkerRunWorkerCompleted through e.Result.
            FormUtilities.Execute(this, () =>
            {
                e.Result = GetConsultations();
            }, true, Program.Services);
        }

        private void ConsultationsBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Consultations are fetched whenever the worker runs, but prompts are displayed only
            // while the PROMPTS flag is on; the ShowConsultationPrompts overload taking the event
            // args is the one called.
            if (_flagPrompts)
            {
                FormUtilities.Execute(this, () => 
                {
                    ShowConsultationPrompts(e);
                }, true, Program.Services);
            }

            // Restarting the timers only after completion means the next interval counts from the
            // end of this fetch. StartTimers also restarts PrescriptionsTimer, whose tick
            // RefreshPrescriptions ignores while that worker is still busy.
            StartTimers();
        }

        private void ConsultationsTimerTick(object sender, EventArgs e)
        {
            // RefreshConsultations decides whether a fetch starts; once it does, the timer stays
            // stopped until the completion handler restarts it.
            FormUtilities.Execute(this, RefreshConsultations, true, Program.Services);
        }

        private void PerformanceToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, this.ShowForm<PerformanceForm>, true, Program.Services);
        }

        private void DashboardStatisticsTileClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, this.ShowForm<PerformanceForm>, true, Program.Services);
        }

        private void EndUserLicenseAgreementToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Opens the address held in Constants.Web.EulaUrl with the shell's default handler.
            FormUtilities.Execute(this, () => { Process.Start(Constants.Web.EulaUrl); }, true, Program.Services);
        }

        private void ExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Close raises FormClosing, whose handler runs Shutdown to stop polling and remove the
            // tray icon.
            Close();
        }

        private void QualeVoWebsiteToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => { Process.Start("https://health-network.example/"); }, true, Program.Services);
        }

        private void TemplatesTileClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, this.ShowForm<TemplatesForm>, true, Program.Services);
        }

        private void HelpToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => { Process.Start(Constants.Web.HelpUrl); }, true, Program.Services);
        }

        private void AlertsToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (ShowPracticeStoppedMessage())
            {
                return;
            }
            FormUtilities.Execute(this, this.ShowForm<AlertsForm>, true, Program.Services);
        }

        private void NotifyIconContextMenuStripOpening(object sender, CancelEventArgs e)
        {
        }

        private void PatientOptOutTileClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, this.ShowForm<PatientOptOutForm>, true, Program.Services);
        }

        private void PatientOptOutToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, this.ShowForm<PatientOptOutForm>, true, Program.Services);
        }

        private void PrescriptionsBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            FormUtilities.Execute(this, () => 
            {
                e.Result = GetPrescriptions();
            }, true, Program.Services);
        }

        private void PrescriptionsBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FormUtilities.Execute(this, () => 
            {
                // Alerts are always shown, unlike prompts, which depend on the PROMPTS flag.
                ShowPrescriptionAlerts(e);
            }, true, Program.Services);

            // Restarts both polling timers; with prompts off, StartTimers keeps ConsultationsTimer
            // stopped.
            StartTimers();
        }

        private void PrescriptionsTimerTick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, RefreshPrescriptions, true, Program.Services);
        }

        private void LanraTecTileClick(object sender, EventArgs e)
        {
            // A left click on the logo tile toggles between expanded and collapsed.
            FormUtilities.Execute(this, ShowHide, true, Program.Services);
        }

        private void LanraTecTileMouseUp(object sender, MouseEventArgs e)
        {
            // Ends a drag started in LanraTecTileMouseDown.
            _mouseDown = false;
        }

        /// <summary>
        /// True between a non-right press and its release on the logo tile; while set, mouse moves
        /// drag the whole form.
        /// </summary>
        private bool _mouseDown;
        /// <summary>
        /// Press point in tile coordinates; it stays fixed for the whole drag because the tile
        /// moves with the form.
        /// </summary>
        private Point _lastLocation;
        private void LanraTecTileMouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown)
            {
                // New location = old location + (current point − press point). For example, a
                // press at (20, 30) and a move to (25, 28) shift the form by (+5, −2), which puts
                // the pointer back on the same tile spot, so the next move is measured from there
                // again.
                Location = new Point((Location.X - _lastLocation.X) + e.X, (Location.Y - _lastLocation.Y) + e.Y);
                // Update repaints at once, so the form follows the pointer without waiting for
                // idle paint messages.
                this.Update();
            }
        }

        private void LanraTecTileMouseDown(object sender, MouseEventArgs e)
        {
            // A right press starts no drag: the context menu it opens takes the mouse-up, which
            // would then never end the drag.
            _mouseDown = e.Button != MouseButtons.Right;
            _lastLocation = e.Location;
            // Forwarded so that a right press on the logo tile opens the same context menu as the
            // other tiles; DisplayContextMenu ignores all other buttons.
            DisplayContextMenu(sender, e);
        }

        private void LanraTecWebsiteToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => { Process.Start(Constants.Web.LanraTecUrl); }, true, Program.Services);
        }

        private void PromptsTileClick(object sender, EventArgs e)
        {
            if (ShowPracticeStoppedMessage())
            {
                return;
            }
            FormUtilities.Execute(this, this.ShowForm<PromptsForm>, true, Program.Services);
        }

        private void PromptsToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (ShowPracticeStoppedMessage())
            {
                return;
            }
            FormUtilities.Execute(this, this.ShowForm<PromptsForm>, true, Program.Services);
        }

        private void ReportsTileClick(object sender, EventArgs e)
        {
            if (ShowPracticeStoppedMessage())
            {
                return;
            }
            FormUtilities.Execute(this, this.ShowForm<ReportsForm>, true, Program.Services);
        }

        private void ReportsToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (ShowPracticeStoppedMessage())
            {
                return;
            }
            FormUtilities.Execute(this, this.ShowForm<ReportsForm>, true, Program.Services);
        }

        private void SettingsTileClick(object sender, EventArgs e)
        {
            // Passing false makes StartTimers run again after the dialog closes, since
            // ShowSettings stops both polling timers first.
            FormUtilities.Execute(this, () => { ShowSettings(false); }, true, Program.Services);
        }

        private void SettingsToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, () => { ShowSettings(false); }, true, Program.Services);
        }

        private void ShowHideSidebarToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, ShowHide, true, Program.Services);
        }

        private void ShowHideTimerTick(object sender, EventArgs e)
        {
            // Each 10 ms tick moves the height by one 40-pixel step until Slide stops this timer
            // at either end.
            FormUtilities.Execute(this, Slide, true, Program.Services);
        }

        private void SidebarFormActivated(object sender, EventArgs e)
        {
            // Forcing _show to false before ShowHide makes activation always expand the sidebar
            // instead of toggling it.
            _show = false;
            ShowHide();
        }

        private void SidebarFormClosing(object sender, FormClosingEventArgs e)
        {
            // The one Execute call that passes false as the third argument.
            FormUtilities.Execute(this, () => { Shutdown(e.CloseReason); }, false, Program.Services);
        }

        private void SidebarFormKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these keys reach the form even while a tile
            // has focus; the F-keys match the shortcut keys of the tray menu items.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    FormUtilities.Execute(this, () => { Process.Start(Constants.Web.HelpUrl); }, true, Program.Services);
                    break;

                case Keys.F2: // pane toggle
                case Keys.Return:
                    FormUtilities.Execute(this, ShowHide, true, Program.Services);
                    break;

                case Keys.F3: // reports
                    FormUtilities.Execute(this, this.ShowForm<ReportsForm>, true, Program.Services);
                    break;

                case Keys.F4: // prompts
                    FormUtilities.Execute(this, this.ShowForm<PromptsForm>, true, Program.Services);
                    break;

                case Keys.F5: // alerts
                    FormUtilities.Execute(this, this.ShowForm<AlertsForm>, true, Program.Services);
                    break;

                case Keys.F6: // opt out
                    FormUtilities.Execute(this, this.ShowForm<PatientOptOutForm>, true, Program.Services);
                    break;

                case Keys.F7: // CQI
                    FormUtilities.Execute(this, this.ShowForm<TemplatesForm>, true, Program.Services);
                    break;

                case Keys.F8: // Performance
                    FormUtilities.Execute(this, this.ShowForm<PerformanceForm>, true, Program.Services);
                    break;
            }
        }

        private void SidebarFormLoad(object sender, EventArgs e)
        {
            // Arms the first auto-hide with the designer's 5000 ms; AutoHideTimerTick then
            // switches to 15000 ms.
            this.AutoHideTimer.Enabled = true;
        }

        private void SidebarFormShown(object sender, EventArgs e)
        {
            // Shown is raised only on the first display, so Startup runs once, with the form
            // already visible to own its dialogs.
            FormUtilities.Execute(this, Startup, true, Program.Services);
        }

        private void SidebarNotifyIconMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Cleared first so a left click on the tray icon always expands the sidebar; the
                // right button is left to the icon's context menu.
                _show = false;
                FormUtilities.Execute(this, ShowHide, true, Program.Services);
            }
        }

        private void TemplatesToolStripMenuItemClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, this.ShowForm<TemplatesForm>, true, Program.Services);
        }

        private void UserProfileToolStripMenuItemClick(object sender, EventArgs e)
        {
        }

        private void VerifySettingsToolStripMenuItemClick(object sender, EventArgs e)
        {
            // ShowVerify reuses an open StatusListForm instead of starting a second verification.
            FormUtilities.Execute(this, ShowVerify, true, Program.Services);
        }
        
        private void CheckPing()
        {
            try
            {
                OnStatusChanged("Performing API Ping Test...", StatusCategory.Trace);
                // The result is only logged at Trace level; a failure is logged and Startup
                // carries on.
                var result = Program.Services.Desktop.Value.GetPing();
                OnStatusChanged($"API Ping Result: {result}", StatusCategory.Trace);
            }
            catch (Exception ex)
            {
                OnStatusChanged(ex);
            }
        }

        private void CheckPracticeStatus()
        {
            // A missing practice token or connection string counts as stopped without any service
            // call: tiles turn silver, gated clicks show the setup text, and status is rechecked
            // every 2 minutes.
            if (string.IsNullOrEmpty(Program.Services.ApplicationSettings.PracticeToken) || string.IsNullOrEmpty(Program.Services.ApplicationSettings.Connection))
            {
                OnStatusChanged("Practice or database is not configured.", StatusCategory.Warning);
                _practiceStopped = true;
                _stoppedMessage = _practiceSetupMessage;
                SidebarToolTip.SetToolTip(this.ReportsTile, $"Show Reports Screen\n{_stoppedMessage}");
                SidebarToolTip.SetToolTip(this.AlertsTile, $"Show Alerts History\n{_stoppedMessage}");
                // In high-contrast mode every state paints the three tiles WindowText, so the
                // state then shows only in tooltips and messages.
                LanraTecTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Silver;
                ReportsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Silver;
                AlertsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Silver;
                CheckPracticeStatusTimer.Interval = _practiceStatusIssuePollingPeriod;
                return;
            }

            ExtractPracticeStatusModel result = null;
            // Up to three attempts 50 ms apart; the first success breaks out, and if all three
            // throw, result stays null and is handled as status unknown.
            for (var i = 0; i < 3; i++)
            {
                try
                {
                    result = Program.Services.Desktop.Value.GetPracticeStatus();
                }
                catch (Exception exception)
                {
                    OnStatusChanged(exception);
                    Thread.Sleep(50);
                    continue;
                }

                break;
            }

            // Unknown status does not stop the practice: polling continues, _stoppedMessage is
            // cleared, tiles turn orange and the check repeats every 2 minutes.
            if (result == null)
            {
                OnStatusChanged("Practice status cannot be retrieved.", StatusCategory.Warning);
                _practiceStopped = false;
                _stoppedMessage = string.Empty;
                SidebarToolTip.SetToolTip(this.ReportsTile, "Show Reports Screen\nPractice status cannot be retrieved at this time.\nReports and alerts may be out of date.");
                SidebarToolTip.SetToolTip(this.AlertsTile, "Show Alerts History\nPractice status cannot be retrieved at this time.\nReports and alerts may be out of date.");
                LanraTecTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
                ReportsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
                AlertsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
                CheckPracticeStatusTimer.Interval = _practiceStatusIssuePollingPeriod;
            }
            else if (result.Stopped)
            {
                // A stopped practice sets _practiceStopped, which blocks polling and the gated
                // clicks; tiles turn red.
                OnStatusChanged("Practice is stopped.", StatusCategory.Warning);
                _practiceStopped = true;
                _stoppedMessage = _practiceStoppedMessage;
                SidebarToolTip.SetToolTip(this.ReportsTile, $"Show Reports Screen\n{_stoppedMessage}");
                SidebarToolTip.SetToolTip(this.AlertsTile, $"Show Alerts History\n{_stoppedMessage}");
                LanraTecTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Red;
                ReportsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Red;
                AlertsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Red;
                CheckPracticeStatusTimer.Interval = _practiceStatusIssuePollingPeriod;
            }
            else if (!result.Test && DateTimeOffset.Now.Subtract(result.LastRun).TotalHours > 24)
            {
                // Test practices skip the staleness rule. Otherwise a LastRun more than 24 hours
                // ago (for example 25.5 hours) warns in tooltips and turns the tiles orange, but
                // features stay usable.
                OnStatusChanged($"Extraction is out of date. Last run date is {result.LastRun}.", StatusCategory.Warning);
                _practiceStopped = false;
                _stoppedMessage = _extractorOutOfDateMessage;
                SidebarToolTip.SetToolTip(this.ReportsTile, $"Show Reports Screen\n{_stoppedMessage}");
                SidebarToolTip.SetToolTip(this.AlertsTile, $"Show Alerts History\n{_stoppedMessage}");
                LanraTecTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
                ReportsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
                AlertsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.Orange;
                CheckPracticeStatusTimer.Interval = _practiceStatusIssuePollingPeriod;
            }
            else
            {
                // Only this outcome returns to the 15-minute period; every other one sets 2
                // minutes.
                OnStatusChanged("Practice status is OK.", StatusCategory.Trace);
                _practiceStopped = false;
                _stoppedMessage = string.Empty;
                SidebarToolTip.SetToolTip(this.ReportsTile, "Show Reports Screen");
                SidebarToolTip.SetToolTip(this.AlertsTile, "Show Alerts History");
                LanraTecTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.White;
                ReportsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.White;
                AlertsTile.BackColor = SystemInformation.HighContrast ? SystemColors.WindowText : MetroColors.White;
                CheckPracticeStatusTimer.Interval = _practiceStatusNormalPollingPeriod;
            }

            // Flags are read only from a successful response; on failure the current prompts
            // setting is kept.
            if (result == null)
            {
                return;
            }
            
            // Starts from the current value, so a response without a PROMPTS flag leaves the
            // setting unchanged.
            var flagPrompts = _flagPrompts;
            if (result.Flags != null && result.Flags.Any())
            {
                foreach (var flag in result.Flags)
                {
                    OnStatusChanged($"Practice Flag: {flag.Flag} = {flag.Value}", StatusCategory.Trace);
                }

                // Flag names match regardless of case through ToUpperInvariant, so "prompts" and
                // "Prompts" both match.
                var flagPromptsModel = result.Flags.FirstOrDefault(f => f.Flag.ToUpperInvariant() == "PROMPTS");
                if (flagPromptsModel != null && !string.IsNullOrEmpty(flagPromptsModel.Value))
                {
                    // bool.TryParse accepts "true" or "false" in any case and writes false when
                    // parsing fails, so a non-empty value such as "yes" or "1" turns prompts off;
                    // an empty value is skipped and keeps the setting.
                    bool.TryParse(flagPromptsModel.Value, out flagPrompts);
                }
            }

            // On a change, the Prompts tile and menu item follow the flag, and SetLocation
            // re-anchors for the new MaxHeight (464 or 544). An expanded sidebar is then collapsed
            // by ShowHide, so the next expansion uses the new height.
            if (_flagPrompts != flagPrompts)
            {
                _flagPrompts = flagPrompts;
                OnStatusChanged($"Prompts Enabled = {_flagPrompts}", StatusCategory.Trace);
                PromptsTile.Visible = _flagPrompts;
                PromptsToolStripMenuItem.Visible = _flagPrompts;
                SetLocation();
                if (_show)
                {
                    ShowHide();
                }
            }
        }

        private void DisplayContextMenu(object sender, MouseEventArgs e)
        {
            // Only right presses on MetroTile senders open the menu; other presses fall through to
            // the tiles' Click handling.
            if (e.Button != MouseButtons.Right || !(sender is MetroTile tile))
            {
                return;
            }

            // Opens leftwards when the space from the press point to the form's right edge, less
            // 10 pixels, is narrower than the menu. With the designer's 64-pixel form and
            // 258-pixel menu, a press at x = 30 leaves 24 pixels, so the menu opens below-left.
            if (Width - 10 - e.Location.X < NotifyIconContextMenuStrip.Width)
            {
                NotifyIconContextMenuStrip.Show(tile, e.Location, ToolStripDropDownDirection.BelowLeft);
            }
            else
            {
                NotifyIconContextMenuStrip.Show(tile, e.Location);
            }
        }

        private int GetCheckForUpdateRandomTimeInterval(int addDays = 0)
        {
            // The target is today at 23:mm, where Random.Next(0, 59) gives a minute from 0 to 58;
            // addDays = 1 moves it to tomorrow.
            var checkTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, _checkForUpdateHour, new Random().Next(0, 59), 0);
            // Milliseconds from now to the target. For example, now 10:00 with minute 17 today
            // gives 13 h 17 min = 47,820,000 ms; the longest tomorrow value, just under 25 hours,
            // fits an int.
            return (int) (checkTime.AddDays(addDays) - DateTime.Now).TotalMilliseconds;
        }

        private void GetConsultationPrompts(ConsultationModel consultation, Collection<ConsultationPromptsModel> prompts)
        {
            // Starts as an empty model, which is what gets recorded if all three attempts fail.
            var result = new PromptsModel();

            // Up to three attempts one second apart, sending the patient Id only in encrypted
            // form.
            for (var i = 0; i < 3; i++)
            {
                try
                {
                    result = Program.Services.Desktop.Value.GetPrompts(Program.Services.PractitionerSettings.PractitionerId, _encryptHelper.EncryptInteger(consultation.Patient.Id));
                }
                catch (Exception exception)
                {
                    OnStatusChanged(exception);
                    Thread.Sleep(1000);
                    continue;
                }

                break;
            }

            OnStatusChanged($"  > Consultation: Id: {consultation.Id}, Date: {consultation.Date}, Practitioner: {consultation.Practitioner.Id}, Patient: {consultation.Patient?.Id}, Prompts: {result.Prompts.Count}", StatusCategory.Trace);
            foreach (var prompt in result.Prompts)
            {
                OnStatusChanged($"  >       Prompt: {prompt.PromptId} {prompt.Title}", StatusCategory.Trace);
            }

            // Every consultation is added, with or without prompts; ShowConsultationPrompt records
            // all of them in history and pops up only those that have prompts.
            prompts.Add(new ConsultationPromptsModel(consultation, result));
        }

        private Collection<ConsultationPromptsModel> GetConsultations()
        {
            var consultationPrompts = new Collection <ConsultationPromptsModel>();
            // Outside the debugger nothing is fetched unless CheckForRunningPracticeSoftware
            // returns true; the empty collection then shows nothing.
            if (!Debugger.IsAttached && !Program.Services.CheckForRunningPracticeSoftware())
            {
                return consultationPrompts;
            }

            var results = new List<ConsultationModel>();
            // A zero LastConsultationId means no position yet, so only the single latest
            // consultation is fetched to seed the marker. For example, latest Id 812 stores 812,
            // that consultation is processed, and the next poll passes 812.
            if (Program.Services.PractitionerSettings.LastConsultationId == 0)
            {
                ConsultationModel result = null;
                // Up to three attempts 500 ms apart; if all fail, result stays null and nothing is
                // done this round.
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        result = Program.Services.Desktop.Value.GetLastConsultation(Program.Services.PractitionerSettings.PractitionerId);
                    }
                    catch (Exception exception)
                    {
                        OnStatusChanged(exception);
                        Thread.Sleep(500);
                        continue;
                    }

                    break;    
                }

                if (result == null)
                {
                    return consultationPrompts;
                }

                results.Add(result);
            }
            else
            {
                // Starts empty, so a round where all three attempts fail adds nothing and leaves
                // the marker unchanged.
                var result = new List<ConsultationModel>();
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        // Passes the practitioner, the last seen consultation Id and
                        // PromptPollingPeriod to the service.
                        result = Program.Services.Desktop.Value.GetConsultations(Program.Services.PractitionerSettings.PractitionerId, Program.Services.PractitionerSettings.LastConsultationId, Program.Services.PractitionerSettings.PromptPollingPeriod);
                    }
                    catch (Exception exception)
                    {
                        OnStatusChanged(exception);
                        Thread.Sleep(500);
                        continue;
                    }

                    break;
                }

                results.AddRange(result);
            }

            if (results.Count > 0)
            {
                OnStatusChanged($"Got {results.Count} Consultation(s)");
            }

            // Returns before touching settings when Shutdown has asked for cancellation or nothing
            // came back.
            if (ConsultationsBackgroundWorker.CancellationPending || !results.Any())
            {
                return consultationPrompts;
            }

            // The marker only moves forward. With 900 stored, results with Ids 905 and 903 store
            // 905, while a maximum below 900 keeps 900.
            var lastConsultationId = results.Max(consultation => consultation.Id);
            if (lastConsultationId > Program.Services.PractitionerSettings.LastConsultationId)
            {
                Program.Services.PractitionerSettings.LastConsultationId = lastConsultationId;
            }

            // Settings are saved on every non-empty round, even when the marker did not move.
            Program.Services.Files.SaveSettings(Program.Services.PractitionerSettings);

            for (var i = 0; i < results.Count; i++)
            {
                // Cancellation is checked between consultations, so Shutdown's CancelAsync takes
                // effect after the current prompts request.
                if (ConsultationsBackgroundWorker.CancellationPending)
                {
                    break;
                }

                var consultation = results[i];
                // EID is only set when a patient is present. A consultation without a patient gets
                // no prompts (asking for them fails and is logged) and is still kept in the history.
                if (consultation.Patient != null)
                {
                    consultation.Patient.EID = _encryptHelper.EncryptInteger(consultation.Patient.Id);
                }

                // One prompts request per consultation, each with its own three tries.
                GetConsultationPrompts(consultation, consultationPrompts);
            }

            OnStatusChanged($"Last Consultation Id: {Program.Services.PractitionerSettings.LastConsultationId}", StatusCategory.Trace);
            return consultationPrompts;
        }

        private Collection<PrescriptionAlertModel> GetPrescriptions()
        {
            // Same flow as GetConsultations, but once a position exists it runs two queries
            // instead of one.
            var prescriptionAlerts = new Collection<PrescriptionAlertModel>();
            if (!Debugger.IsAttached && !Program.Services.CheckForRunningPracticeSoftware())
            {
                return prescriptionAlerts;
            }

            var results = new List<MedicationModel>();
            // A zero LastPrescriptionId fetches only the latest prescription to seed the marker,
            // and that prescription is also checked for alerts.
            if (Program.Services.PractitionerSettings.LastPrescriptionId == 0)
            {
                MedicationModel result = null;
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        result = Program.Services.Desktop.Value.GetLastPrescription(Program.Services.PractitionerSettings.PractitionerId);
                    }
                    catch (Exception exception)
                    {
                        OnStatusChanged(exception);
                        Thread.Sleep(500);
                        continue;
                    }

                    break;
                }

                if (result == null)
                {
                    return prescriptionAlerts;
                }

                results.Add(result);
            }
            else
            {
                // Both lists start empty, so a query whose three attempts all fail contributes
                // nothing while the other still counts.
                var newPrescriptions = new List<MedicationModel>();
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        // Passed the practitioner, LastPrescriptionId and AlertPollingCount;
                        // retries are 500 ms apart.
                        newPrescriptions = Program.Services.Desktop.Value.GetPrescriptions(Program.Services.PractitionerSettings.PractitionerId, Program.Services.PractitionerSettings.LastPrescriptionId, Program.Services.PractitionerSettings.AlertPollingCount);
                    }
                    catch (Exception exception)
                    {
                        OnStatusChanged(exception);
                        Thread.Sleep(500);
                        continue;
                    }

                    break;
                }

                var repeatPrescriptions = new List<MedicationModel>();
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        // The repeat query also takes AlertPollingPeriod; both lists are merged
                        // and processed alike.
                        repeatPrescriptions = Program.Services.Desktop.Value.GetRepeatPrescriptions(Program.Services.PractitionerSettings.PractitionerId, Program.Services.PractitionerSettings.LastPrescriptionId, Program.Services.PractitionerSettings.AlertPollingPeriod, Program.Services.PractitionerSettings.AlertPollingCount);
                    }
                    catch (Exception exception)
                    {
                        OnStatusChanged(exception);
                        Thread.Sleep(500);
                        continue;
                    }

                    break;
                }

                results.AddRange(newPrescriptions);
                results.AddRange(repeatPrescriptions);
            }

            if (results.Count > 0)
            {
                OnStatusChanged($"Got {results.Count} Prescription(s)");
            }

            if (PrescriptionsBackgroundWorker.CancellationPending || !results.Any())
            {
                return prescriptionAlerts;
            }

            // The marker is the highest Id across both lists. For example, new Ids 501 and 502
            // plus a repeat with Id 470 against a stored 500 store 502.
            var lastPrescriptionId = results.Max(prescription => prescription.Id);
            if (lastPrescriptionId > Program.Services.PractitionerSettings.LastPrescriptionId)
            {
                Program.Services.PractitionerSettings.LastPrescriptionId = lastPrescriptionId;
            }

            Program.Services.Files.SaveSettings(Program.Services.PractitionerSettings);

            for (var i = 0; i < results.Count; i++)
            {
                if (PrescriptionsBackgroundWorker.CancellationPending)
                {
                    break;
                }

                var prescription = results[i];
                // EID is filled only for prescriptions that have a patient.
                if (prescription.Patient != null)
                {
                    prescription.Patient.EID = _encryptHelper.EncryptInteger(prescription.Patient.Id);
                }

                // Each prescription costs one alerts request, and every alert it returns becomes
                // one PrescriptionAlertModel.
                GetPrescriptionAlerts(prescription, prescriptionAlerts);
            }

            OnStatusChanged($"Got {prescriptionAlerts.Count} Alert(s)");
            OnStatusChanged($"Last Prescription Id: {Program.Services.PractitionerSettings.LastPrescriptionId}", StatusCategory.Trace);
            return prescriptionAlerts;
        }

        private void GetPrescriptionAlerts(MedicationModel prescription, Collection<PrescriptionAlertModel> alerts)
        {
            // An empty model if all three attempts fail; its Drug and Alerts are then used as they
            // are.
            var result = new AlertsModel();

            for (var i = 0; i < 3; i++)
            {
                try
                {
                    // Sends the encrypted patient Id and the DrugNumber; retries are one second
                    // apart.
                    result = Program.Services.Desktop.Value.GetAlerts(Program.Services.PractitionerSettings.PractitionerId, _encryptHelper.EncryptInteger(prescription.Patient.Id), prescription.DrugNumber);
                }
                catch (Exception exception)
                {
                    OnStatusChanged(exception);
                    Thread.Sleep(1000);
                    continue;
                }

                break;
            }

            // override drug information with results
            if (prescription.Drug == null && result.Drug != null)
            {
                // Only fills a missing drug; a drug already on the prescription is kept.
                prescription.Drug = result.Drug;
            }

            foreach (var alert in result.Alerts)
            {
                OnStatusChanged($"  >        Alert: {alert.LogId} OK = {alert.Ok}", StatusCategory.Trace);
                OnStatusChanged($"  >      Message: {alert.Message}", StatusCategory.Trace);
                // Each alert carries its prescription and the response's shared Actions.
                alerts.Add(new PrescriptionAlertModel(prescription, alert, result.Actions));
            }
        }

        private void Info()
        {
            // Folders are created before the first status line is raised.
            Program.Services.Files.CreateFolders();

            OnStatusChanged(Program.Services.Information.Title, StatusCategory.Information);
            OnStatusChanged(Program.Services.Information.Company, StatusCategory.Information);
            OnStatusChanged(Program.Services.Information.Copyright, StatusCategory.Information);
            OnStatusChanged(Program.Services.Information.Trademark, StatusCategory.Information);
            OnStatusChanged(new string('-', 80), StatusCategory.Trace);
            OnStatusChanged($"Build:              {Program.Services.Information.Build}", StatusCategory.Information);
            OnStatusChanged($"Command Line:       {Environment.CommandLine}", StatusCategory.Information);

            using (var process = Process.GetCurrentProcess())
            {
                OnStatusChanged($"Process:            {process.Id} {process.ProcessName}, x64 = {Environment.Is64BitProcess}", StatusCategory.Information);
            }

            OnStatusChanged($"Debugger Attached:  {Debugger.IsAttached}", StatusCategory.Information);
            OnStatusChanged($"Environment:        {Program.Services.DesktopSettings.Environment}", StatusCategory.Information);
            OnStatusChanged($"API:                {Program.Services.DesktopSettings.ApiUrl}", StatusCategory.Information);
            OnStatusChanged($"User:               {Environment.UserDomainName}\\{Environment.UserName}", StatusCategory.Information);
            OnStatusChanged($"Practice:           {Program.Services.DesktopSettings.PracticeID} {Program.Services.DesktopSettings.PracticeName}", StatusCategory.Information);
            OnStatusChanged($"Practitioner:       {Program.Services.PractitionerSettings.PractitionerId} {Program.Services.PractitionerSettings.PractitionerName}", StatusCategory.Information);
            OnStatusChanged($"Machine:            {Environment.MachineName}", StatusCategory.Information);
            OnStatusChanged($"Operating System:   {Environment.OSVersion}, x64 = {Environment.Is64BitOperatingSystem}", StatusCategory.Information);
            OnStatusChanged($"Processors:         {Environment.ProcessorCount}", StatusCategory.Information);
            OnStatusChanged($"Screen:             {Screen.PrimaryScreen.Bounds.Width}x{Screen.PrimaryScreen.Bounds.Height}, Primary = {Screen.PrimaryScreen.Primary}", StatusCategory.Information);
            // WorkingSet is in bytes, and dividing twice by 1024m gives megabytes: for example,
            // 157,286,400 bytes shows as 150.00.
            OnStatusChanged($"Memory Used:        {Environment.WorkingSet/1024m/1024m:N2} megabytes", StatusCategory.Information);
        }

        private async Task RecordDesktopDetailAsync()
        {
            try
            {
                // Without a practice token nothing is sent, and the warning is the only trace.
                if (string.IsNullOrEmpty(Program.Services.DesktopSettings.PracticeToken))
                {
                    OnStatusChanged("Desktop audit details not sent (Practice not configured).", StatusCategory.Warning);
                    return;
                }

                // Fields not known yet start as empty strings; the SQL fields and version are
                // filled below when a connection string is configured.
                var model = new AuditDesktopModel
                {
                    DotNetCoreVersion = string.Empty,
                    DotNetFrameworkVersion = Program.Services.Information.DotNetFrameworkVersion.ToString(),
                    StaffId = Program.Services.PractitionerSettings.PractitionerId,
                    MachineName = Program.Services.Information.MachineName,
                    PracticeSoftwareVersion = string.Empty,
                    Session = Program.Services.Information.Session,
                    SqlDatabase = string.Empty,
                    SqlServer = string.Empty,
                    SqlUser = string.Empty,
                    TerminalServer = Program.Services.Information.TerminalServer,
                    Version = Program.Services.Information.Version.ToString(),
                    WindowsUser = Program.Services.Information.WindowsUser,
                    WindowsVersion = Program.Services.Information.WindowsVersion.ToString()
                };

                if (!string.IsNullOrEmpty(Program.Services.ApplicationSettings.Connection))
                {
                    // Server, database and user come from parsing the connection string locally. A
                    // string the builder rejects throws, which the outer catch logs, and nothing
                    // is sent.
                    var csb = new SqlConnectionStringBuilder(Program.Services.ApplicationSettings.Connection);
                    if (!string.IsNullOrEmpty(csb.DataSource))
                    {
                        model.SqlServer = csb.DataSource;
                    }

                    if (!string.IsNullOrEmpty(csb.InitialCatalog))
                    {
                        model.SqlDatabase = csb.InitialCatalog;
                    }

                    if (!string.IsNullOrEmpty(csb.UserID))
                    {
                        model.SqlUser = csb.UserID;
                    }

                    try
                    {
                        // ConfigureAwait(false) lets the rest continue on a pool thread. A failed
                        // version lookup is logged as a warning, and the record is still sent with
                        // an empty version.
                        model.PracticeSoftwareVersion = await Program.Services.Desktop.Value.GetVersionAsync().ConfigureAwait(false);
                    }
                    catch (Exception exception)
                    {
                        OnStatusChanged(exception.Message, StatusCategory.Warning);
                    }
                }

                // Sent synchronously once the model is complete.
                Program.Services.Desktop.Value.RecordDesktopDetail(model);
                
                OnStatusChanged("Sent desktop audit details.", StatusCategory.Trace);
            }
            catch (Exception exception)
            {
                OnStatusChanged(exception);
            }
        }

        private void RefreshConsultations()
        {
            // Skipped while the practice is stopped or a fetch is running; the timer keeps
            // ticking, and each tick returns here until the state clears.
            if (_practiceStopped || ConsultationsBackgroundWorker.IsBusy)
            {
                return;
            }

            // Stopping first means no tick arrives during the fetch; the completion handler
            // restarts the timer.
            ConsultationsTimer.Stop();
            ConsultationsBackgroundWorker.RunWorkerAsync();
        }

        private void RefreshPrescriptions()
        {
            if (_practiceStopped || PrescriptionsBackgroundWorker.IsBusy)
            {
                return;
            }

            PrescriptionsTimer.Stop();
            PrescriptionsBackgroundWorker.RunWorkerAsync();
        }

        private void SetLocation()
        {
            // Anchors from the expanded height. For example, a 1920×1040 working area and width 64
            // give (1856, 1040 − 464) = (1856, 576), so a fully expanded sidebar ends at the
            // bottom edge, since Slide changes only Height.
            Location = new Point(this._screen.Right - Width, this._screen.Bottom - MaxHeight);
        }

        private void ShowAbout()
        {
            // Only one About window: an open InformationForm is restored and brought forward
            // instead of a new one being created.
            var form = Application.OpenForms.OfType<InformationForm>().FirstOrDefault();
            if (form == null)
            {
                form = new InformationForm(Program.Services);
                form.Show(this);
            }

            form.WindowState = FormWindowState.Normal;
            form.Activate();
            form.BringToFront();
        }

        private void ShowForm<TForm>() where TForm : Form, new()
        {
            // One instance per form type, found through Application.OpenForms; a new instance is
            // owned by the sidebar, so it stays above it and closes with it.
            var form = Application.OpenForms.OfType<TForm>().FirstOrDefault();
            if (form == null)
            {
                form = new TForm();
                form.Show(this);
            }
            // Restoring first brings back a minimized instance before it is activated.
            form.WindowState = FormWindowState.Normal;
            form.Activate();
            form.BringToFront();
        }

        private void ShowHide()
        {
            // Toggles first; everything below reads the new value.
            _show = !_show;
            var menuText = _show ? "Hide LanraTec" : "Show LanraTec";
            // The tray menu item names the action its next click will take.
            ShowHideSidebarToolStripMenuItem.Text = menuText;

            // The logo tile's tooltip also carries any stop or staleness message, on a new line
            // after the show or hide text.
            if (!string.IsNullOrEmpty(_stoppedMessage))
            {
                menuText = $"{menuText}\n{_stoppedMessage}";
            }

            SidebarToolTip.SetToolTip(LanraTecTile, menuText);

            if (_show)
            {
                WindowState = FormWindowState.Normal;
                BringToFront();
                Activate();
                // Each expansion re-arms auto-hide, so the sidebar collapses again after the
                // timer's interval unless the user collapses it first.
                AutoHideTimer.Enabled = true;
            }

            // Starts the 10 ms slide in either direction; Slide stops the timer on arrival.
            ShowHideTimer.Start();
        }

        private bool ShowPracticeStoppedMessage()
        {
            if (_practiceStopped)
            {
                // Shows whatever _stoppedMessage holds: the setup text when unconfigured, or the
                // stopped text when the service reports a stop.
                MessageBox.Show(_stoppedMessage, Program.Services.Information.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return true;
            }
            return false;
        }

        private void ShowPrescriptionAlert(PrescriptionAlertModel prescriptionAlert)
        {
            // Every alert, including OK ones, goes into Program.AlertsHistory before any
            // filtering.
            Program.AlertsHistory.Add(prescriptionAlert);

            // OK alerts are only recorded, with no window or balloon.
            if (prescriptionAlert.Alert.Ok)
            {
                return;
            }

            // With AlertPopToFront, the sidebar and then the alert window are restored and
            // activated and the alert is TopMost; otherwise the window opens without being
            // TopMost.
            if (Program.Services.PractitionerSettings.AlertPopToFront)
            {
                WindowState = FormWindowState.Normal;
                BringToFront();
                Activate();
            }

            // The name carries the alert's LogId, so one window opens per alert with no search for
            // an existing one.
            var form = new AlertForm(prescriptionAlert) { Name = $"AlertForm{prescriptionAlert.Alert.LogId}", TopMost = Program.Services.PractitionerSettings.AlertPopToFront };
            form.Show(this);
            if (Program.Services.PractitionerSettings.AlertPopToFront)
            {
                form.WindowState = FormWindowState.Normal;
                form.BringToFront();
                form.Activate();
            }

            // Balloon requested for 10,000 ms, naming the patient through its string form and
            // showing the alert message.
            SidebarNotifyIcon.ShowBalloonTip(10000, "LanraTec™ Alert", $"For {prescriptionAlert.Prescription.Patient}.{Environment.NewLine}{prescriptionAlert.Alert.Message}", ToolTipIcon.Warning);
        }

        private void ShowPrescriptionAlerts(IList<PrescriptionAlertModel> prescriptionAlerts)
        {
            // Null arrives when the worker result is missing or of another type; nothing is shown.
            if (prescriptionAlerts == null)
            {
                return;
            }

            foreach (var prescriptionAlert in prescriptionAlerts)
            {
                ShowPrescriptionAlert(prescriptionAlert);
            }
        }

        private void ShowPrescriptionAlerts(RunWorkerCompletedEventArgs args)
        {
            // The as cast gives null for a Result that is not the expected collection, which the
            // list overload treats as nothing to show.
            var result = args.Result as Collection<PrescriptionAlertModel>;
            ShowPrescriptionAlerts(result);
        }

        private void ShowConsultationPrompt(ConsultationPromptsModel consultationPrompts)
        {
            // Every consultation is recorded in Program.PromptsHistory, even one without prompts.
            Program.PromptsHistory.Add(consultationPrompts);

            if (!consultationPrompts.Prompts.Any())
            {
                return;
            }

            if (Program.Services.PractitionerSettings.AlertPopToFront)
            {
                WindowState = FormWindowState.Normal;
                BringToFront();
                Activate();
            }

            // Named by the consultation-prompts Id, one window per consultation with prompts; the
            // same AlertPopToFront setting governs prompts.
            var form = new PromptForm(consultationPrompts) { Name = $"PromptForm{consultationPrompts.Id}", TopMost = Program.Services.PractitionerSettings.AlertPopToFront };
            form.Show(this);
            if (Program.Services.PractitionerSettings.AlertPopToFront)
            {
                form.WindowState = FormWindowState.Normal;
                form.BringToFront();
                form.Activate();
            }

            // Balloon text is the patient line followed by one line per prompt title, so three
            // prompts give four lines.
            var balloonTipText = string.Join(Environment.NewLine, new[]
            {
                $"For {consultationPrompts.Consultation.Patient}.",
                string.Join(Environment.NewLine, consultationPrompts.Prompts.Select(prompt => prompt.Prompt.Title))
            });
            SidebarNotifyIcon.ShowBalloonTip(10000, "LanraTec™ Prompt", balloonTipText, ToolTipIcon.Warning);
        }

        private void ShowConsultationPrompts(IList<ConsultationPromptsModel> consultationPrompts)
        {
            if (consultationPrompts == null)
            {
                return;
            }

            foreach (var consultationPrompt in consultationPrompts)
            {
                ShowConsultationPrompt(consultationPrompt);
            }
        }

        private void ShowConsultationPrompts(RunWorkerCompletedEventArgs args)
        {
            var result = args.Result as Collection<ConsultationPromptsModel>;
            ShowConsultationPrompts(result);
        }

        private void ShowSettings(bool initial = false)
        {
            ConsultationsTimer.Stop();  // used to enquire Last Consultation ID, may be because the Practice ID changed.
            PrescriptionsTimer.Stop();  // used to enquire Last Prescription ID, may be because the Practice ID changed.

            // Modal, so the sidebar waits here; a cancelled dialog sends nothing to the service
            // client.
            using (var form = new SettingsForm(Program.Services))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (Program.Services.Desktop.IsValueCreated)
                    {
                        Program.Services.Desktop.Value.UpdateSettings(Program.Services.DesktopSettings);
                    }
                }
            }

            // Startup passes true and starts the timers itself after its other checks.
            if (!initial)
            {
                // Timers start again when the SidebarForm Prescriptions Background Worker has completed it's work.
                StartTimers();
            }

            // Status and the status timer are refreshed in every case, so changed settings take
            // effect at once.
            CheckPracticeStatus();
            StartCheckLastExtractionDateTimer();
        }

        private void ShowVerify()
        {
            var form = Application.OpenForms.OfType<StatusListForm>().FirstOrDefault();
            if (form == null)
            {
                // A new verifier reports through Program.OnStatusChanged, and its Verify method is
                // the work the status list form runs.
                var verifier = new SettingsVerifier(Program.Services);
                verifier.StatusChanged += Program.OnStatusChanged;
                form = new StatusListForm(Program.Services, verifier, verifier.Verify, "Verifying Settings...");

                form.Show(this);
            }

            form.WindowState = FormWindowState.Normal;
            form.Activate();
            form.BringToFront();
        }

        private void Shutdown(CloseReason reason)
        {
            OnStatusChanged($"Shutting down ({reason})");

            ConsultationsTimer.Stop();
            ConsultationsTimer.Enabled = false;
            if (ConsultationsBackgroundWorker.IsBusy)
            {
                // Cancellation is cooperative: the fetch loops check CancellationPending between
                // items, so a request already in progress still finishes.
                ConsultationsBackgroundWorker.CancelAsync();
            }

            PrescriptionsTimer.Stop();
            PrescriptionsTimer.Enabled = false;
            if (PrescriptionsBackgroundWorker.IsBusy)
            {
                PrescriptionsBackgroundWorker.CancelAsync();
            }

            // Hiding the tray icon before disposing it removes it from the notification area at
            // once, rather than leaving a stale icon there.
            SidebarNotifyIcon.Visible = false;
            SidebarNotifyIcon.Icon = null;
            SidebarNotifyIcon.Dispose();
        }

        /// <summary>
        /// Pixels per 10 ms tick, so a full slide between 48 and 464 takes 11 ticks.
        /// </summary>
        private const int _speed = 40;
        private void Slide()
        {
            var height = Height;

            if (_show)
            {
                // Expanding from 48 goes 88, 128, …, 448; then 488 is clamped to 464 on the 11th
                // tick and the timer stops.
                height += _speed;
                if (height >= MaxHeight)
                {
                    height = MaxHeight;
                    ShowHideTimer.Stop();
                }
            }
            else
            {
                // Collapsing from 464 goes 424, …, 64; then 24 is clamped to 48 and the timer
                // stops.
                height -= _speed;
                if (height <= _minHeight)
                {
                    height = _minHeight;
                    ShowHideTimer.Stop();
                }
            }

            this.Height = height;
        }

        private void StartCheckLastExtractionDateTimer()
        {
            // Without a positive practice Id and a non-zero practitioner Id, status polling is
            // turned off; ShowSettings calls this again after the settings change.
            if (Program.Services.DesktopSettings.PracticeID <= 0 || Program.Services.PractitionerSettings.PractitionerId == 0)
            {
                CheckPracticeStatusTimer.Enabled = false;
                CheckPracticeStatusTimer.Stop();
                return;
            }

            CheckPracticeStatusTimer.Enabled = true;
            CheckPracticeStatusTimer.Start();
        }

        private void StartCheckForUpdateTimer()
        {
            // Before 23:00 the first check is today at 23:mm; from 23:00 on it is tomorrow, so the
            // target is always in the future.
            if (DateTime.Now.Hour < _checkForUpdateHour)
            {
                CheckForUpdateTimer.Interval = GetCheckForUpdateRandomTimeInterval();
            }
            else
            {
                CheckForUpdateTimer.Interval = GetCheckForUpdateRandomTimeInterval(1);
            }
            OnStatusChanged($"Check For Update Interval: {CheckForUpdateTimer.Interval} milliseconds", StatusCategory.Information);

            CheckForUpdateTimer.Enabled = true;
            CheckForUpdateTimer.Start();
        }

        private void StartTimers()
        {
            // Same configuration guard as the status timer: both polling timers stay off until
            // both Ids are set.
            if (Program.Services.DesktopSettings.PracticeID <= 0 || Program.Services.PractitionerSettings.PractitionerId == 0)
            {
                ConsultationsTimer.Enabled = false;
                ConsultationsTimer.Stop();
                PrescriptionsTimer.Enabled = false;
                PrescriptionsTimer.Stop();
                return;
            }

            try
            {
                // Consultation polling follows the PROMPTS flag, while prescription polling runs
                // whenever the Ids are configured.
                if (_flagPrompts)
                {
                    ConsultationsTimer.Enabled = true;
                    ConsultationsTimer.Start();
                }
                else
                {
                    ConsultationsTimer.Enabled = false;
                    ConsultationsTimer.Stop();
                }
            }
            catch (Exception exception)
            {
                OnStatusChanged(exception);
            }

            PrescriptionsTimer.Enabled = true;
            PrescriptionsTimer.Start();
        }

        private void Startup()
        {
            Info();

            // An unconfigured run opens the settings dialog before anything else; passing true
            // leaves timer start-up to the end of Startup.
            if (Program.Services.DesktopSettings.PracticeID == 0 || Program.Services.PractitionerSettings.PractitionerId == 0)
            {
                ShowSettings(true);
            }

            if (Program.Services.DesktopSettings.PracticeID <= 0)
            {
                OnStatusChanged("Practice Id not set.", StatusCategory.Error);
            }

            if (Program.Services.PractitionerSettings.PractitionerId <= 0)
            {
                OnStatusChanged("Practitioner Id not set.", StatusCategory.Warning);
            }

            // Silent update check off the UI thread; if it applies an update, UpdateAppAsync
            // restarts the application.
            Task.Run(() => UpdateAppAsync());

            // Polling intervals have a 2,000 ms floor: a configured 500 gives 2,000, while 10,000
            // stays 10,000.
            ConsultationsTimer.Interval = Program.Services.PractitionerSettings.PromptPollingPeriod >= 2000 ? Program.Services.PractitionerSettings.PromptPollingPeriod : 2000;
            OnStatusChanged($"Consultations Polling Interval: {ConsultationsTimer.Interval} milliseconds", StatusCategory.Information);
            PrescriptionsTimer.Interval = Program.Services.PractitionerSettings.AlertPollingPeriod >= 2000 ? Program.Services.PractitionerSettings.AlertPollingPeriod : 2000;
            OnStatusChanged($"Prescriptions Polling Interval: {PrescriptionsTimer.Interval} milliseconds", StatusCategory.Information);

            CheckPing();
            // Set to the short period first; CheckPracticeStatus moves it to 15 minutes when the
            // status is OK.
            CheckPracticeStatusTimer.Interval = _practiceStatusIssuePollingPeriod;
            CheckPracticeStatus();

            // Captured once; later screen layout changes do not move the sidebar.
            _screen = Screen.PrimaryScreen.WorkingArea;
            SetLocation();

            VerifyDatabase();

            Task.Run(() => RecordDesktopDetailAsync());
            // Runs before StartTimers so the first prescriptions poll starts from the latest Id
            // rather than the value saved by an earlier run.
            UpdateLastPrescriptionId();
            // Timers start after CheckPracticeStatus has set _practiceStopped and _flagPrompts,
            // which the polling depends on.
            StartTimers();
            StartCheckLastExtractionDateTimer();
            StartCheckForUpdateTimer();
        }

        #region Events

        private void OnStatusChanged(string message, StatusCategory status = StatusCategory.Trace)
        {
            OnStatusChanged(this, new StatusChangedEventArgs(status, message));
        }

        private void OnStatusChanged(Exception exception)
        {
            OnStatusChanged(this, new StatusChangedEventArgs(exception));
        }

        private static void OnStatusChanged(object sender, StatusChangedEventArgs e)
        {
            try
            {
                // Exceptions from the logging sink are swallowed, so a failing log write cannot
                // break polling, shutdown or update code.
                Program.OnStatusChanged(sender, e);
            }
            catch (Exception)
            {
                // do nothing :|
            }
        }
        #endregion

        private async Task UpdateAppAsync(bool silent = true)
        {
            try
            {
                // Updating is skipped under a debugger; only a manual check reports this in a
                // message box.
                if (Debugger.IsAttached)
                {
                    OnStatusChanged($"Checking for updates skipped (debugger attached, silent = {silent})");
                    if (!silent)
                    {
                        MessageBox.Show($"LanraTec Desktop update is disabled as a debugger is attached.\n\n• Version {Program.Services.Information.Version} is installed.", "LanraTec Desktop", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                    return;
                }

                OnStatusChanged($"Checking for updates (silent = {silent})");

                bool okToUpdate = true;
                ReleaseEntry release = null;
                var updateUrl = "https://updates.example/installers/releases";
                // Test, Development, VersionControl and Load environments use the second feed;
                // every other environment keeps the first.
                if (Program.Services.ApplicationSettings.Environment == CodeEnvironment.Test ||
                    Program.Services.ApplicationSettings.Environment == CodeEnvironment.Development ||
                    Program.Services.ApplicationSettings.Environment == CodeEnvironment.VersionControl ||
                    Program.Services.ApplicationSettings.Environment == CodeEnvironment.Load)
                {
                    updateUrl = "https://updates-dev.example/installers/releases";
                }

                // A configured feed (a folder or an address) takes the place of the one picked above.
                if (!string.IsNullOrEmpty(Program.Services.DesktopSettings.UpdateUrl))
                {
                    updateUrl = Program.Services.DesktopSettings.UpdateUrl;
                }

                OnStatusChanged($"Update URL is {updateUrl}");
                // UpdateManager compares the feed's releases with the installed version and is
                // disposed at the end of the block.
                using (var manager = new UpdateManager(updateUrl, null, null, null))
                {
                    var info = await manager.CheckForUpdate();
                    // When there is something to apply, a manual check asks Yes/No first and a
                    // silent one applies directly.
                    if (info.ReleasesToApply.Any())
                    {
                        if (!silent)
                        {
                            var result = MessageBox.Show($"An update was found. Would you like to update now?\n\n• Version {info.ReleasesToApply.Last().Version} is available.\n• Version {Program.Services.Information.Version} is installed.", "LanraTec Desktop - Update available", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.No)
                            {
                                okToUpdate = false;
                            }
                        }

                        if (okToUpdate)
                        {
                            OnStatusChanged("Applying updates");
                            // Blocks this pool thread until the update is installed; release stays
                            // null when the user declines.
                            release = manager.UpdateApp().Result;
                        }
                    }
                    else
                    {
                        if (!silent)
                        {
                            MessageBox.Show($"LanraTec Desktop is up to date.\n\n• Version {Program.Services.Information.Version} is installed.", "LanraTec Desktop - No update required", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                }

                // A restart happens only after an applied release; a declined update also ends in
                // the "up to date" log line.
                if (okToUpdate && release != null)
                {
                    // Restarts the entry executable by its file name.
                    var fileName = Path.GetFileName(Assembly.GetEntryAssembly().Location);
                    OnStatusChanged($"Restarting application [{fileName}]");
                    UpdateManager.RestartApp(fileName);
                }
                else
                {
                    OnStatusChanged($"Application is up to date");
                }
            }
            catch (Exception exception)
            {
                OnStatusChanged(exception);
            }
        }

        private void UpdateLastPrescriptionId()
        {
            try
            {
                // There is nothing to look up without a practitioner.
                if (Program.Services.PractitionerSettings.PractitionerId == 0)
                {
                    return;
                }
                // Moves the marker to the latest prescription's Id in either direction: for
                // example, stored 480 and latest 512 store 512.
                var result = Program.Services.Desktop.Value.GetLastPrescription(Program.Services.PractitionerSettings.PractitionerId);
                if (result != null && result.Id != Program.Services.PractitionerSettings.LastPrescriptionId)
                {
                    Program.Services.PractitionerSettings.LastPrescriptionId = result.Id;
                }

                // Saved even when the marker is unchanged.
                Program.Services.Files.SaveSettings(Program.Services.PractitionerSettings);
            }
            catch (Exception exception)
            {
                OnStatusChanged(exception);
            }
        }

        private void VerifyDatabase()
        {
            OnStatusChanged($"Verifying Database...");

            // With UseApiService set, the database is not checked locally.
            if (Program.Services.DesktopSettings.UseApiService)
            {
                OnStatusChanged($"Verifying Database: Skipped, UseApiService = true");
                return;
            }

            if (string.IsNullOrEmpty(Program.Services.DesktopSettings.Connection))
            {
                OnStatusChanged($"Verifying Database: Skipped, connection not configured", StatusCategory.Warning);
                return;
            }

            try
            {
                // A successful practitioner query shows that the connection and permissions work;
                // only the count is logged.
                var result = Program.Services.Desktop.Value.GetPractitioners();
                OnStatusChanged($"Verified Database: OK, retrieved {result.Count} practitioner records");
            }
            catch (Exception exception)
            {
                OnStatusChanged(exception);

                var baseException = exception.GetBaseException();
                // Upper-cased once so the comparisons below ignore case.
                var message = baseException.Message.ToUpperInvariant();

                // A login failure for that user triggers EnableBestPracticeThirdPartySupport. When
                // it returns true, the settings are saved and the audit record is sent again with
                // the new details.
                if (message.Contains("LOGIN FAILED FOR USER 'BPSRAWDATA'"))
                {
                    try
                    {
                        if (FormUtilities.EnableBestPracticeThirdPartySupport(this, Program.Services.DesktopSettings, true))
                        {
                            Program.Services.SaveSettings(Program.Services.DesktopSettings);
                            OnStatusChanged($"Verified Database: Best Practice third party support automatically enabled");
                            Task.Run(() => RecordDesktopDetailAsync());
                        }
                        else
                        {
                            OnStatusChanged($"Verified Database: Best Practice third party support was not automatically enabled", StatusCategory.Warning);
                        }
                    }
                    catch (Exception innerException)
                    {
                        OnStatusChanged(innerException);
                    }
                }
                else if (message.Contains("THE SELECT PERMISSION WAS DENIED ON THE OBJECT 'USERS', DATABASE 'BPSPATIENTS', SCHEMA 'DBO'") ||
                         message.Contains("EXECUTENONQUERY REQUIRES AN OPEN AND AVAILABLE CONNECTION. THE CONNECTION'S CURRENT STATE IS CLOSED") && baseException.StackTrace.ToUpperInvariant().Contains("LANRATEC.DATA.BESTPRACTICE.BESTPRACTICEDBCONNECTIONINTERCEPTOR.SETAPPROLE"))
                {
                    // Because && binds tighter than ||, the stack-trace test applies only to the
                    // closed-connection text, and the permission-denied text matches on its own.
                    OnStatusChanged(Constants.PracticeSoftware.BestPracticeConfigurationErrorMessage, StatusCategory.Error);
                    // ErrorForm is shown modeless and owned by the sidebar, through Invoke on the
                    // form's thread.
                    Invoke(new MethodInvoker(() => { (new ErrorForm(new ApplicationException(Constants.PracticeSoftware.BestPracticeConfigurationErrorMessage), string.Empty, false)).Show(this); }));
                }
            }
        }
    }
}
