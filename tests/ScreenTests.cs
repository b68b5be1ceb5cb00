using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using BrightIdeasSoftware;
using LanraTec.Desktop.Controls;
using LanraTec.Desktop.Forms;
using LanraTec.Forms;
using LanraTec.Models.Data;
using MetroFramework.Controls;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static LanraTec.Desktop.Tests.Jobs;
using static LanraTec.Desktop.Tests.StandIns;

namespace LanraTec.Desktop.Tests
{
    /// <summary>
    /// The screens the sidebar opens besides alerts and prompts: reports, patient data options,
    /// templates and performance.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class ScreenTests
    {
        /// <summary>
        /// Runs after every test, passed or failed, so that forms left open cannot leak into the
        /// next test's OpenForms lookups, which use Single and would fail on a second match.
        /// </summary>
        [TearDown]
        public void TearDown() => CloseForms();

        [Test]
        public void ReportsScreenGroupsDescribesAndWritesAReportAsHtml()
        {
            var sidebar = Sidebar();
            // The handler is called with a null sender and empty arguments, since only its body is
            // under test; the screen it opens is then found among the open forms.
            Call(sidebar, "ReportsTileClick", null, EventArgs.Empty);
            var screen = Application.OpenForms.OfType<ReportsForm>().Single();
            var list = Reports(screen);
            // Groups are compared in display order, and their counts of 2, 2 and 1 make up the
            // five items that Reports waits for.
            Assert.That(list.Groups.Cast<ListViewGroup>().Select(group => group.Header + " " + group.Items.Count), Is.EqualTo(new[] { "Clinical 2", "Medication 2", "Practice 1" }));
            var report = list.Items.Cast<ListViewItem>().Single(item => item.Text == "eGFR below 60");

            // Selecting the item raises the list's own selection change, which is what fills in
            // the description; no click is simulated.
            report.Selected = true;
            Assert.That(Field<MetroLabel>(screen, "ReportDescription").Text, Is.EqualTo("Patients whose latest eGFR is below 60, for a kidney health check."));

            // Under Mono the documents folder is the home the process started with, not the test's HOME.
            var documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LanraTec");
            // The folder may already hold real files, so they are listed first; the finally block
            // then removes only new files, or the whole folder when this test created it.
            var existed = Directory.Exists(documents);
            var before = existed ? Directory.GetFiles(documents, "*", SearchOption.AllDirectories) : new string[0];
            try
            {
                DoubleClick(screen, "ReportsListViewMouseDoubleClick", list, report);
                // The screen has closed; the dialog that writes the report, owned by the sidebar, has not.
                Assert.That(screen.IsDisposed, Is.True);
                Assert.That(Application.OpenForms.OfType<ProgressDialog>().Single().Owner, Is.SameAs(sidebar));
                // Until pumps messages so the dialog's work can run; after 15 seconds it returns
                // false, which fails the test instead of hanging it.
                Assert.That(Until(() => !Application.OpenForms.OfType<ProgressDialog>().Any()), Is.True);
                // Except(before) leaves only the files this run wrote, and Single fails if there
                // are none or several.
                var file = Directory.GetFiles(Path.Combine(documents, "Reports")).Except(before).Single();
                // Only the end of the name is fixed: the report name and then the practice name
                // from NewServices.
                Assert.That(Path.GetFileName(file), Does.EndWith(" eGFR below 60 - Riverside Family Practice.html"));
                Assert.That(File.ReadAllText(file), Does.StartWith("<!DOCTYPE html>").And.Contains("<h1>eGFR below 60</h1>"));
            }
            finally
            {
                if (!existed)
                    Directory.Delete(documents, true);
                else
                    Directory.GetFiles(documents, "*", SearchOption.AllDirectories).Except(before).ToList().ForEach(File.Delete);
            }
        }

        /// <summary>
        /// A refresh rebuilds the keyword items; a keyword keeps the reports that have it and enables
        /// Clear; Clear shows every report again.
        /// </summary>
        [Test]
        public void KeywordFilterKeepsTheReportsWithItUntilCleared()
        {
            // Opened directly rather than from the sidebar; Reports then waits until all five
            // reports are listed.
            var screen = new ReportsForm();
            screen.Show();
            var list = Reports(screen);
            var clear = Field<MetroButton>(screen, "ClearKeywordFilterButton");
            var keywords = Field<FlowLayoutPanel>(screen, "KeywordsPanel").Controls;
            // Taken before the refresh, so the later check shows that the keyword items are
            // rebuilt with the same texts, none lost or doubled.
            var loaded = keywords.Cast<Control>().Select(item => item.Text).ToList();

            Call(screen, "RefreshToolStripMenuItemClick", null, EventArgs.Empty);
            // The refresh runs on the background worker; waiting for it to go idle and then
            // finding no ErrorForm shows it ended without error.
            Assert.That(Until(() => !Field<BackgroundWorker>(screen, "ReportsBackgroundWorker").IsBusy), Is.True);
            Assert.That(Application.OpenForms.OfType<ErrorForm>(), Is.Empty);
            Assert.That(keywords.Cast<Control>().Select(item => item.Text), Is.EqualTo(loaded));

            // The keyword control itself is passed as the sender, which is how the handler tells
            // which keyword was clicked.
            Call(screen, "KeywordItemClick", keywords.Cast<Control>().Single(item => item.Text == "Pathology"), EventArgs.Empty);
            Assert.That(list.Items.Cast<ListViewItem>().Select(item => item.Text), Is.EquivalentTo(new[] { "HbA1c above 8%", "eGFR below 60" }));
            Assert.That(clear.Enabled, Is.True);

            Call(screen, "ClearKeywordFilterClick", clear, EventArgs.Empty);
            // Five is the full list, so Clear has brought back every report.
            Assert.That(list.Items.Count, Is.EqualTo(5));
            Assert.That(clear.Enabled, Is.False);
        }

        /// <summary>
        /// Each button flips its own sharing option, saves it with the service and redraws the row. A
        /// patient with no stored option (null) shows as opted in and is opted out.
        /// </summary>
        [TestCase(1, "LanraTecOptOut", true)]
        [TestCase(2, "DoNotLinkMyData", true)]
        [TestCase(3, "DoNotAllowSecondaryUsage", true)]
        [TestCase(1, "LanraTecOptOut", false)]
        public void PatientDataOptionButtonTogglesAndSavesTheSharingState(int column, string option, bool stored)
        {
            Call(Sidebar(), "PatientOptOutTileClick", null, EventArgs.Empty);
            var screen = Application.OpenForms.OfType<PatientOptOutForm>().Single();
            var row = Search(screen, "Chen").Single();
            // When stored is false, the && short-circuits and the option is set to null below, so
            // the expected start is opted in; otherwise it is patient 10's saved value.
            var before = stored && Patient(10).Value<bool>(option);
            if (!stored)
            {
                // Reflection writes null into the row's model, which needs a nullable property;
                // RefreshObject then redraws the row so the cell shows the null state.
                typeof(PatientOptOutDetailModel).GetProperty(option).SetValue(row.RowObject, null);
                Field<ObjectListView>(screen, "PatientsListView").RefreshObject(row.RowObject);
            }
            Assert.That(row.SubItems[column].Text, Is.EqualTo(before ? "Opted Out" : "Opted In"));

            string message;
            // The Modal answers the confirmation with OK on the dialog's own thread, which lets
            // the click handler return.
            using (var modal = new Modal(DialogResult.OK))
            {
                // The click is aimed at the centre of the option's cell so that the list's hit
                // test finds that column; OnMouseClick is called directly instead of sending a
                // real mouse event.
                var cell = row.SubItems[column].Bounds;
                Call(Field<ObjectListView>(screen, "PatientsListView"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
                message = modal.Texts.Single();
            }

            Assert.That(message, Does.StartWith("\nWilliam Chen has been"));
            Assert.That(Patient(10).Value<bool>(option), Is.EqualTo(!before));
            Assert.That(row.SubItems[column].Text, Is.EqualTo(before ? "Opted In" : "Opted Out"));
        }

        /// <summary>
        /// Fewer than 2 letters once trimmed asks for more and searches nothing.
        /// </summary>
        [Test]
        public void PatientSearchNeedsTwoLetters()
        {
            // A single letter padded with spaces: the spaces must not count toward the two
            // letters.
            const string text = " J ";
            var screen = new PatientOptOutForm();
            screen.Show();
            Field<MetroTextBox>(screen, "SearchTextBox").Text = text;
            using (var modal = new Modal(DialogResult.OK))
            {
                Call(screen, "SearchButtonClick", null, EventArgs.Empty);
                Assert.That(modal.Texts, Is.EqualTo(new[] { "\nEnter at least 2 letters to search for patients." }));
            }
            // The worker never started, and the button was not left disabled.
            Assert.That(Field<BackgroundWorker>(screen, "SearchBackgroundWorker").IsBusy, Is.False);
            Assert.That(Field<MetroButton>(screen, "SearchButton").Enabled, Is.True);
        }

        /// <summary>
        /// Analyse Data of a patient opted out in the practice software is refused with that software's
        /// instructions (Best Practice's own, or general ones), and nothing is saved.
        /// </summary>
        [TestCase("BEST PRACTICE", "opted out in Best Practice.\n\nTo opt-in, un-tick the \"Opt Out De-Identified Data Extraction\"")]
        [TestCase("Medical Director", "opted out in your practice software.\n\nTo opt-in, un-tick the opt-out option")]
        public void PracticeSoftwareOptOutIsRefusedWithInstructions(string package, string instructions)
        {
            // Fresh services in their own folder, so the changed package stays out of the settings
            // files that other tests use.
            Program.Services = NewServices();
            // The upper-case name still gets Best Practice's own instructions, so the match does
            // not depend on case; any other package gets the general text.
            Program.Services.DesktopSettings.PracticePackage = package;
            var screen = new PatientOptOutForm();
            screen.Show();
            var row = Search(screen, "Papadopoulos").Single();

            using (var modal = new Modal(DialogResult.OK))
            {
                // Column 1 is the LanraTecOptOut option, as in the toggle test; the handler is
                // given the cell arguments directly, without a click.
                Call(screen, "HandleButtonClick", null, new CellClickEventArgs(row.RowObject, 1, row));
                Assert.That(modal.Texts.Single(), Does.StartWith("\nHelen Papadopoulos is " + instructions));
            }
            // Patient 7 is still not opted out, so the refusal saved nothing.
            Assert.That(Patient(7).Value<bool>("LanraTecOptOut"), Is.False);
        }

        [Test]
        public void TemplatesScreenListsThePracticeTemplates()
        {
            Call(Sidebar(), "TemplatesTileClick", null, EventArgs.Empty);

            var list = Field<ListView>(Application.OpenForms.OfType<TemplatesForm>().Single(), "TemplatesListView");
            // The list fills after the screen opens, so the test waits for the first item and then
            // checks the whole list in order.
            Assert.That(Until(() => list.Items.Count > 0), Is.True);
            Assert.That(list.Items.Cast<ListViewItem>().Select(item => item.Text), Is.EqualTo(new[] { "Chronic disease management plan", "Team care arrangement", "Health assessment 75+", "Mental health treatment plan" }));
        }

        [Test]
        public void PerformanceScreenShowsChartsThatEachOpenTheirPopup()
        {
            Call(Sidebar(), "PerformanceToolStripMenuItemClick", null, EventArgs.Empty);
            var screen = Application.OpenForms.OfType<PerformanceForm>().Single();
            // Practitioner 1 has raised alerts, actioned alerts and actioned prompts in the shipped data.
            Assert.That(Until(() => Controls<ChartControl>(screen).Count(chart => Field<Chart>(chart, "_control") != null) == 3), Is.True);

            // Each chart's click handler is called with the chart itself as the sender.
            foreach (var chart in Controls<ChartControl>(screen))
            {
                Call(chart, "ChartControlClick", chart, EventArgs.Empty);
            }

            // The names are matched regardless of order; three distinct names show that each chart
            // opened its own popup.
            Assert.That(Application.OpenForms.OfType<ChartForm>().Select(popup => popup.Name), Is.EquivalentTo(new[] { "ChartForm-1", "ChartForm-2", "ChartForm-3" }));
        }

        /// <summary>
        /// Waits up to 15 seconds for all five reports and fails with a message otherwise, so
        /// callers can rely on a full list.
        /// </summary>
        static ListView Reports(ReportsForm screen)
        {
            var list = Field<ListView>(screen, "ReportsListView");
            Assert.That(Until(() => list.Items.Count == 5), Is.True, "reports not listed");
            return list;
        }

        /// <summary>
        /// The rows a search finds, once the search has ended.
        /// </summary>
        static OLVListItem[] Search(PatientOptOutForm screen, string text)
        {
            // The search handler reads the text box, so the text is set first.
            Field<MetroTextBox>(screen, "SearchTextBox").Text = text;
            Call(screen, "SearchButtonClick", null, EventArgs.Empty);
            var list = Field<ObjectListView>(screen, "PatientsListView");
            // The list becomes visible once results are shown; if it does not within the wait, the
            // test fails with "no rows".
            Assert.That(Until(() => list.Visible), Is.True, "no rows");
            return list.Items.Cast<OLVListItem>().ToArray();
        }

        /// <summary>
        /// The patient's sharing options as the practice software's database holds them.
        /// </summary>
        static JToken Patient(int id) => JObject.Parse(Api("practice/Lists", "{}"))["Patients"].Single(patient => (int)patient["Id"] == id);
    }
}
