/*
 * Lists the day's consultation prompts from the shared Program.PromptsHistory and a settings list
 * where the practitioner can opt in or out of each prompt. Loading places the form and subscribes
 * to the history collection. Showing the form or choosing Refresh starts a background fetch of the
 * opt-out settings and redraws the history. Collection changes and each prompt's ActionChanged
 * event redraw the whole history, and closing removes those handlers. Double-clicking a history
 * row opens or raises one PromptForm per consultation, and double-clicking a settings row toggles
 * and saves that prompt's opt-out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanraTec.Forms;
using LanraTec.Models.Practice;
using LanraTec.Models.Prompts;

namespace LanraTec.Desktop.Forms
{
    public partial class PromptsForm : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Working area of the screen the form is on. Startup captures it and SetLocation uses it.
        /// </summary>
        private Rectangle _screen;

        public PromptsForm()
        {
            InitializeComponent();
        }

        private void CloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the whole history list, so the changed prompt's icon and action text are
        /// redrawn.
        /// </summary>
        private void ConsultationPromptActionChanged(object sender, EventArgs e)
        {
            DisplayPromptsHistory();
        }

        private void PromptsHistoryCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.Execute(DisplayPromptsHistory, true, Program.Services);
        }

        private void PromptsFormClosing(object sender, FormClosingEventArgs e)
        {
            this.Execute(Shutdown, false, Program.Services);
        }

        private void PromptsFormLoad(object sender, EventArgs e)
        {
            this.Execute(Startup, true, Program.Services);
        }

        private void PromptsFormShown(object sender, EventArgs e)
        {
            this.Execute(RefreshPrompts, true, Program.Services);
        }

        private void PromptsHistoryListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Execute(() => ViewPrompt(e.Location), true, Program.Services);
        }

        private void RefreshToolStripMenuItemClick(object sender, EventArgs e)
        {
            this.Execute(RefreshPrompts, true, Program.Services);
        }

        private void UserPromptsBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The list becomes e.Result, and an exception thrown here
            // reaches the completed handler as e.Error.
            e.Result = Program.Services.Desktop.Value.GetUserPromptOptOuts(Program.Services.PractitionerSettings.PractitionerId);
        }

        private void UserPromptsBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Execute(() => DisplayUserPrompts(e), true, Program.Services);
        }

        private void UserPromptsListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Execute(() => UserPromptOptInOut(e.Location), true, Program.Services);
        }

        /// <summary>
        /// Rebuilds from scratch on every call. Each consultation gives one row per prompt, or one
        /// "No Prompts" row if it has none. Rows are inserted at the top, so history [A with p1,
        /// p2; B with none] shows B, then A p2, then A p1.
        /// </summary>
        private void DisplayPromptsHistory()
        {
            PromptsHistoryListView.BeginUpdate();

            PromptsHistoryListView.Items.Clear();

            foreach (var consultationPrompts in Program.PromptsHistory)
            {
                if (consultationPrompts.Prompts.Any())
                {
                    foreach (var consultationPrompt in consultationPrompts.Prompts)
                    {
                        SetupListViewItem(consultationPrompts, consultationPrompt);
                    }
                }
                else
                {
                    SetupListViewItem(consultationPrompts);
                }
            }

            PromptsHistoryListView.EndUpdate();
        }

        private void DisplayUserPrompts(RunWorkerCompletedEventArgs e)
        {
            // Clearing first means an error or an unexpected result leaves the list empty rather
            // than stale.
            UserPromptsListView.Items.Clear();

            if (e.Error != null)
            {
                new ErrorForm(e.Error, string.Empty, false).Show(this);
                return;
            }

            // A result that is not a List<PromptOptOutDetailModel> ends the update quietly.
            var userPrompts = e.Result as List<PromptOptOutDetailModel>;

            if (userPrompts == null)
            {
                return;
            }

            UserPromptsListView.BeginUpdate();

            foreach (var userPrompt in userPrompts)
            {
                // Stamps the current practitioner on each model, so a later SetUserPromptOptOut
                // call for this row carries it.
                userPrompt.StaffId = Program.Services.PractitionerSettings.PractitionerId;
                var item = new ListViewItem(new[] { userPrompt.OptOut ? "Opted Out" : "Opted In", userPrompt.Name }, userPrompt.OptOut ? "OptedOut" : "OptedIn") { Tag = userPrompt };

                // Opted-out rows are red, except in high-contrast mode, where they keep the system
                // text colour.
                item.ForeColor = userPrompt.OptOut ? SystemInformation.HighContrast ? SystemColors.WindowText : MetroFramework.MetroColors.Red : SystemColors.WindowText;

                UserPromptsListView.Items.Add(item);
            }

            UserPromptsListView.EndUpdate();

            // The label and list start hidden and appear only after a non-empty result. Nothing
            // here hides them again.
            if (userPrompts.Any())
            {
                UserPromptsLabel.Visible = true;
                UserPromptsListView.Visible = true;
            }
        }

        private void RefreshPrompts()
        {
            // RunWorkerAsync throws if the worker is already running, so a refresh during a fetch
            // relies on that fetch. The history is still redrawn at once.
            if (!UserPromptsBackgroundWorker.IsBusy)
            {
                UserPromptsBackgroundWorker.RunWorkerAsync();
            }

            DisplayPromptsHistory();
        }

        private void SetLocation()
        {
            // Bottom-right corner of the working area, 64 pixels in from the right edge. A
            // 1920x1040 area and a 1000x464 form give (856, 576).
            Location = new Point(_screen.Right - Width - 64, _screen.Bottom - Height);
        }

        private void SetupListViewItem(ConsultationPromptsModel consultationPrompts, ConsultationPromptModel consultationPrompt = null)
        {
            // Columns are icon (no text), time, patient, prompt and action. The Tag is the
            // consultation, not the prompt, so ViewPrompt opens the whole consultation.
            var item = new ListViewItem { Tag = consultationPrompts, Text = string.Empty };

            item.SubItems.Add(consultationPrompts.Consultation.Date.ToShortTimeString());
            // A consultation without a patient is listed with an empty patient name.
            item.SubItems.Add(consultationPrompts.Consultation.Patient?.PatientName);

            if (consultationPrompt != null)
            {
                // Action Ids map to image indices as Id - 1, so Id 1 is "1_Agree_Action". A
                // missing action uses index 6, "7_Not_Actioned".
                item.ImageIndex = consultationPrompt.Action != null ? consultationPrompt.Action.Id - 1 : 6;
                item.SubItems.Add(consultationPrompt.Prompt.Title);
                item.SubItems.Add(consultationPrompt.Action != null ? consultationPrompt.Action.ToString() : "Not Actioned");
                // Removing the handler before adding it keeps one subscription per prompt across
                // repeated rebuilds. Otherwise one change would trigger several redraws.
                consultationPrompt.ActionChanged -= ConsultationPromptActionChanged;
                consultationPrompt.ActionChanged += ConsultationPromptActionChanged;
            }
            else
            {
                item.ImageKey = "Ok";
                item.ForeColor = SystemInformation.HighContrast ? SystemColors.WindowText : SystemColors.GrayText;
                item.SubItems.Add("No Prompts");
                // Applies the grey colour to every column, not only the first.
                item.UseItemStyleForSubItems = true;
            }

            PromptsHistoryListView.Items.Insert(0, item);

            // Every insert scrolls to and selects the new row. With MultiSelect off, the last
            // inserted row, the top one, stays selected.
            item.EnsureVisible();
            item.Selected = true;
        }

        private void Shutdown()
        {
            Program.PromptsHistory.CollectionChanged -= PromptsHistoryCollectionChanged;
            // The prompts outlive this form, so their handlers go with it too.
            foreach (var consultationPrompt in Program.PromptsHistory.SelectMany(consultationPrompts => consultationPrompts.Prompts))
            {
                consultationPrompt.ActionChanged -= ConsultationPromptActionChanged;
            }
        }

        private void Startup()
        {
            _screen = Screen.FromControl(this).WorkingArea;
            SetLocation();
            // The subscriptions to the shared collection and its prompts are removed again in
            // Shutdown. Without that, a closed form would keep receiving changes.
            Program.PromptsHistory.CollectionChanged += PromptsHistoryCollectionChanged;
        }

        private void UserPromptOptInOut(Point location)
        {
            // A double-click on empty space finds no row and does nothing.
            var item = UserPromptsListView.HitTest(location).Item;

            if (item == null)
            {
                return;
            }

            var promptOptOut = item.Tag as PromptOptOutDetailModel;

            if (promptOptOut == null)
            {
                return;
            }

            // The flag is flipped before saving, so the service receives the new state; a failed
            // save flips it back. The row is then redrawn to match.
            promptOptOut.OptOut = !promptOptOut.OptOut;
            try
            {
                // If the save throws, the flag is restored and the row keeps its old look, because
                // the updates below never run.
                Program.Services.Desktop.Value.SetUserPromptOptOut(promptOptOut);
            }
            catch
            {
                promptOptOut.OptOut = !promptOptOut.OptOut;
                throw;
            }
            item.ForeColor = promptOptOut.OptOut ? SystemInformation.HighContrast ? SystemColors.WindowText : MetroFramework.MetroColors.Red : SystemColors.WindowText;
            item.ImageKey = promptOptOut.OptOut ? "OptedOut" : "OptedIn";
            item.Tag = promptOptOut;
            item.Text = promptOptOut.OptOut ? "Opted Out" : "Opted In";

            // The extra note on how to undo is added only when opting out.
            var postText = promptOptOut.OptOut ? "\n\nThe prompt can be opted in again at any time by double-clicking the entry in the list." : string.Empty;

            // Uses the row's new text, for example "\"X\" has been Opted Out.".
            MetroFramework.MetroMessageBox.Show(this, "\n\"" + promptOptOut.Name + "\" has been " + item.Text + "." + postText, Program.Services.Information.Title, MessageBoxButtons.OK, promptOptOut.OptOut ? MessageBoxIcon.Warning : MessageBoxIcon.Question);
        }

        private void ViewPrompt(Point location)
        {
            var item = PromptsHistoryListView.HitTest(location).Item;

            if (item == null)
            {
                return;
            }

            var consultationPrompts = item.Tag as ConsultationPromptsModel;
            
            // "No Prompts" rows have nothing to open, so double-clicking them is ignored.
            if (consultationPrompts == null || consultationPrompts.Prompts.Any() == false)
            {
                return;
            }

            // The window name holds the consultation Id, so at most one PromptForm per
            // consultation is found and reused. A new one is shown owned by this form's Owner.
            var form = Application.OpenForms.OfType<PromptForm>().FirstOrDefault(f => f.Name == "PromptForm" + consultationPrompts.Id);

            if (form == null)
            {
                form = new PromptForm(consultationPrompts) { Name = "PromptForm" + consultationPrompts.Id };
                form.Show(Owner);
            }

            // Runs for both new and reused forms, so a minimized window is restored and brought
            // forward.
            form.WindowState = FormWindowState.Normal;
            form.Activate();
            form.BringToFront();
        }
    }
}
