// Stands in for the practice software (Best Practice). It runs as the process the desktop's
// CheckForRunningPracticeSoftware looks for ("BestPractice"), and records a consultation or a
// prescription for a practitioner and a patient in the practice database, which the LanraTec API
// stand-in serves (POST {api}/practice/Lists, AddConsultation, AddPrescription).
// Usage: mono BestPractice.exe [API address, default http://127.0.0.1:5080]; see the .csproj for
// starting it under its own process name on Mono.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace LanraTec.Stubs.PracticeSoftware
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new PracticeForm(args.Length > 0 ? args[0].TrimEnd('/') : "http://127.0.0.1:5080"));
        }
    }

    class PracticeForm : Form
    {
        readonly string _api;
        readonly ComboBox _practitioners = Picker("PractitionerPicker"), _patients = Picker("PatientPicker"), _drugs = Picker("DrugPicker");
        readonly CheckBox _repeat = new CheckBox { Name = "RepeatCheckBox", Text = "Repeat", AutoSize = true };
        readonly Label _status = new Label { Name = "StatusLabel", Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(8, 0, 8, 0) };

        public PracticeForm(string api)
        {
            _api = api;
            Text = "Best Practice (stand-in)";
            ClientSize = new Size(440, 220);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            void Row(string label, Control control)
            {
                layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                layout.Controls.Add(control);
            }
            Row("API", new Label { Text = api, AutoSize = true, Anchor = AnchorStyles.Left });
            Row("Practitioner", _practitioners);
            Row("Patient", _patients);
            Row("Drug", _drugs);
            Row(string.Empty, _repeat);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(8, 4, 8, 0) };
            buttons.Controls.Add(Button("Record consultation", () => Record("Consultation")));
            buttons.Controls.Add(Button("Record prescription", () => Record("Prescription")));
            buttons.Controls.Add(Button("Reload", Reload));

            Controls.Add(layout);
            Controls.Add(buttons);
            Controls.Add(_status);
            Shown += (sender, e) => Run(Reload);
        }

        static ComboBox Picker(string name) => new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };

        Button Button(string text, Action action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (sender, e) => Run(action);
            return button;
        }

        // Any failure (the API down, an unknown id) is shown in the status line; the window stays.
        void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                _status.Text = exception.Message;
            }
        }

        void Reload()
        {
            var lists = JObject.Parse(Post("Lists", new JObject()));
            Fill(_practitioners, lists["Practitioners"].Select(p => new Item((string)p["Id"], (string)p["Name"])));
            Fill(_patients, lists["Patients"].Select(p => new Item((string)p["Id"], $"{p["FirstNames"]} {p["Surnames"]} ({(DateTime)p["DateOfBirth"]:d})")));
            Fill(_drugs, ((JObject)lists["Drugs"]).Properties().Select(d => new Item(d.Name, (string)d.Value)));
            _status.Text = $"{_patients.Items.Count} patients loaded from {_api}";
        }

        static void Fill(ComboBox picker, System.Collections.Generic.IEnumerable<Item> items)
        {
            picker.Items.Clear();
            picker.Items.AddRange(items.ToArray());
            picker.SelectedIndex = picker.Items.Count > 0 ? 0 : -1;
        }

        void Record(string what)
        {
            var body = new JObject { ["practitionerId"] = int.Parse(Key(_practitioners)), ["patientId"] = int.Parse(Key(_patients)) };
            if (what == "Prescription")
            {
                body["drugNumber"] = Key(_drugs);
                body["repeat"] = _repeat.Checked;
            }
            var answer = JObject.Parse(Post("Add" + what, body));
            _status.Text = $"{what} {answer["Id"]} recorded at {DateTime.Now:T} for {_patients.SelectedItem}" + (answer["Drug"] != null ? $": {answer["Drug"]}" : ".");
        }

        static string Key(ComboBox picker) => (picker.SelectedItem as Item)?.Key ?? throw new ApplicationException("Choose a practitioner, a patient and a drug first.");

        string Post(string method, JObject body)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/json";
                try
                {
                    return web.UploadString($"{_api}/practice/{method}", body.ToString());
                }
                catch (WebException exception) when (exception.Response != null)
                {
                    // The API stand-in answers a failure with {"Message": ...}.
                    using (var reader = new StreamReader(exception.Response.GetResponseStream()))
                    {
                        throw new ApplicationException((string)JObject.Parse(reader.ReadToEnd())["Message"]);
                    }
                }
            }
        }

        class Item
        {
            public Item(string key, string text)
            {
                Key = key;
                Text = text;
            }

            public string Key { get; }
            public string Text { get; }
            public override string ToString() => Text;
        }
    }
}
