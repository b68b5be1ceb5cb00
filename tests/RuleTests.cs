using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using LanraTec.Desktop.Forms;
using LanraTec.Models.Prompts;
using LanraTec.Services;
using MetroFramework;
using MetroFramework.Controls;
using NUnit.Framework;
using static LanraTec.Desktop.Tests.StandIns;

namespace LanraTec.Desktop.Tests
{
    /// <summary>
    /// The rules the sidebar's jobs rest on: practice status, the PROMPTS flag, the last-id baseline,
    /// the polling floor, the nightly update time and the API client's failures.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class RuleTests
    {
        [TearDown]
        public void TearDown() => CloseForms();

        /// <summary>
        /// Each status colours the tiles, blocks Reports and Alerts or not, says why in the tooltip, and
        /// is checked again in 2 minutes while something is wrong, else in 15.
        /// </summary>
        [TestCase("no connection", "Silver", true, "has not been configured", 2)]
        [TestCase("no answer", "Orange", false, "cannot be retrieved", 2)]
        [TestCase("{\"Stopped\":true}", "Red", true, "has been stopped", 2)]
        [TestCase("{\"LastRunHoursAgo\":30}", "Orange", false, "has not run for 24 hours", 2)]
        [TestCase("{\"LastRunHoursAgo\":30,\"Test\":true}", "White", false, null, 15)]
        [TestCase("", "White", false, null, 15)]
        public void PracticeStatusSetsTilesBlockingAndRecheck(string practice, string colour, bool blocked, string message, int minutes)
        {
            var services = NewServices();
            if (practice == "no connection")
                services.DesktopSettings.Connection = string.Empty;
            else if (practice == "no answer")
                services.DesktopSettings.ApiUrl = $"http://127.0.0.1:{FreePort()}";
            else if (practice != string.Empty)
                services.DesktopSettings.ApiUrl = Variant(practice);
            Program.Services = services;
            using (var sidebar = new SidebarForm())
            {
                Call(sidebar, "CheckPracticeStatus");
                var reports = Field<MetroTile>(sidebar, "ReportsTile");
                Assert.That(reports.BackColor, Is.EqualTo(typeof(MetroColors).GetProperty(colour).GetValue(null)));
                Assert.That(Field<bool>(sidebar, "_practiceStopped"), Is.EqualTo(blocked));
                var tooltip = Field<ToolTip>(sidebar, "SidebarToolTip").GetToolTip(reports);
                Assert.That(tooltip, message == null ? (NUnit.Framework.Constraints.IResolveConstraint)Is.EqualTo("Show Reports Screen") : Does.Contain(message));
                Assert.That(Field<Timer>(sidebar, "CheckPracticeStatusTimer").Interval, Is.EqualTo(minutes * 60000));
            }
        }

        /// <summary>
        /// The shipped practice turns prompts on; then only a PROMPTS flag that reads as a boolean (any
        /// case) or does not (off) changes them, an empty or missing one leaves them as they were.
        /// </summary>
        [TestCase("[{\"Flag\":\"prompts\",\"Value\":\"False\"}]", false)]
        [TestCase("[{\"Flag\":\"PROMPTS\",\"Value\":\"maybe\"}]", false)]
        [TestCase("[{\"Flag\":\"PROMPTS\",\"Value\":\"\"}]", true)]
        [TestCase("[{\"Flag\":\"REPORTS\",\"Value\":\"true\"}]", true)]
        public void PromptsFlagShowsOrHidesThePrompts(string flags, bool shown)
        {
            var sidebar = SidebarTests.Start(NewServices());
            var tile = Field<MetroTile>(sidebar, "PromptsTile");
            var item = Field<ToolStripMenuItem>(sidebar, "PromptsToolStripMenuItem");
            Assert.That(tile.Visible && item.Available, Is.True);
            Program.Services.DesktopSettings.ApiUrl = Variant($"{{\"Flags\":{flags}}}");
            Call(sidebar, "CheckPracticeStatus");
            Assert.That(tile.Visible, Is.EqualTo(shown));
            Assert.That(item.Available, Is.EqualTo(shown));
        }

        /// <summary>
        /// With no stored id only the newest prescription is checked, so an older one that would alert
        /// never does; the stored id moves to the newest and is saved.
        /// </summary>
        [Test]
        public void PrescriptionBaselineChecksOnlyTheNewest()
        {
            Program.Services = NewServices(3);
            Api("practice/AddPrescription", "{\"practitionerId\":3,\"patientId\":4,\"drugNumber\":\"12904\"}");
            // Amoxicillin has no alert rules.
            var newest = Id(Api("practice/AddPrescription", "{\"practitionerId\":3,\"patientId\":6,\"drugNumber\":\"14018\"}"));
            using (var sidebar = new SidebarForm())
            {
                Assert.That(Call(sidebar, "GetPrescriptions"), Is.Empty);
                Assert.That(new LanraTecServices(Program.Services.Files).PractitionerSettings.LastPrescriptionId, Is.EqualTo(newest));
                Assert.That(Call(sidebar, "GetPrescriptions"), Is.Empty);
            }
        }

        [Test]
        public void ConsultationBaselineChecksOnlyTheNewest()
        {
            Program.Services = NewServices(3);
            // Aisha is due cervical screening; Daniel fits no prompt.
            Api("practice/AddConsultation", "{\"practitionerId\":3,\"patientId\":3}");
            var newest = Id(Api("practice/AddConsultation", "{\"practitionerId\":3,\"patientId\":6}"));
            using (var sidebar = new SidebarForm())
            {
                var checkedConsultation = ((Collection<ConsultationPromptsModel>)Call(sidebar, "GetConsultations")).Single();
                Assert.That(checkedConsultation.Id, Is.EqualTo(newest));
                Assert.That(checkedConsultation.Prompts, Is.Empty);
                Assert.That(Program.Services.PractitionerSettings.LastConsultationId, Is.EqualTo(newest));
            }
        }

        /// <summary>
        /// At start the stored id becomes the newest even when that is lower, so scripts written while
        /// the program was closed raise no alerts.
        /// </summary>
        [Test]
        public void StartResetsTheStoredPrescriptionIdToTheNewest()
        {
            Program.Services = NewServices(3);
            Program.Services.PractitionerSettings.LastPrescriptionId = int.MaxValue;
            var newest = Program.Services.Desktop.Value.GetLastPrescription(3).Id;
            using (var sidebar = new SidebarForm())
            {
                Call(sidebar, "UpdateLastPrescriptionId");
            }
            Assert.That(new LanraTecServices(Program.Services.Files).PractitionerSettings.LastPrescriptionId, Is.EqualTo(newest));
        }

        /// <summary>
        /// A zero period would be an invalid timer interval; anything under 2 s would flood the server.
        /// </summary>
        [TestCase(0, 2000)]
        [TestCase(2500, 2500)]
        public void PollingIsNeverFasterThanTwoSeconds(int period, int interval)
        {
            var services = NewServices();
            services.PractitionerSettings.PromptPollingPeriod = services.PractitionerSettings.AlertPollingPeriod = period;
            var sidebar = SidebarTests.Start(services);
            Assert.That(Field<Timer>(sidebar, "ConsultationsTimer").Interval, Is.EqualTo(interval));
            Assert.That(Field<Timer>(sidebar, "PrescriptionsTimer").Interval, Is.EqualTo(interval));
        }

        /// <summary>
        /// The nightly check falls on a random minute from 23:00 to 23:58 of the next day.
        /// </summary>
        [Test]
        public void UpdateCheckFallsInTheElevenOClockHour()
        {
            const int addDays = 1;
            var night = DateTime.Today.AddDays(addDays).AddHours(23);
            using (var sidebar = new SidebarForm())
            {
                var before = DateTime.Now;
                var interval = (int)Call(sidebar, "GetCheckForUpdateRandomTimeInterval", addDays);
                var after = DateTime.Now;
                // Less one millisecond, which the int interval may drop.
                Assert.That(interval, Is.InRange((night - after).TotalMilliseconds - 1, (night.AddMinutes(58) - before).TotalMilliseconds));
            }
        }

        /// <summary>
        /// Before 23:00 the first check is tonight, from 23:00 tomorrow night: either way the next
        /// eleven o'clock hour still ahead, never a past one.
        /// </summary>
        [Test]
        public void FirstUpdateCheckIsTheNextNightAhead()
        {
            using (var sidebar = new SidebarForm())
            {
                Call(sidebar, "StartCheckForUpdateTimer");
                var interval = TimeSpan.FromMilliseconds(Field<Timer>(sidebar, "CheckForUpdateTimer").Interval);
                // The int interval drops a fraction of a millisecond, so 23:00 sharp may read 22:59:59.999.
                Assert.That(DateTime.Now.Add(interval).AddSeconds(1).Hour, Is.EqualTo(23));
                Assert.That(interval, Is.LessThan(TimeSpan.FromHours(25)));
            }
        }

        /// <summary>
        /// A failure reaches the caller with the server's own message.
        /// </summary>
        [Test]
        public void ServerMessageReachesTheCaller()
        {
            var services = NewServices();
            var exception = Assert.Throws<ApplicationException>(() => services.Reports.Value.GetReportContent(9999));
            Assert.That(exception.Message, Is.EqualTo("No report has the id 9999."));
        }
    }
}
