using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LanraTec.Models.Core;
using LanraTec.Models.Data;
using LanraTec.Models.Enumerations;
using LanraTec.Services;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace LanraTec.Forms
{
    /// <summary>
    /// Edits the machine settings and the practitioner settings. OK saves both files and puts the
    /// values into the settings the program uses; Cancel changes nothing.
    /// </summary>
    public class SettingsForm : MetroForm
    {
        readonly LanraTecServices _services;
        readonly BackgroundWorker _worker = new BackgroundWorker();
        readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoScroll = true };
        readonly NumericUpDown _practiceId = Number(1);
        readonly MetroTextBox _practiceName = new MetroTextBox();
        readonly MetroTextBox _practiceToken = new MetroTextBox();
        readonly MetroTextBox _practicePackage = new MetroTextBox();
        readonly MetroTextBox _practiceSoftwareProcess = new MetroTextBox();
        readonly MetroTextBox _apiUrl = new MetroTextBox();
        readonly CheckBox _useApiService = new CheckBox();
        readonly MetroTextBox _connection = new MetroTextBox();
        readonly ComboBox _environment = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly MetroTextBox _updateUrl = new MetroTextBox();
        /// <summary>
        /// Shows "id - name"; an id can also be typed, for a practitioner the list does not hold.
        /// </summary>
        readonly ComboBox _practitioner = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
        readonly MetroLabel _practitionerStatus = new MetroLabel { FontSize = MetroFramework.MetroLabelSize.Small, WrapToLine = true };
        readonly NumericUpDown _promptPollingPeriod = Number(1000);
        readonly NumericUpDown _alertPollingPeriod = Number(1000);
        readonly NumericUpDown _alertPollingCount = Number(1);
        readonly CheckBox _alertPopToFront = new CheckBox();
        List<PractitionerModel> _practitioners = new List<PractitionerModel>();

        public SettingsForm(LanraTecServices services)
        {
            _services = services;
            FormUtilities.Setup(this, "Settings", 620, 620);

            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 190));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            _environment.Items.AddRange(Enum.GetValues(typeof(CodeEnvironment)).Cast<object>().ToArray());
            Add("Practice ID", _practiceId);
            Add("Practice name", _practiceName);
            Add("Practice token", _practiceToken);
            Add("Practice software", _practicePackage);
            Add("Practice software process", _practiceSoftwareProcess);
            Add("API address", _apiUrl);
            Add("Use API service", _useApiService);
            Add("Database connection", _connection);
            Add("Environment", _environment);
            Add("Update address", _updateUrl);
            Add("Practitioner", _practitioner, FormUtilities.CreateButton("&Load", LoadButtonClick));
            Add(string.Empty, _practitionerStatus);
            _table.SetColumnSpan(_practitionerStatus, 2);
            Add("Prompt polling period (ms)", _promptPollingPeriod);
            Add("Alert polling period (ms)", _alertPollingPeriod);
            Add("Alert polling count", _alertPollingCount);
            Add("Alerts pop to front", _alertPopToFront);

            var ok = FormUtilities.CreateButton("&OK", OkButtonClick);
            var cancel = FormUtilities.CreateButton("&Cancel", null);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.Add(_table);
            Controls.Add(FormUtilities.ButtonRow(cancel, ok));
            AcceptButton = ok;
            CancelButton = cancel;

            _worker.DoWork += WorkerDoWork;
            _worker.RunWorkerCompleted += WorkerRunWorkerCompleted;
            Load += SettingsFormLoad;
            Shown += SettingsFormShown;
            Disposed += (sender, e) => _worker.Dispose();
        }

        private void SettingsFormLoad(object sender, EventArgs e)
        {
            this.Execute(Startup, true, _services);
        }

        private void SettingsFormShown(object sender, EventArgs e)
        {
            // A first run has no address or token yet, so there is nothing to load from.
            this.Execute(() =>
            {
                if (!string.IsNullOrEmpty(_apiUrl.Text) && !string.IsNullOrEmpty(_practiceToken.Text))
                {
                    LoadPractitioners();
                }
            }, true, _services);
        }

        private void LoadButtonClick(object sender, EventArgs e)
        {
            this.Execute(LoadPractitioners, true, _services);
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            this.Execute(Save, true, _services);
        }

        private void WorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // The address and token typed here, not the saved ones: they are what is being tried.
            e.Result = new DesktopService((DesktopSettings)e.Argument).GetPractitioners();
        }

        private void WorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Execute(() => ShowPractitioners(e), true, _services);
        }

        private void Startup()
        {
            var machine = _services.DesktopSettings;
            var practitioner = _services.PractitionerSettings;
            _practiceId.Value = machine.PracticeID;
            _practiceName.Text = machine.PracticeName;
            _practiceToken.Text = machine.PracticeToken;
            _practicePackage.Text = machine.PracticePackage;
            _practiceSoftwareProcess.Text = machine.PracticeSoftwareProcess;
            _apiUrl.Text = machine.ApiUrl;
            _useApiService.Checked = machine.UseApiService;
            _connection.Text = machine.Connection;
            _environment.SelectedItem = machine.Environment;
            _updateUrl.Text = machine.UpdateUrl;
            _practitioner.Text = practitioner.PractitionerId > 0 ? Display(practitioner.PractitionerId, practitioner.PractitionerName) : string.Empty;
            _promptPollingPeriod.Value = practitioner.PromptPollingPeriod;
            _alertPollingPeriod.Value = practitioner.AlertPollingPeriod;
            _alertPollingCount.Value = practitioner.AlertPollingCount;
            _alertPopToFront.Checked = practitioner.AlertPopToFront;
        }

        private void LoadPractitioners()
        {
            if (_worker.IsBusy)
            {
                return;
            }
            _practitionerStatus.Text = "Loading practitioners...";
            _worker.RunWorkerAsync(Read(new DesktopSettings()));
        }

        private void ShowPractitioners(RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            // A failure is expected while the address or token is still being typed, so it is
            // shown beside the list rather than as an error, and an id can still be typed.
            if (e.Error != null)
            {
                _practitionerStatus.Text = $"Could not load practitioners: {e.Error.GetBaseException().Message}";
                return;
            }
            _practitioners = (List<PractitionerModel>)e.Result ?? new List<PractitionerModel>();
            var text = _practitioner.Text;
            _practitioner.Items.Clear();
            _practitioner.Items.AddRange(_practitioners.Select(item => (object)Display(item.Id, item.Name)).ToArray());
            // The current choice is shown with its name from the list; a typed id not in it stays.
            var id = PractitionerId();
            var current = _practitioners.FirstOrDefault(item => item.Id == id);
            _practitioner.Text = current != null ? Display(current.Id, current.Name) : text;
            _practitionerStatus.Text = $"{_practitioners.Count} practitioners loaded.";
        }

        private void Save()
        {
            var practitionerId = PractitionerId();
            // Another practice or practitioner has other consultations and prescriptions, so the
            // last ids seen no longer apply and polling starts again from the newest.
            var reset = (int)_practiceId.Value != _services.DesktopSettings.PracticeID || practitionerId != _services.PractitionerSettings.PractitionerId;
            // The files are written from copies first, so a failed save leaves the settings in use
            // as they were.
            _services.SaveSettings(Read(new DesktopSettings()));
            _services.Files.SaveSettings(Read(new PractitionerSettings(), practitionerId, reset));
            // The same instances the program holds: DesktopSettings is also ApplicationSettings.
            Read(_services.DesktopSettings);
            Read(_services.PractitionerSettings, practitionerId, reset);
            DialogResult = DialogResult.OK;
        }

        private DesktopSettings Read(DesktopSettings settings)
        {
            settings.PracticeID = (int)_practiceId.Value;
            settings.PracticeName = _practiceName.Text.Trim();
            settings.PracticeToken = _practiceToken.Text.Trim();
            settings.PracticePackage = _practicePackage.Text.Trim();
            settings.PracticeSoftwareProcess = _practiceSoftwareProcess.Text.Trim();
            settings.ApiUrl = _apiUrl.Text.Trim();
            settings.UseApiService = _useApiService.Checked;
            settings.Connection = _connection.Text.Trim();
            settings.Environment = _environment.SelectedItem is CodeEnvironment environment ? environment : default(CodeEnvironment);
            settings.UpdateUrl = _updateUrl.Text.Trim();
            return settings;
        }

        private PractitionerSettings Read(PractitionerSettings settings, int practitionerId, bool reset)
        {
            var current = _services.PractitionerSettings;
            settings.PractitionerId = practitionerId;
            // The name comes from the list; a typed id that is not in it keeps the name it had.
            settings.PractitionerName = _practitioners.FirstOrDefault(item => item.Id == practitionerId)?.Name
                ?? (practitionerId == current.PractitionerId ? current.PractitionerName : string.Empty);
            settings.LastConsultationId = reset ? 0 : current.LastConsultationId;
            settings.LastPrescriptionId = reset ? 0 : current.LastPrescriptionId;
            settings.PromptPollingPeriod = (int)_promptPollingPeriod.Value;
            settings.AlertPollingPeriod = (int)_alertPollingPeriod.Value;
            settings.AlertPollingCount = (int)_alertPollingCount.Value;
            settings.AlertPopToFront = _alertPopToFront.Checked;
            return settings;
        }

        /// <summary>
        /// The id at the start of the practitioner box: a picked "id - name" and a typed id read
        /// the same way. Anything else is no practitioner (0).
        /// </summary>
        private int PractitionerId()
        {
            int id;
            int.TryParse(new string(_practitioner.Text.Trim().TakeWhile(char.IsDigit).ToArray()), out id);
            return id;
        }

        private static string Display(int id, string name)
        {
            return $"{id} - {name}";
        }

        private static NumericUpDown Number(int increment)
        {
            return new NumericUpDown { Maximum = int.MaxValue, Increment = increment, ThousandsSeparator = increment > 1, Width = 120 };
        }

        private void Add(string label, Control editor, Control extra = null)
        {
            var row = _table.RowCount++;
            _table.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            _table.Controls.Add(new MetroLabel { Text = label, FontSize = MetroFramework.MetroLabelSize.Small, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft }, 0, row);
            if (editor is MetroTextBox || editor is ComboBox || editor is MetroLabel)
            {
                editor.Dock = DockStyle.Fill;
            }
            _table.Controls.Add(editor, 1, row);
            if (extra != null)
            {
                _table.Controls.Add(extra, 2, row);
            }
        }
    }
}
