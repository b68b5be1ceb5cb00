using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanraTec.Common;
using LanraTec.Desktop.Forms;
using LanraTec.Forms;
using LanraTec.Services;
using MetroFramework;
using MetroFramework.Controls;
using NUnit.Framework;
using static LanraTec.Desktop.Tests.StandIns;

namespace LanraTec.Desktop.Tests
{
    /// <summary>
    /// The sidebar's own jobs, each through its handler as the user starts it.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class SidebarTests
    {
        /// <summary>
        /// Closes every form after each test, including a sidebar left running, so no timers or
        /// windows carry into the next test.
        /// </summary>
        [TearDown]
        public void TearDown() => CloseForms();

        /// <summary>
        /// Shows the sidebar as Program.Main does and waits until its startup has ended: arming the
        /// update timer is its last step.
        /// </summary>
        internal static SidebarForm Start(LanraTecServices services)
        {
            // Program.Services is static, so each Start replaces whatever services the previous
            // test left there.
            Program.Services = services;
            var sidebar = new SidebarForm();
            sidebar.Show();
            // Until keeps the message loop running so that startup can finish; if the timer is not
            // armed within 15 seconds, the test fails here with that message.
            Assert.That(Until(() => Field<Timer>(sidebar, "CheckForUpdateTimer").Enabled), Is.True, "startup did not end");
            return sidebar;
        }

        [Test]
        public void StartLogsTheProgramAndAsksForMissingSettingsFirst()
        {
            // NewServices(0) saves a practitioner id of 0, which the log reports as not set;
            // startup then opens the Settings dialog, and the Modal cancels it.
            var services = NewServices(0);
            using (var modal = new Modal(DialogResult.Cancel))
            {
                var sidebar = Start(services);
                // Settings was the only window startup opened; because it is not a message box,
                // Modal records its title.
                Assert.That(modal.Texts, Is.EqualTo(new[] { "Settings" }));
                var screen = Screen.PrimaryScreen.WorkingArea;
                // The sidebar sits in the bottom-right corner of the working area, with its top
                // MaxHeight above the bottom edge; MaxHeight is private and is read by calling its
                // getter.
                Assert.That(sidebar.Location, Is.EqualTo(new Point(screen.Right - sidebar.Width, screen.Bottom - (int)Call(sidebar, "get_MaxHeight"))));
                // Without a practitioner nothing is polled.
                Assert.That(Field<Timer>(sidebar, "PrescriptionsTimer").Enabled, Is.False);
            }
            Assert.That(File.ReadAllText(services.Files.LogFile), Does.Contain(services.Information.Title)
                .And.Contain("Practice:           1001 Riverside Family Practice")
                .And.Contain("Practitioner Id not set.")
                .And.Contain("API Ping Result: pong")
                .And.Contain("Practice status is OK.")
                .And.Contain("Verified Database: OK"));
        }

        [Test]
        public void LogoTileShowsHidesAndDragsTheSidebarAndOpensTheMenu()
        {
            var sidebar = Start(NewServices());
            var tile = Field<MetroTile>(sidebar, "LanraTecTile");
            // The first click expands the sidebar to full height and the second collapses it to
            // the 48-pixel tile; both are waited for, because the height does not change at once.
            Call(sidebar, "LanraTecTileClick", tile, EventArgs.Empty);
            Assert.That(Until(() => sidebar.Height == (int)Call(sidebar, "get_MaxHeight")), Is.True, "shown");
            Call(sidebar, "LanraTecTileClick", tile, EventArgs.Empty);
            Assert.That(Until(() => sidebar.Height == 48), Is.True, "hidden");

            // A left press at (10,10) followed by a move to (30,25) should shift the sidebar by
            // the mouse's offset, 20 across and 15 down.
            var from = sidebar.Location;
            Call(sidebar, "LanraTecTileMouseDown", tile, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Call(sidebar, "LanraTecTileMouseMove", tile, new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
            Call(sidebar, "LanraTecTileMouseUp", tile, new MouseEventArgs(MouseButtons.Left, 1, 30, 25, 0));
            // Once released, the mouse no longer moves it.
            Call(sidebar, "LanraTecTileMouseMove", tile, new MouseEventArgs(MouseButtons.None, 0, 60, 60, 0));
            // So the location is the start plus (20,15), and the later move to (60,60) after
            // release added nothing.
            Assert.That(sidebar.Location, Is.EqualTo(new Point(from.X + 20, from.Y + 15)));

            // A right press opens the tray icon's context menu instead of starting a drag.
            Call(sidebar, "LanraTecTileMouseDown", tile, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
            var menu = Field<ContextMenuStrip>(sidebar, "NotifyIconContextMenuStrip");
            Assert.That(Until(() => menu.Visible), Is.True, "menu");
            // The menu takes the right button's release; the mouse moving on does not drag the sidebar.
            menu.Close();
            Call(sidebar, "LanraTecTileMouseMove", tile, new MouseEventArgs(MouseButtons.None, 0, 60, 60, 0));
            // The location is still where the left drag put it, so the right press started no
            // drag.
            Assert.That(sidebar.Location, Is.EqualTo(new Point(from.X + 20, from.Y + 15)));
        }

        [Test]
        public void StoppedPracticeBlocksReportsWithItsMessage()
        {
            var services = NewServices();
            services.DesktopSettings.ApiUrl = Variant("{\"Stopped\":true}");
            var sidebar = Start(services);
            using (var modal = new Modal(DialogResult.OK))
            {
                // Instead of opening the reports screen, the click shows the stopped message, and
                // the tile turns red.
                Call(sidebar, "ReportsTileClick", null, EventArgs.Empty);
                Assert.That(modal.Texts.Single(), Does.StartWith("Your practice has been stopped."));
            }
            Assert.That(Application.OpenForms.OfType<ReportsForm>(), Is.Empty);
            Assert.That(Field<MetroTile>(sidebar, "ReportsTile").BackColor, Is.EqualTo(MetroColors.Red));
        }

        [Test]
        public void SettingsAreSavedTakenByTheServiceAndTheStatusCheckedAgain()
        {
            var sidebar = Start(NewServices());
            var stopped = Variant("{\"Stopped\":true}");
            // This Modal fills in the settings dialog on the dialog's own thread and then runs its
            // OK handler, rather than only setting a result.
            using (new Modal(form =>
            {
                Field<MetroTextBox>(form, "_apiUrl").Text = stopped;
                Field<ComboBox>(form, "_practitioner").Text = "2";
                Call(form, "OkButtonClick", null, EventArgs.Empty);
            }))
            {
                // Returns only after the Modal has pressed OK and the dialog has closed, so the
                // saved files can be read straight after.
                Call(sidebar, "SettingsTileClick", null, EventArgs.Empty);
            }
            // A new LanraTecServices over the same files reads the settings back from disk, which
            // proves they were saved and not only held in memory.
            var saved = new LanraTecServices(Program.Services.Files);
            Assert.That(saved.DesktopSettings.ApiUrl, Is.EqualTo(stopped));
            Assert.That(saved.PractitionerSettings.PractitionerId, Is.EqualTo(2));
            // Another practitioner's ids start again from the newest.
            Assert.That(saved.PractitionerSettings.LastPrescriptionId, Is.Zero);
            // With the new address, the status was checked again and the practice was found
            // stopped.
            Assert.That(Field<bool>(sidebar, "_practiceStopped"), Is.True);
            // With practitioner 2 set, prescription polling is running, unlike at startup without
            // a practitioner.
            Assert.That(Field<Timer>(sidebar, "PrescriptionsTimer").Enabled, Is.True);
        }

        [Test]
        public void VerifySettingsListsEachCheckAndItsOutcome()
        {
            // Practitioner 9 is not one of the practice's.
            var sidebar = Start(NewServices(9));
            Call(sidebar, "VerifySettingsToolStripMenuItemClick", null, EventArgs.Empty);
            var list = Field<ListView>(Application.OpenForms.OfType<StatusListForm>().Single(), "_list");
            // Each line is the item's kind followed by its message; Trace items are left out so
            // that only the outcomes are compared.
            Func<string[]> lines = () => list.Items.Cast<ListViewItem>().Where(item => item.Text != "Trace").Select(item => $"{item.Text} {item.SubItems[1].Text}").ToArray();
            // The checks run in the background, and the Done line marks their end, so the list is
            // read only after it appears.
            Assert.That(Until(() => lines().Contains("Information Done.")), Is.True);
            // The API and practice lines are matched by their start, since more text may follow;
            // the practitioner and database lines must match exactly.
            Assert.That(lines(), Has.Some.StartsWith("Information API: OK")
                .And.Some.StartsWith("Information Practice: OK, 1001")
                .And.Some.EqualTo("Error Practitioner: 9 Dr Test is not one of the practice's practitioners")
                .And.Some.EqualTo("Information Database: OK, retrieved 3 practitioner records"));
        }

        /// <summary>
        /// Under the test runner the update stand-in compares with its own version, 1.0.0.0.
        /// </summary>
        [TestCase("", "LanraTec Desktop is up to date.")]
        [TestCase("0000000000000000000000000000000000000000 LanraTec.Desktop-999.0.0-full.nupkg 1", "An update was found. Would you like to update now?")]
        public void CheckForUpdateAsksBeforeUpdatingOrSaysUpToDate(string releases, string message)
        {
            var sidebar = Start(NewServices());
            // The start's own check of the (empty) shared feed asks nothing.
            Assert.That(Until(() => File.ReadAllText(Program.Services.Files.LogFile).Contains("Application is up to date")), Is.True);
            // A fresh feed folder for each case, so its RELEASES file is the only one the check
            // reads.
            var feed = Directory.CreateDirectory(Path.Combine(Folder, Guid.NewGuid().ToString("N"))).FullName;
            // An empty file lists no releases; the other case lists one package whose version,
            // 999.0.0, is above the running 1.0.0.0.
            File.WriteAllText(Path.Combine(feed, "RELEASES"), releases);
            // Set on the live services, so the menu's check reads this feed rather than the shared
            // empty one.
            Program.Services.DesktopSettings.UpdateUrl = feed;
            // No declines the update, so only the question is seen; the up-to-date box is answered
            // the same way.
            using (var modal = new Modal(DialogResult.No))
            {
                Call(sidebar, "CheckForUpdateToolStripMenuItemClick", null, EventArgs.Empty);
                // The check runs in the background, so the test waits for its message box to be
                // answered.
                Assert.That(Until(() => modal.Texts.Any()), Is.True);
                Assert.That(modal.Texts.Single(), Does.StartWith(message));
            }
        }

        [Test]
        public void AboutShowsTheProgramsInformation()
        {
            var sidebar = Start(NewServices());
            Call(sidebar, "AboutToolStripMenuItemClick", null, EventArgs.Empty);
            // Rows are keyed by their first column, so a repeated label would throw here.
            var rows = Field<ListView>(Application.OpenForms.OfType<InformationForm>().Single(), "_list").Items.Cast<ListViewItem>().ToDictionary(item => item.Text, item => item.SubItems[1].Text);
            Assert.That(rows["Version"], Is.EqualTo(Program.Services.Information.Version.ToString()));
            Assert.That(rows["Practice"], Is.EqualTo("1001 Riverside Family Practice"));
        }

        /// <summary>
        /// Mono cannot hand a web address to the browser (Process.Start throws), so what is left to see
        /// is that the failure reaches the user.
        /// </summary>
        [Test]
        public void HelpKeyShowsTheBrowserFailureInAnErrorWindow()
        {
            var sidebar = Start(NewServices());
            // F1 is delivered straight to the form's key handler, with the sidebar as the sender.
            Call(sidebar, "SidebarFormKeyDown", sidebar, new KeyEventArgs(Keys.F1));
            var error = Application.OpenForms.OfType<ErrorForm>().Single();
            // The error window's text box starts with the exception's type name, which shows it
            // was the Win32Exception that reached the user.
            Assert.That(error.Controls.OfType<TextBox>().Single().Text, Does.StartWith(typeof(Win32Exception).FullName));
        }

        [Test]
        public void ExitStopsPollingAndRemovesTheTrayIcon()
        {
            var sidebar = Start(NewServices());
            // Both polling timers and the tray icon must be live before exit, or the later check
            // would prove nothing.
            var timers = new[] { "PrescriptionsTimer", "ConsultationsTimer", }.Select(name => Field<Timer>(sidebar, name)).ToArray();
            var icon = Field<NotifyIcon>(sidebar, "SidebarNotifyIcon");
            Assert.That(timers.Select(timer => timer.Enabled).Append(icon.Visible), Is.All.True);
            // Stays empty if FormClosed never fires, so the final assertion fails rather than
            // passing by default.
            var after = new bool[0];
            // Read before the form is disposed, which would stop them anyway.
            sidebar.FormClosed += (sender, e) => after = timers.Select(timer => timer.Enabled).Append(icon.Visible).ToArray();
            Call(sidebar, "ExitToolStripMenuItemClick", null, EventArgs.Empty);
            // Three falses: both timers are stopped and the icon is hidden.
            Assert.That(after, Is.EqualTo(new[] { false, false, false }));
        }

        /// <summary>
        /// A login failure offers to turn third-party support on, and the settings are saved once it is
        /// on; a permission failure shows the configuration message in the error window and saves nothing.
        /// </summary>
        [TestCase("{\"ThirdPartySupport\":false}", "third party support is turned off", true)]
        [TestCase("{\"SelectDenied\":true}", Constants.PracticeSoftware.BestPracticeConfigurationErrorMessage, false)]
        public void DatabaseCheckAnswersTheFailureItMeets(string practice, string shown, bool saves)
        {
            var services = NewServices();
            // The practice variant decides which failure the database check meets during startup.
            services.DesktopSettings.ApiUrl = Variant(practice);
            // The settings file is deleted first, so finding it afterwards shows a new save, not
            // the one NewServices made.
            var saved = Path.Combine(services.Files.Folder, Files.DesktopSettingsFile);
            File.Delete(saved);
            // Yes accepts the offer to turn third-party support on; in the permission case,
            // nothing asks.
            using (var modal = new Modal(DialogResult.Yes))
            {
                Start(services);
                // The text may be in a box the Modal answered or in an open error window's label,
                // so both are searched, and Has.One requires exactly one match.
                var errors = Application.OpenForms.OfType<ErrorForm>().Select(error => error.Controls.OfType<MetroLabel>().Single().Text);
                Assert.That(modal.Texts.Concat(errors), Has.One.Contains(shown));
            }
            // Only the case that turned support on saved the settings.
            Assert.That(File.Exists(saved), Is.EqualTo(saves));
        }
    }
}
