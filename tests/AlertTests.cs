using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using LanraTec.Desktop.Controls;
using LanraTec.Desktop.Forms;
using LanraTec.Models.Alerts;
using LanraTec.Models.Data;
using MetroFramework.Controls;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static LanraTec.Desktop.Tests.Jobs;
using static LanraTec.Desktop.Tests.StandIns;

namespace LanraTec.Desktop.Tests
{
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class MedicationAlertTests
    {
        [TearDown]
        public void TearDown() => CloseForms();

        [Test]
        public void PrescriptionOverTheThresholdRaisesAnAlertWindow()
        {
            var sidebar = Sidebar();
            var before = Program.Services.PractitionerSettings.LastPrescriptionId;
            // Warfarin for Peter Nguyen, whose latest INR is over the rule's 4.
            Assert.That(Prescribe(sidebar, 4, "12904").Visible, Is.True);
            Assert.That(Program.Services.PractitionerSettings.LastPrescriptionId, Is.GreaterThan(before));
            Assert.That(Program.AlertsHistory.Last().Alert.Ok, Is.False);
        }

        [Test]
        public void AlertWindowShowsTheAlertAndRecordsTheChosenAction()
        {
            var sidebar = Sidebar();
            Call(sidebar, "AlertsTileClick", null, EventArgs.Empty);
            var window = Prescribe(sidebar, 4, "12904");
            var alert = Field<PrescriptionAlertModel>(window, "_alert");
            Assert.That(Field<MetroLabel>(window, "PatientLabel").Text, Does.StartWith("Peter Nguyen"));
            Assert.That(Field<MetroLabel>(window, "PrescriptionLabel").Text, Does.StartWith("Warfarin 5 mg tablet"));
            Assert.That(Field<MetroLabel>(window, "MessageLabel").Text, Does.Contain("withhold or reduce warfarin"));
            var chart = Drawn(Controls<ChartControl>(window).Single());
            Assert.That(chart.Series["Alert Threshold"].LegendText, Is.EqualTo("Alert Threshold is 4"));
            Assert.That(Points(chart.Series["Alert Threshold"]), Is.EqualTo(Points(chart.Series["INR"])).And.GreaterThan(0));

            var button = Controls<MetroButton>(window).Single(b => b.Text == "Dose adjusted");
            Call(window, "ActionButtonClick", button, EventArgs.Empty);

            Assert.That(window.IsDisposed, Is.True);
            Assert.That(Stored()["AlertActionLog"].Any(a => (int)a["Model"]["LogId"] == alert.Alert.LogId && (int)a["Model"]["ActionId"] == 2), Is.True);
            var row = Field<ListView>(Application.OpenForms.OfType<AlertsForm>().Single(), "AlertsHistoryListView").Items.Cast<ListViewItem>().Single(item => item.Tag == alert);
            Assert.That(row.SubItems.Cast<ListViewItem.ListViewSubItem>().Last().Text, Is.EqualTo("Dose adjusted"));
        }

        [Test]
        public void ChartOnTheAlertWindowOpensItsPopupWhichSavesAndPrints()
        {
            // Metformin for Margaret Wilson, whose eGFR is under the rule's 30.
            var window = Prescribe(Sidebar(), 1, "10482");
            var chart = Controls<ChartControl>(window).Single();
            Drawn(chart);

            Call(chart, "ChartControlClick", chart, EventArgs.Empty);

            var popup = Application.OpenForms.OfType<ChartForm>().Single(form => form.Name == "ChartForm" + Field<PrescriptionAlertModel>(window, "_alert").Alert.LogId * 100);
            Assert.That(Until(() => Field<ChartControl>(popup, "control") != null), Is.True);
            Drawn(Field<ChartControl>(popup, "control"));
            var file = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".gif");
            // As if typed into the dialog, which the answer below then confirms.
            Field<SaveFileDialog>(popup, "ChartSaveFileDialog").FileName = file;
            using (new Modal(dialog => Controls<Button>(dialog).Single(b => b.Text == "Save").PerformClick()))
            {
                Call(popup, "SaveToolStripMenuItemClick", null, EventArgs.Empty);
            }
            using (var image = Image.FromFile(file))
            {
                Assert.That(image.RawFormat, Is.EqualTo(ImageFormat.Gif));
            }
            // No printer here: printing gets as far as the print dialog, and cancelling it prints nothing.
            using (var modal = new Modal(DialogResult.Cancel))
            {
                Call(popup, "PrintToolStripMenuItemClick", null, EventArgs.Empty);
                Assert.That(modal.Texts, Is.EqualTo(new[] { "Print" }));
            }
            Assert.That(Application.OpenForms.OfType<LanraTec.Forms.ErrorForm>(), Is.Empty);
        }

        [Test]
        public void AlertsScreenListsAlertsLiveNewestFirstAndTogglesMyAlerts()
        {
            var sidebar = Sidebar();
            Call(sidebar, "AlertsTileClick", null, EventArgs.Empty);
            var screen = Application.OpenForms.OfType<AlertsForm>().Single();
            var history = Field<ListView>(screen, "AlertsHistoryListView");

            // Spironolactone for Robert Thompson: his potassium is too high, his eGFR is fine (an Ok alert).
            var window = Prescribe(sidebar, 2, "11735");

            var alert = Field<PrescriptionAlertModel>(window, "_alert");
            Assert.That(history.Items[0].Tag, Is.SameAs(alert));
            var ok = Program.AlertsHistory.Single(a => a.Prescription == alert.Prescription && a.Alert.Ok);
            Assert.That(history.Items.Cast<ListViewItem>().Select(item => item.Tag), Has.No.Member(ok));
            window.Close();
            DoubleClick(screen, "AlertsHistoryListViewMouseDoubleClick", history, history.Items[0]);
            Assert.That(Application.OpenForms.OfType<AlertForm>().Count(form => form.Name == window.Name), Is.EqualTo(1));

            Field<TabControl>(screen, "AlertsTabControl").SelectedIndex = 1;
            var mine = Field<ListView>(screen, "UserAlertsListView");
            Assert.That(Until(() => mine.Visible), Is.True);
            // Atorvastatin's rule, which no other test prescribes for practitioner 1; opted out, then in again.
            var row = mine.Items.Cast<ListViewItem>().Single(item => ((AlertOptOutDetailModel)item.Tag).Id == 5);
            Assert.That(DoubleClick(screen, "UserAlertsListViewMouseDoubleClick", mine, row), Does.Contain("has been Opted Out"));
            Assert.That(AlertOptOut(5), Is.True);
            Assert.That(DoubleClick(screen, "UserAlertsListViewMouseDoubleClick", mine, row), Does.Contain("has been Opted In"));
            Assert.That(AlertOptOut(5), Is.False);

            // Closed after its history was loaded again, the screen is called by no alert.
            Call(screen, "RefreshToolStripMenuItemClick", null, EventArgs.Empty);
            Assert.That(Until(() => !Field<BackgroundWorker>(screen, "UserAlertsBackgroundWorker").IsBusy), Is.True);
            screen.Close();
            Assert.That(Handlers(alert), Has.No.Member(screen));
        }

        /// <summary>
        /// Each listed extension writes the chart in its own format; any other is refused, and nothing
        /// is written. Upper case is left out: the code matches case-sensitively.
        /// </summary>
        [TestCase(".bmp", "Bmp")]
        [TestCase(".gif", "Gif")]
        [TestCase(".jpg", "Jpeg")]
        [TestCase(".jpeg", "Jpeg")]
        [TestCase(".png", "Png")]
        [TestCase(".tif", "Tiff")]
        [TestCase(".tiff", "Tiff")]
        [TestCase(".txt", null)]
        public void ChartSavesInTheFormatOfItsExtension(string extension, string format)
        {
            var chart = new ChartModel { Name = "INR", NormalRange = 4, Data = { new ChartDataModel { Date = DateTime.Today, Value = 4.6 } } };
            var popup = new ChartForm(1, chart, new PatientModel { FirstNames = "Peter", Surnames = "Nguyen" }) { Name = "ChartForm1" };
            popup.Show();
            Assert.That(Until(() => Field<ChartControl>(popup, "control") != null), Is.True);
            var control = Field<ChartControl>(popup, "control");
            Drawn(control);
            var file = Path.Combine(Folder, Guid.NewGuid().ToString("N") + extension);

            if (format == null)
            {
                Assert.That(() => control.Save(file), Throws.TypeOf<ArgumentOutOfRangeException>());
                Assert.That(File.Exists(file), Is.False);
                return;
            }
            control.Save(file);
            using (var image = Image.FromFile(file))
            {
                Assert.That(image.RawFormat, Is.EqualTo(typeof(ImageFormat).GetProperty(format).GetValue(null)));
            }
        }

        static Chart Drawn(ChartControl control)
        {
            Assert.That(Until(() => Field<Chart>(control, "_control") != null), Is.True, "the chart was not built");
            return Field<Chart>(control, "_control");
        }

        static int Points(Series series) => Field<ICollection>(series.Points, "Items").Count;

        static bool AlertOptOut(int id) => JArray.Parse(Api("desktop/GetUserAlertOptOuts", "{\"practitionerId\":1}")).Single(rule => (int)rule["Id"] == id).Value<bool>("OptOut");
    }

    /// <summary>
    /// What the job tests share: the sidebar as Program.Main shows it, records made in the practice
    /// software and polled as the sidebar's timers poll, and the user's clicks on list rows.
    /// </summary>
    static class Jobs
    {
        /// <summary>
        /// Fresh settings for practitioner 1 and the sidebar once its startup has ended (arming the update
        /// timer is its last step). Its own polls wait an hour, so only the tests poll.
        /// </summary>
        internal static SidebarForm Sidebar()
        {
            var services = NewServices();
            services.PractitionerSettings.AlertPollingPeriod = services.PractitionerSettings.PromptPollingPeriod = 3600000;
            return SidebarTests.Start(services);
        }

        /// <summary>
        /// The alert window raised by a prescription recorded in the practice software after the start.
        /// </summary>
        internal static AlertForm Prescribe(SidebarForm sidebar, int patientId, string drugNumber)
        {
            var known = Program.AlertsHistory.Count;
            Api("practice/AddPrescription", $"{{\"practitionerId\":1,\"patientId\":{patientId},\"drugNumber\":\"{drugNumber}\"}}");
            Call(sidebar, "RefreshPrescriptions");
            Assert.That(Until(() => Program.AlertsHistory.Skip(known).Any(a => !a.Alert.Ok)), Is.True, "no alert");
            var logId = Program.AlertsHistory.Skip(known).First(a => !a.Alert.Ok).Alert.LogId;
            return Application.OpenForms.OfType<AlertForm>().Single(form => form.Name == "AlertForm" + logId);
        }

        /// <summary>
        /// The ids of consultations recorded in the practice software for the patients, once polled.
        /// </summary>
        internal static int[] Consult(SidebarForm sidebar, params int[] patientIds)
        {
            var ids = patientIds.Select(id => Id(Api("practice/AddConsultation", $"{{\"practitionerId\":1,\"patientId\":{id}}}"))).ToArray();
            // Past the first-poll baseline, so exactly these are fetched.
            Program.Services.PractitionerSettings.LastConsultationId = ids[0] - 1;
            Call(sidebar, "RefreshConsultations");
            Assert.That(Until(() => ids.All(id => Program.PromptsHistory.Any(prompts => prompts.Id == id))), Is.True, "not polled");
            return ids;
        }

        /// <summary>
        /// The objects whose handlers an alert or a prompt calls when its action changes.
        /// </summary>
        internal static IEnumerable<object> Handlers(object model) =>
            Field<EventHandler>(model, "ActionChanged")?.GetInvocationList().Select(handler => handler.Target) ?? Enumerable.Empty<object>();

        internal static IEnumerable<T> Controls<T>(Control parent) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(control => control is T found ? new[] { found } : Controls<T>(control));

        /// <summary>
        /// Double-clicks the row as its list reports it to the handler; the message a box showed, if any.
        /// </summary>
        internal static string DoubleClick(Form form, string handler, ListView list, ListViewItem row)
        {
            using (var modal = new Modal(DialogResult.OK))
            {
                Call(form, handler, list, new MouseEventArgs(MouseButtons.Left, 2, row.Bounds.X + 4, row.Bounds.Y + row.Bounds.Height / 2, 0));
                return modal.Texts.SingleOrDefault();
            }
        }

        /// <summary>
        /// The stand-in's data as it stored it after the last change.
        /// </summary>
        internal static JObject Stored() => JObject.Parse(File.ReadAllText(Path.Combine(Folder, "data.json")));
    }
}
