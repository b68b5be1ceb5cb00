using System;
using System.Windows.Forms;
using LanraTec.Services;
using MetroFramework.Forms;

namespace LanraTec.Forms
{
    /// <summary>
    /// About: what this program is, the machine it runs on, and the practice and practitioner it
    /// works for, which is what support asks first.
    /// </summary>
    public class InformationForm : MetroForm
    {
        readonly LanraTecServices _services;
        /// <summary>
        /// Two columns, item and value, with no header row; a selected row highlights across both
        /// columns.
        /// </summary>
        readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };

        public InformationForm(LanraTecServices services)
        {
            _services = services;
            FormUtilities.Setup(this, "About LanraTec Desktop", 560, 420);
            _list.Columns.Add("Item", 160);
            _list.Columns.Add("Value", 350);
            var close = FormUtilities.CreateButton("&Close", (sender, e) => Close());
            Controls.Add(_list);
            Controls.Add(FormUtilities.ButtonRow(close));
            // Enter and Escape both close the form, since Close is its only button.
            AcceptButton = close;
            CancelButton = close;
            Load += InformationFormLoad;
        }

        private void InformationFormLoad(object sender, EventArgs e)
        {
            this.Execute(Startup, true, _services);
        }

        private void Startup()
        {
            var information = _services.Information;
            var settings = _services.DesktopSettings;
            var practitioner = _services.PractitionerSettings;
            // Replaces the caption passed to Setup with the program's own title.
            Text = $"About {information.Title}";
            Add("Title", information.Title);
            Add("Company", information.Company);
            Add("Copyright", information.Copyright);
            Add("Trademark", information.Trademark);
            Add("Version", information.Version);
            Add("Build", information.Build);
            Add(".NET Framework", information.DotNetFrameworkVersion);
            Add("Machine", information.MachineName);
            Add("Session", information.Session);
            Add("Terminal Server", information.TerminalServer);
            Add("Windows User", information.WindowsUser);
            Add("Windows Version", information.WindowsVersion);
            // A null ID or name interpolates as empty, which leaves a stray space in the value.
            Add("Practice", $"{settings.PracticeID} {settings.PracticeName}");
            Add("Practice Software", settings.PracticePackage);
            Add("Practitioner", $"{practitioner.PractitionerId} {practitioner.PractitionerName}");
            Add("API", settings.ApiUrl);
            Add("Environment", settings.Environment);
        }

        private void Add(string item, object value)
        {
            // Convert.ToString turns null into an empty string, so a missing value shows as a
            // blank cell. Rows appear in the order they are added.
            _list.Items.Add(new ListViewItem(new[] { item, Convert.ToString(value) }));
        }
    }
}
