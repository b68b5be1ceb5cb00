/*
 * Searches for patients by name, loads each patient's data-sharing opt-out flags, and lets the
 * user toggle three per-patient choices from button columns in an ObjectListView. Search validates
 * the text, locks the search controls and hands the trimmed text to a BackgroundWorker. The worker
 * runs GetPatients, which gives each patient an encrypted id and merges in the opt-out records
 * fetched for those ids. DisplayPatients then builds the row models on the UI thread. A button
 * click is routed by column index to a toggle method, which saves through the desktop service
 * before updating the row model; the row is then refreshed so PatientsListViewFormatRow restyles
 * it.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using MetroFramework;
using LanraTec.Common.Encryption;
using LanraTec.Desktop.Properties;
using LanraTec.Forms;
using LanraTec.Models.Data;

#endregion

namespace LanraTec.Desktop.Forms
{
    /// <summary>
    /// Window whose controls, columns and image list are built in InitializeComponent; the image
    /// indexes used when styling rows rely on the key order set there.
    /// </summary>
    public class PatientOptOutForm : MetroFramework.Forms.MetroForm
    {
        #region Methods

        void CloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The column indexes follow the AllColumns order: 0 practice software, 1 Analyse Data, 2
        /// Link Data, 3 Data for Planning. A click on any other column changes nothing but still
        /// refreshes the row.
        /// </summary>
        void HandleButtonClick(object sender, CellClickEventArgs e)
        {
            // Row objects are the PatientOptOutDetailModel instances passed to SetObjects in
            // DisplayPatients, so this cast matches what the list holds.
            var patient = (PatientOptOutDetailModel)e.Model;

            switch (e.ColumnIndex)
            {
                // Analyse Data
                case 1:

                    // Toggle Opt Out
                    FormUtilities.Execute(this, () =>
                    {
                        TogglePatientOptInOut(e.Item, patient);
                    }, true, Program.Services);

                    break;

                // Link
                case 2:

                    // Toggle Opt Out
                    FormUtilities.Execute(this, () =>
                    {
                        TogglePatientLinkMyData(e.Item, patient);
                    }, true, Program.Services);

                    break;

                // Secondary Usage
                case 3:

                    // Toggle Opt Out
                    FormUtilities.Execute(this, () =>
                    {
                        TogglePatientSecondaryUsage(e.Item, patient);
                    }, true, Program.Services);

                    break;
            }

            // Redraws the clicked row from its model so PatientsListViewFormatRow reapplies the
            // colour, tooltip and image for any flag a toggle has changed.
            PatientsListView.RefreshObject(e.Model);
        }

        void PatientsListViewFormatRow(object sender, FormatRowEventArgs e)
        {
            var patientOptOutModel = (PatientOptOutDetailModel)e.Model;

            // A practice-software opt-out takes precedence, so such rows get only a tooltip and
            // keep their colours; DisplayPatients also disables these rows.
            if (patientOptOutModel.PracticeSoftwareOptOut)
            {
                e.Item.ToolTipText = "Opted-out in Practice Software";
            }
            else
            {
                // A null LanraTecOptOut is treated the same as false, so the row shows as opted
                // in.
                if (patientOptOutModel.LanraTecOptOut != null && patientOptOutModel.LanraTecOptOut.Value)
                {
                    e.Item.BackColor = SystemColors.Window;
                    // Under high contrast the system text colour is kept instead of the red
                    // accent.
                    e.Item.ForeColor = SystemInformation.HighContrast
                        ? SystemColors.WindowText : MetroColors.Red;
                    e.Item.ToolTipText = "Opted-out in LanraTec";
                }
                else
                {
                    e.Item.BackColor = SystemColors.Window;
                    e.Item.ForeColor = SystemColors.WindowText;
                    e.Item.ToolTipText = "Opted-in";
                }
            }

            // The indexes match the OptOutImageList keys: 3 is Warning (practice-software
            // opt-out), 1 is OptedOut (LanraTec opt-out), 0 is OptedIn. A null LanraTecOptOut
            // counts as opted in.
            e.Item.ImageIndex = (patientOptOutModel.PracticeSoftwareOptOut)
                ? 3
                : (patientOptOutModel.LanraTecOptOut != null && patientOptOutModel.LanraTecOptOut.Value)
                    ? 1
                    : 0;
        }

        void PatientOptOutFormLoad(object sender, EventArgs e)
        {
            // Runs Startup through the shared wrapper, so positioning and column setup happen once
            // the form loads.
            FormUtilities.Execute(this, Startup, true, Program.Services);
        }

        void RefreshToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Refresh repeats the search with whatever text is in the box, following the same path
            // as the Search button.
            FormUtilities.Execute(this, Search, true, Program.Services);
        }

        void SearchBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Search hands over the trimmed text it validated, so this worker thread reads no
            // control.
            e.Result = GetPatients((string)e.Argument);
        }

        void SearchBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised on the UI thread, so DisplayPatients can update
            // controls directly.
            FormUtilities.Execute(this, () =>
            {
                DisplayPatients(e);
            }, true, Program.Services);
        }

        void SearchButtonClick(object sender, EventArgs e)
        {
            FormUtilities.Execute(this, Search, true, Program.Services);
        }

        void DisplayPatients(RunWorkerCompletedEventArgs e)
        {
            PatientsListView.Items.Clear();

            // The result is used only when the worker finished without an error. The as cast
            // yields null for any other result type, which leaves the patient list empty.
            var list = e.Error == null ? e.Result as List<PatientModel> : null;

            var patients = new List<PatientOptOutDetailModel>();
            if (list != null)
            {
                foreach (var item in list)
                {
                    // Every row gets the same PracticeSoftware value from the desktop settings;
                    // the other fields are copied from the merged patient.
                    patients.Add(new PatientOptOutDetailModel
                    {
                        EID = item.EID,
                        FirstName = item.FirstNames,
                        Surname = item.Surnames,
                        DateOfBirth = item.DateOfBirth,
                        Gender = item.Gender,
                        DoNotLinkMyData = item.DoNotLinkMyData,
                        DoNotAllowSecondaryUsage = item.DoNotAllowSecondaryUsage,
                        PracticeSoftware = Program.Services.DesktopSettings.PracticePackage,
                        PracticeSoftwareOptOut = item.PracticeSoftwareOptOut,
                        LanraTecOptOut = item.LanraTecOptOut
                    });
                }
            }

            // On failure the list stays cleared and hidden, the error is shown, and the search
            // controls are re-enabled so the user can try again.
            if (e.Error != null || patients == null)
            {
                SearchProgressBar.Visible = false;
                SearchButton.Enabled = true;
                SearchTextBox.Enabled = true;
                if (e.Error != null)
                {
                    new ErrorForm(e.Error, string.Empty, false).Show(this);
                }
                return;
            }

            // BeginUpdate and EndUpdate batch the load and the disabling of rows into a single
            // redraw.
            PatientsListView.BeginUpdate();
            PatientsListView.SetObjects(patients);

            foreach (var patient in patients.Where(p => p.PracticeSoftwareOptOut))
            {
                // Rows opted out in the practice software are disabled in the list, because that
                // state is changed only in the practice software.
                PatientsListView.DisableObject(patient);
            }

            PatientsListView.EndUpdate();

            SearchProgressBar.Visible = false;
            SearchButton.Enabled = true;
            SearchTextBox.Enabled = true;

            // A successful search that matches nothing ends here, as does a result that was not a
            // patient list. The list stays hidden and focus returns to the search box.
            if (patients.Any())
            {
                PatientsListView.Visible = true;
                PatientsListView.Focus();
                PatientsListView.Select();
            }
            else
            {
                MetroMessageBox.Show(this,
                    "\nNo patients could be found matching the search criteria.\n\nTry another search.",
                    Program.Services.Information.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SearchTextBox.Focus();
            }
        }

        /// <summary>
        /// Do the work of finding patients.
        /// </summary>
        List<PatientModel> GetPatients(string search)
        {
            // Runs on the worker thread, so it reads only its argument and the services and
            // touches no control.
            var patients = Program.Services.Desktop.Value.GetPatients(search);

            // An empty result returns at once, so no opt-out lookup is made for zero ids.
            if (!patients.Any())
                return patients;

            foreach (var patient in patients)
            {
                // The encrypted id is the key for the opt-out lookup below and for every later
                // toggle call, so it must be set before both.
                patient.EID = _encryptHelper.EncryptInteger(patient.Id);
            }

            // One batch request fetches the opt-out records for all found patients.
            var patientOptOuts = Program.Services.Desktop.Value.GetPatientOptOuts(patients.Select(patient => patient.EID).ToList());

            foreach (var patient in patients)
            {
                // Linear match per patient on the encrypted id; if several records share an id,
                // the first one is used.
                var patientOptOut = patientOptOuts.FirstOrDefault(item => item.EncryptedId == patient.EID);
                if (patientOptOut == null)
                    continue;

                patient.LanraTecOptOut = patientOptOut.OptOutLanraTec;
                patient.DoNotLinkMyData = patientOptOut.OptOutLinkMyData;
                patient.DoNotAllowSecondaryUsage = patientOptOut.OptOutSecondaryUsage;

                // Applied after the service values are copied, so a practice-software opt-out
                // always wins over the LanraTec flag for patients that have a record.
                if (patient.PracticeSoftwareOptOut)
                {
                    patient.LanraTecOptOut = true;
                }
            }

            return patients;
        }

        void TogglePatientOptInOut(OLVListItem item, PatientOptOutDetailModel patient)
        {
            // Either guard returning leaves the row unchanged and shows no message.
            if (item == null)
                return;

            if (patient == null)
                return;

            if (patient.PracticeSoftwareOptOut)
            {
                // When the configured package name matches one specific package
                // (case-insensitively), the message names that package and its option. Otherwise a
                // generic practice-software message is shown.
                string message = Program.Services.DesktopSettings.PracticePackage.ToLowerInvariant() == "best practice"
                    ? $"\n{patient} is opted out in Best Practice.\n\nTo opt-in, un-tick the \"Opt Out De-Identified Data Extraction\" option for the patient in Best Practice.\n\nIt may take 5-10 minutes to synchronise the change to LanraTec."
                    : $"\n{patient} is opted out in your practice software.\n\nTo opt-in, un-tick the opt-out option for the patient in your practice software.\n\nIt may take 5-10 minutes to synchronise the change to LanraTec.";
                MetroMessageBox.Show(this, message, Program.Services.Information.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Toggle the existing state. No stored record (null) counts as opted in, as the row
            // shows it, and the row only takes the new state once the service has saved it.
            var optOutPatient = new Models.Patients.PatientOptOutModel
                                {
                                    OptOut = !patient.LanraTecOptOut.GetValueOrDefault(),
                                    EncryptedId = patient.EID
                                };

            // If the service call throws, the model and row are not updated, so the screen still
            // shows the saved state.
            Program.Services.Desktop.Value.SetPatientOptOut(optOutPatient);
            patient.LanraTecOptOut = optOutPatient.OptOut;

            // Styles the row directly, using the same colour rules as PatientsListViewFormatRow,
            // so it matches before the refresh in HandleButtonClick.
            item.ForeColor = patient.LanraTecOptOut.HasValue && patient.LanraTecOptOut.Value
                                 ? SystemInformation.HighContrast
                                       ? SystemColors.WindowText
                                       : MetroColors.Red
                                 : SystemColors.WindowText;
            // PracticeSoftwareOptOut is false here because of the early return above, so only
            // image 1 (opted out) or image 0 (opted in) can result.
            item.ImageIndex = (patient.PracticeSoftwareOptOut)
                             ? 3
                             : (optOutPatient.OptOut)
                                 ? 1
                                 : 0;

            string optOutVerb = optOutPatient.OptOut ? "removed from analysing data" : "added to analysing data";
            string optOutSecondaryVerb = optOutPatient.OptOut
                                             ? "\n\n" + patient.FirstName +
                                               " can be opted in to allow analysing data again at any time by clicking the Analyse Data button in the list."
                                             : string.Empty;

            // Opting out shows a warning icon and adds a hint about opting back in. Opting in
            // shows a question icon with no hint.
            MetroMessageBox.Show(this, $"\n{patient} has been {optOutVerb}.{optOutSecondaryVerb}",
                Program.Services.Information.Title, MessageBoxButtons.OK,
                optOutPatient.OptOut ? MessageBoxIcon.Warning : MessageBoxIcon.Question);
        }

        void Search()
        {
            // The text is read and trimmed here on the UI thread, and that same value is passed to
            // the worker.
            string value = SearchTextBox.Text.Trim();

            // The trimmed text must have at least 2 characters; for example " a " trims to "a",
            // length 1, and is rejected.
            if (string.IsNullOrEmpty(value) || value.Length < 2)
            {
                MetroMessageBox.Show(this, "\nEnter at least 2 letters to search for patients.",
                    Program.Services.Information.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SearchTextBox.Focus();
                return;
            }

            // While a search is running a second request is ignored, and the search controls stay
            // disabled until DisplayPatients re-enables them.
            if (!SearchBackgroundWorker.IsBusy)
            {
                PatientsListView.Visible = false;
                SearchProgressBar.Visible = true;
                SearchButton.Enabled = false;
                SearchTextBox.Enabled = false;
                // Processes pending messages so the hidden list and visible progress bar are
                // painted before the worker starts.
                Application.DoEvents();
                SearchBackgroundWorker.RunWorkerAsync(value);
            }
        }

        void Startup()
        {
            // Places the form at the bottom-right of the working area, 64 pixels from the right
            // edge. With a 1920 by 1040 working area at the origin and the 940 by 470 form, the
            // location is (1920 - 940 - 64, 1040 - 470) = (916, 570).
            _screen = Screen.FromControl(this).WorkingArea;
            Location = new Point(_screen.Right - Width - 64, _screen.Bottom - Height);
            // The three choice columns become buttons with a fixed 40 by 25 size, matching the
            // FixedBounds sizing set in InitializeComponent.
            OptInOutColumn.IsButton = true;
            OptInOutColumn.ButtonSize = new Size(40, 25);
            PatientLinkColumn.IsButton = true;
            PatientLinkColumn.ButtonSize = new Size(40, 25);
            SecondaryUsageColumn.IsButton = true;
            SecondaryUsageColumn.ButtonSize = new Size(40, 25);
            SearchTextBox.Focus();
        }

        /// <summary>
        /// Unlike TogglePatientOptInOut, this has no practice-software check and leaves the row's
        /// image and colours alone. It saves the flipped flag, updates the model and reports the
        /// result.
        /// </summary>
        void TogglePatientLinkMyData(OLVListItem item, PatientOptOutDetailModel patient)
        {
            if (item == null)
                return;

            if (patient == null)
                return;

            // Toggle the existing state. No stored record (null) counts as opted in, as the row
            // shows it, and the row only takes the new state once the service has saved it.
            var optOutPatient = new Models.Patients.PatientOptOutModel
                                {
                                    OptOut = !patient.DoNotLinkMyData.GetValueOrDefault(),
                                    EncryptedId = patient.EID
                                };

            // The model flag changes only after this call returns, so a failed save leaves the
            // displayed state as it was.
            Program.Services.Desktop.Value.SetPatientLinkMyData(optOutPatient);
            patient.DoNotLinkMyData = optOutPatient.OptOut;

            string optOutVerb = optOutPatient.OptOut ? "removed from linking data" : "added to linking data";
            string optOutSecondaryVerb = optOutPatient.OptOut
                                             ? "\n\n" + patient.FirstName +
                                               " can be added to link data again at any time by clicking the Link Data button in the list."
                                             : string.Empty;

            MetroMessageBox.Show(this, $"\n{patient} has been {optOutVerb}.{optOutSecondaryVerb}",
                Program.Services.Information.Title, MessageBoxButtons.OK,
                optOutPatient.OptOut ? MessageBoxIcon.Warning : MessageBoxIcon.Question);
        }

        /// <summary>
        /// Works like TogglePatientLinkMyData, but for the Data for Planning flag and its service
        /// call.
        /// </summary>
        void TogglePatientSecondaryUsage(OLVListItem item, PatientOptOutDetailModel patient)
        {
            if (item == null)
                return;

            if (patient == null)
                return;

            // Toggle the existing state. No stored record (null) counts as opted in, as the row
            // shows it, and the row only takes the new state once the service has saved it.
            var optOutPatient = new Models.Patients.PatientOptOutModel
                                {
                                    OptOut = !patient.DoNotAllowSecondaryUsage.GetValueOrDefault(),
                                    EncryptedId = patient.EID
                                };

            // The model flag changes only after this call returns, so a failed save leaves the
            // displayed state as it was.
            Program.Services.Desktop.Value.SetPatientSecondaryUsage(optOutPatient);
            patient.DoNotAllowSecondaryUsage = optOutPatient.OptOut;

            string optOutVerb = optOutPatient.OptOut
                                    ? "removed from data for planning"
                                    : "added to data for planning";
            string optOutSecondaryVerb = optOutPatient.OptOut
                                             ? "\n\n" + patient.FirstName +
                                               " can be added to data for planning again at any time by clicking the Data for planning button in the list."
                                             : string.Empty;

            MetroMessageBox.Show(this, $"\n{patient} has been {optOutVerb}.{optOutSecondaryVerb}",
                Program.Services.Information.Title, MessageBoxButtons.OK,
                optOutPatient.OptOut ? MessageBoxIcon.Warning : MessageBoxIcon.Question);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Used by GetPatients on the worker thread to turn each patient's Id into the encrypted id
        /// the service expects.
        /// </summary>
        readonly EncryptHelper _encryptHelper = new EncryptHelper();
        /// <summary>
        /// The working area of the screen holding the form; it is set and used only in Startup.
        /// </summary>
        Rectangle _screen;

        #endregion

        #region Constructors

        public PatientOptOutForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the image list and context menu created in InitializeComponent,
            // so disposing it releases them with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientOptOutForm));
            this.SearchTextBox = new MetroFramework.Controls.MetroTextBox();
            this.SearchButton = new MetroFramework.Controls.MetroButton();
            this.PatientsListView = new BrightIdeasSoftware.ObjectListView();
            this.PracticeSoftwareColumn = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.OptInOutColumn = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.PatientLinkColumn = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.SecondaryUsageColumn = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.SurnameColumn = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.FirstNameColumn = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.GenderColumn = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.DateOfBirthColumn = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.OptOutImageList = new System.Windows.Forms.ImageList(this.components);
            this.SearchProgressBar = new MetroFramework.Controls.MetroProgressBar();
            this.SearchBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.InfoLabel = new MetroFramework.Controls.MetroLabel();
            this.OptOutContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.CloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.PatientsListView)).BeginInit();
            this.OptOutContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // SearchTextBox
            // 
            this.SearchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.SearchTextBox.CausesValidation = false;
            // 
            // 
            // 
            this.SearchTextBox.CustomButton.Image = null;
            this.SearchTextBox.CustomButton.Location = new System.Drawing.Point(770, 1);
            this.SearchTextBox.CustomButton.Name = "";
            this.SearchTextBox.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.SearchTextBox.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.SearchTextBox.CustomButton.TabIndex = 1;
            this.SearchTextBox.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.SearchTextBox.CustomButton.UseSelectable = true;
            this.SearchTextBox.CustomButton.Visible = false;
            this.SearchTextBox.DisplayIcon = true;
            this.SearchTextBox.FontWeight = MetroFramework.MetroTextBoxWeight.Light;
            // 
            // 
            // 
            this.SearchTextBox.Lines = new string[0];
            this.SearchTextBox.Location = new System.Drawing.Point(20, 82);
            this.SearchTextBox.Margin = new System.Windows.Forms.Padding(0, 10, 3, 0);
            this.SearchTextBox.MaxLength = 100;
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.PasswordChar = '\0';
            this.SearchTextBox.PromptText = "Search for patients by First Name, Middle Name or Surname...";
            this.SearchTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // 
            // 
            this.SearchTextBox.SelectedText = "";
            this.SearchTextBox.SelectionLength = 0;
            this.SearchTextBox.SelectionStart = 0;
            this.SearchTextBox.ShortcutsEnabled = true;
            this.SearchTextBox.Size = new System.Drawing.Size(794, 25);
            this.SearchTextBox.TabIndex = 1;
            this.SearchTextBox.UseSelectable = true;
            this.SearchTextBox.WaterMark = "Search for patients by First Name, Middle Name or Surname...";
            this.SearchTextBox.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.SearchTextBox.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // SearchButton
            // 
            this.SearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchButton.BackColor = System.Drawing.SystemColors.Window;
            this.SearchButton.CausesValidation = false;
            this.SearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SearchButton.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.SearchButton.FontWeight = MetroFramework.MetroButtonWeight.Regular;
            this.SearchButton.Location = new System.Drawing.Point(817, 82);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(100, 25);
            this.SearchButton.TabIndex = 2;
            this.SearchButton.Text = "&Search";
            this.SearchButton.UseCustomBackColor = true;
            this.SearchButton.UseSelectable = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButtonClick);
            // 
            // PatientsListView
            // 
            this.PatientsListView.AllColumns.Add(this.PracticeSoftwareColumn);
            this.PatientsListView.AllColumns.Add(this.OptInOutColumn);
            this.PatientsListView.AllColumns.Add(this.PatientLinkColumn);
            this.PatientsListView.AllColumns.Add(this.SecondaryUsageColumn);
            this.PatientsListView.AllColumns.Add(this.SurnameColumn);
            this.PatientsListView.AllColumns.Add(this.FirstNameColumn);
            this.PatientsListView.AllColumns.Add(this.GenderColumn);
            this.PatientsListView.AllColumns.Add(this.DateOfBirthColumn);
            this.PatientsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PatientsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PatientsListView.CausesValidation = false;
            this.PatientsListView.CellEditUseWholeCell = false;
            this.PatientsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PracticeSoftwareColumn,
            this.OptInOutColumn,
            this.PatientLinkColumn,
            this.SecondaryUsageColumn,
            this.SurnameColumn,
            this.FirstNameColumn,
            this.GenderColumn,
            this.DateOfBirthColumn});
            this.PatientsListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.PatientsListView.Font = new System.Drawing.Font("Segoe UI Light", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PatientsListView.FullRowSelect = true;
            this.PatientsListView.HideSelection = false;
            this.PatientsListView.LargeImageList = this.OptOutImageList;
            this.PatientsListView.Location = new System.Drawing.Point(20, 117);
            this.PatientsListView.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.PatientsListView.MultiSelect = false;
            this.PatientsListView.Name = "PatientsListView";
            this.PatientsListView.RowHeight = 30;
            this.PatientsListView.ShowGroups = false;
            this.PatientsListView.ShowItemToolTips = true;
            this.PatientsListView.Size = new System.Drawing.Size(897, 333);
            this.PatientsListView.SmallImageList = this.OptOutImageList;
            this.PatientsListView.TabIndex = 4;
            this.PatientsListView.UseCompatibleStateImageBehavior = false;
            this.PatientsListView.View = System.Windows.Forms.View.Details;
            this.PatientsListView.Visible = false;
            this.PatientsListView.ButtonClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.HandleButtonClick);
            this.PatientsListView.FormatRow += new System.EventHandler<BrightIdeasSoftware.FormatRowEventArgs>(this.PatientsListViewFormatRow);
            // 
            // PracticeSoftwareColumn
            // 
            this.PracticeSoftwareColumn.AspectName = "PracticeSoftwareKey";
            this.PracticeSoftwareColumn.Text = "Practice Software";
            this.PracticeSoftwareColumn.Width = 110;
            // 
            // OptInOutColumn
            // 
            this.OptInOutColumn.AspectName = "AnalyseDataKey";
            this.OptInOutColumn.ButtonSizing = BrightIdeasSoftware.OLVColumn.ButtonSizingMode.FixedBounds;
            this.OptInOutColumn.Text = "Analyse Data";
            this.OptInOutColumn.ToolTipText = "PHN accesses your data and reports back to your practice only on your risk factor" +
    "s";
            this.OptInOutColumn.Width = 110;
            // 
            // PatientLinkColumn
            // 
            this.PatientLinkColumn.AspectName = "LinkDataKey";
            this.PatientLinkColumn.ButtonSizing = BrightIdeasSoftware.OLVColumn.ButtonSizingMode.FixedBounds;
            this.PatientLinkColumn.Text = "Link Data";
            this.PatientLinkColumn.ToolTipText = "PHN links your data from the practices you attend and reports back to those practi" +
    "ces only on your risk factors";
            this.PatientLinkColumn.Width = 110;
            // 
            // SecondaryUsageColumn
            // 
            this.SecondaryUsageColumn.AspectName = "SecondaryUsageKey";
            this.SecondaryUsageColumn.ButtonSizing = BrightIdeasSoftware.OLVColumn.ButtonSizingMode.FixedBounds;
            this.SecondaryUsageColumn.Text = "Data for Planning";
            this.SecondaryUsageColumn.ToolTipText = "PHN uses aggregated data from your practice to inform education, research and bett" +
    "er healthcare";
            this.SecondaryUsageColumn.Width = 110;
            // 
            // SurnameColumn
            // 
            this.SurnameColumn.AspectName = "Surname";
            this.SurnameColumn.Text = "Surname";
            this.SurnameColumn.Width = 145;
            // 
            // FirstNameColumn
            // 
            this.FirstNameColumn.AspectName = "FirstName";
            this.FirstNameColumn.Text = "First Name";
            this.FirstNameColumn.Width = 145;
            // 
            // GenderColumn
            // 
            this.GenderColumn.AspectName = "Gender";
            this.GenderColumn.Text = "Gender";
            // 
            // DateOfBirthColumn
            // 
            this.DateOfBirthColumn.AspectName = "DateOfBirth";
            this.DateOfBirthColumn.AspectToStringFormat = "{0:d}";
            this.DateOfBirthColumn.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DateOfBirthColumn.Text = "Date of Birth";
            this.DateOfBirthColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DateOfBirthColumn.Width = 90;
            // 
            // OptOutImageList
            // 
            this.OptOutImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("OptOutImageList.ImageStream")));
            this.OptOutImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.OptOutImageList.Images.SetKeyName(0, "OptedIn");
            this.OptOutImageList.Images.SetKeyName(1, "OptedOut");
            this.OptOutImageList.Images.SetKeyName(2, "Unknown");
            this.OptOutImageList.Images.SetKeyName(3, "Warning");
            // 
            // SearchProgressBar
            // 
            this.SearchProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchProgressBar.Location = new System.Drawing.Point(20, 82);
            this.SearchProgressBar.Margin = new System.Windows.Forms.Padding(0);
            this.SearchProgressBar.Name = "SearchProgressBar";
            this.SearchProgressBar.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.SearchProgressBar.Size = new System.Drawing.Size(794, 25);
            this.SearchProgressBar.Step = 1;
            this.SearchProgressBar.TabIndex = 0;
            this.SearchProgressBar.Visible = false;
            // 
            // SearchBackgroundWorker
            // 
            this.SearchBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SearchBackgroundWorkerDoWork);
            this.SearchBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SearchBackgroundWorkerRunWorkerCompleted);
            // 
            // InfoLabel
            // 
            this.InfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoLabel.BackColor = System.Drawing.SystemColors.Window;
            this.InfoLabel.CausesValidation = false;
            this.InfoLabel.FontSize = MetroFramework.MetroLabelSize.Small;
            this.InfoLabel.Location = new System.Drawing.Point(20, 54);
            this.InfoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(897, 25);
            this.InfoLabel.TabIndex = 0;
            this.InfoLabel.Text = "This screen allows you to configure patient data sharing options with the PHN. Ho" +
    "ver over each column to see more explanation for that option.";
            this.InfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OptOutContextMenuStrip
            // 
            this.OptOutContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefreshToolStripMenuItem,
            this.SeparatorToolStripMenuItem,
            this.CloseToolStripMenuItem});
            this.OptOutContextMenuStrip.Name = "HistoryContextMenuStrip";
            this.OptOutContextMenuStrip.Size = new System.Drawing.Size(211, 54);
            // 
            // RefreshToolStripMenuItem
            // 
            this.RefreshToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.refresh_small;
            this.RefreshToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.RefreshToolStripMenuItem.Name = "RefreshToolStripMenuItem";
            this.RefreshToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.RefreshToolStripMenuItem.Text = "Refresh";
            this.RefreshToolStripMenuItem.Click += new System.EventHandler(this.RefreshToolStripMenuItemClick);
            // 
            // SeparatorToolStripMenuItem
            // 
            this.SeparatorToolStripMenuItem.Name = "SeparatorToolStripMenuItem";
            this.SeparatorToolStripMenuItem.Size = new System.Drawing.Size(207, 6);
            // 
            // CloseToolStripMenuItem
            // 
            this.CloseToolStripMenuItem.Image = global::LanraTec.Desktop.Properties.Resources.close_small;
            this.CloseToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            this.CloseToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.CloseToolStripMenuItem.Text = "Close Patient Opt In / Out";
            this.CloseToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItemClick);
            // 
            // PatientOptOutForm
            // 
            this.AcceptButton = this.SearchButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(940, 470);
            this.ContextMenuStrip = this.OptOutContextMenuStrip;
            this.Controls.Add(this.SearchTextBox);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.PatientsListView);
            this.Controls.Add(this.SearchButton);
            this.Controls.Add(this.SearchProgressBar);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(940, 470);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(940, 470);
            this.Name = "PatientOptOutForm";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LanraTec Patient Data Options";
            this.Load += new System.EventHandler(this.PatientOptOutFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.PatientsListView)).EndInit();
            this.OptOutContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Instance Variables

        /// <summary>
        /// Designer container passed to the image list and context menu constructors, and disposed
        /// in Dispose.
        /// </summary>
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Runs GetPatients off the UI thread. Search checks IsBusy before starting it.
        /// </summary>
        BackgroundWorker SearchBackgroundWorker;
        BrightIdeasSoftware.OLVColumn DateOfBirthColumn;
        BrightIdeasSoftware.OLVColumn FirstNameColumn;
        BrightIdeasSoftware.OLVColumn GenderColumn;
        MetroFramework.Controls.MetroLabel InfoLabel;
        /// <summary>
        /// Index 1 in AllColumns, the position HandleButtonClick maps to the opt-in and opt-out
        /// toggle.
        /// </summary>
        BrightIdeasSoftware.OLVColumn OptInOutColumn;
        /// <summary>
        /// Keys are set in index order 0 OptedIn, 1 OptedOut, 3 Warning, and the row styling code
        /// selects images by these numeric indexes.
        /// </summary>
        System.Windows.Forms.ImageList OptOutImageList;
        System.Windows.Forms.ToolStripMenuItem CloseToolStripMenuItem;
        BrightIdeasSoftware.OLVColumn PatientLinkColumn;
        MetroFramework.Controls.MetroButton SearchButton;
        MetroFramework.Controls.MetroProgressBar SearchProgressBar;
        MetroFramework.Controls.MetroTextBox SearchTextBox;
        BrightIdeasSoftware.OLVColumn SecondaryUsageColumn;
        System.Windows.Forms.ToolStripSeparator SeparatorToolStripMenuItem;
        BrightIdeasSoftware.OLVColumn SurnameColumn;
        System.Windows.Forms.ToolStripMenuItem RefreshToolStripMenuItem;
        System.Windows.Forms.ContextMenuStrip OptOutContextMenuStrip;
        BrightIdeasSoftware.OLVColumn PracticeSoftwareColumn;

        #endregion

        /// <summary>
        /// Holds PatientOptOutDetailModel rows and raises the ButtonClick and FormatRow events
        /// wired in InitializeComponent.
        /// </summary>
        ObjectListView PatientsListView;

        #endregion
    }
}
