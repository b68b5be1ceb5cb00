using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using LanraTec.Common.Encryption;
using LanraTec.Desktop.Controls;
using LanraTec.Desktop.Forms;
using LanraTec.Models.Data;
using LanraTec.Models.Practice;
using LanraTec.Models.Prompts;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static LanraTec.Desktop.Tests.Jobs;
using static LanraTec.Desktop.Tests.StandIns;

namespace LanraTec.Desktop.Tests
{
    /// <summary>
    /// Windows Forms controls and their modal dialogs need a single-threaded apartment thread,
    /// which NUnit gives each test in this fixture.
    /// </summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class PromptTests
    {
        /// <summary>
        /// Closing every form between tests keeps the Single lookups over Application.OpenForms
        /// down to the current test's windows.
        /// </summary>
        [TearDown]
        public void TearDown() => CloseForms();

        [Test]
        public void ConsultationRaisesAPromptWindowWithOnePanelPerPrompt()
        {
            var sidebar = Sidebar();

            // Margaret Wilson, 78: influenza, HbA1c above 7 and eGFR below 60.
            var id = Consult(sidebar, 1).Single();

            var window = Window(id);
            // Equivalent rather than equal, because only the set of prompt ids is checked and not
            // the order of the panels.
            Assert.That(Controls<PromptControl>(window).Select(panel => Prompt(panel).Prompt.PromptId), Is.EquivalentTo(new[] { 3, 4, 5 }));
            Assert.That(Program.PromptsHistory.Last().Id, Is.EqualTo(id));

            // A consultation that comes without a patient gets no prompts, and the Prompts screen lists it.
            var prompts = new Collection<ConsultationPromptsModel>();
            // Id -2 with no Patient set; GetConsultationPrompts fills the passed collection with
            // one entry, which ShowConsultationPrompt then puts into the history the screen lists.
            Call(sidebar, "GetConsultationPrompts", new ConsultationModel { Id = -2, Date = DateTime.Now, Practitioner = new PractitionerModel { Id = 1 } }, prompts);
            Call(sidebar, "ShowConsultationPrompt", prompts.Single());
            Call(sidebar, "PromptsTileClick", null, EventArgs.Empty);
            var history = Field<ListView>(Application.OpenForms.OfType<PromptsForm>().Single(), "PromptsHistoryListView");
            // SubItems[3] is the fourth column, which carries the prompt summary, here "No
            // Prompts".
            Assert.That(history.Items.Cast<ListViewItem>().Single(row => ((ConsultationPromptsModel)row.Tag).Id == -2).SubItems[3].Text, Is.EqualTo("No Prompts"));
        }

        [Test]
        public void PromptResponseIsRecordedCanBeChangedAndMoreInfoShowsTheReferences()
        {
            // Aisha Rahman, in her thirties: cervical screening, with a reference text, a link and her age.
            var panel = Controls<PromptControl>(Window(Consult(Sidebar(), 3).Single())).Single();
            var buttons = Field<FlowLayoutPanel>(panel, "ActionsFlowLayoutPanel").Controls;

            // Response 2 on her only prompt, whose id is 1; the log entry then carries that prompt
            // id and her encrypted patient id 3.
            Call(panel, "ActionButtonClick", buttons["ActionButton2"], EventArgs.Empty);

            var recorded = Stored()["PromptActionLog"].Last()["Model"];
            Assert.That(recorded.Value<int>("ActionId"), Is.EqualTo(2));
            Assert.That(recorded["PromptIds"].Values<int>(), Is.EqualTo(new[] { 1 }));
            Assert.That(recorded.Value<string>("EncryptedId"), Is.EqualTo(new EncryptHelper().EncryptInteger(3)));
            // Once a response is recorded, the other response buttons are hidden until Change is
            // pressed.
            Assert.That(buttons["ActionButton1"].Visible, Is.False);

            Call(panel, "ChangeButtonClick", buttons["ChangeButton"], EventArgs.Empty);
            Assert.That(buttons["ActionButton1"].Visible, Is.True);

            Call(panel, "ReferencesButtonClick", buttons["ReferencesButton"], EventArgs.Empty);
            var references = Field<FlowLayoutPanel>(panel, "ReferencesFlowLayoutPanel");
            Assert.That(references.Visible, Is.True);
            Assert.That(Field<ListView>(panel, "ReferencesListView").Items[0].Text, Is.EqualTo("Age"));
            // Label order is the heading, then the reference text, then the link's title.
            Assert.That(references.Controls.OfType<Label>().Select(label => label.Text), Is.EqualTo(new[] { "More Information", "Self-collection is an option for every eligible person.", "Cervical screening guideline" }));
        }

        [Test]
        public void PromptsScreenListsConsultationsAndTogglesMyPrompts()
        {
            var sidebar = Sidebar();
            // Daniel Kowalski fits no prompt; Aisha Rahman fits one.
            var ids = Consult(sidebar, 6, 3);
            // The first window is closed so that the double-click on its history row has to open a
            // new one under the same name.
            Window(ids[1]).Close();
            Call(sidebar, "PromptsTileClick", null, EventArgs.Empty);
            var screen = Application.OpenForms.OfType<PromptsForm>().Single();
            var history = Field<ListView>(screen, "PromptsHistoryListView");
            var rows = history.Items.Cast<ListViewItem>().ToList();

            Assert.That(rows.Single(row => ((ConsultationPromptsModel)row.Tag).Id == ids[0]).SubItems[3].Text, Is.EqualTo("No Prompts"));
            DoubleClick(screen, "PromptsHistoryListViewMouseDoubleClick", history, rows.Single(row => ((ConsultationPromptsModel)row.Tag).Id == ids[1]));
            Assert.That(Window(ids[1]).IsDisposed, Is.False);

            Field<TabControl>(screen, "PromptsTabControl").SelectedIndex = 1;
            var mine = Field<ListView>(screen, "UserPromptsListView");
            // The list is polled until it shows, because it becomes visible only after the tab
            // switch has been processed.
            Assert.That(Until(() => mine.Visible), Is.True);
            // Bowel screening, which fits none of these tests' patients; opted out, then in again.
            var bowel = mine.Items.Cast<ListViewItem>().Single(row => ((PromptOptOutDetailModel)row.Tag).Id == 2);
            Assert.That(DoubleClick(screen, "UserPromptsListViewMouseDoubleClick", mine, bowel), Does.Contain("has been Opted Out"));
            // The flag is read back from the API, so the toggle is checked where it was stored and
            // not only in the message box.
            Assert.That(PromptOptOut(2), Is.True);
            Assert.That(DoubleClick(screen, "UserPromptsListViewMouseDoubleClick", mine, bowel), Does.Contain("has been Opted In"));
            Assert.That(PromptOptOut(2), Is.False);

            // Once closed, the screen is called by no prompt of the history.
            screen.Close();
            // Handlers yields the targets of each prompt's ActionChanged, so the closed screen
            // must be among none of them.
            Assert.That(Program.PromptsHistory.SelectMany(consultation => consultation.Prompts).SelectMany(Handlers), Has.No.Member(screen));
        }

        /// <summary>
        /// No response (or 7, "not actioned") offers every response but "Not applicable" (5); a response
        /// leaves only its own button, disabled, and "Change my action"; changing offers the others again.
        /// </summary>
        [TestCase(0, false, "1 2 3 4 6", "")]
        [TestCase(7, false, "1 2 3 4 6", "")]
        [TestCase(2, false, "2 Change", "2")]
        [TestCase(2, true, "1 2 3 4 6", "2")]
        public void ResponseButtonsFollowTheRecordedResponse(int action, bool change, string visible, string disabled)
        {
            var panel = Panel(action, "https://guidelines.lanratec.example/ckd");
            var buttons = Field<FlowLayoutPanel>(panel, "ActionsFlowLayoutPanel").Controls.Cast<Control>().ToList();
            if (change)
            {
                Call(panel, "ChangeButtonClick", buttons.Single(b => b.Name == "ChangeButton"), EventArgs.Empty);
            }

            // Names strips the prefixes, turning "ActionButton3" into "3" and "ChangeButton" into
            // "Change", and skips ReferencesButton. With action 2 and no change, the visible list
            // reads "2 Change" and the disabled list reads "2".
            string Names(Func<Control, bool> which) => string.Join(" ", buttons.Where(b => b.Name != "ReferencesButton" && which(b)).Select(b => b.Name.Replace("ActionButton", string.Empty).Replace("Button", string.Empty)));
            Assert.That(Names(b => b.Visible), Is.EqualTo(visible));
            Assert.That(Names(b => !b.Enabled), Is.EqualTo(disabled));
        }

        /// <summary>
        /// Only absolute http and https links go to the browser and the service; others are not opened
        /// (no error from the shell either) and not reported.
        /// </summary>
        [TestCase("file:///etc/passwd")]
        [TestCase("guidelines/ckd")]
        public void LinkOtherThanHttpIsNotOpenedOrReported(string url)
        {
            var panel = Panel(0, url);
            // Counted before the click, so any entry the click adds would show as a higher count.
            var reported = Stored()["PromptUrlLog"].Count();
            Call(panel, "ReferencesButtonClick", Field<FlowLayoutPanel>(panel, "ActionsFlowLayoutPanel").Controls["ReferencesButton"], EventArgs.Empty);

            Call(panel, "LinkLabelClick", Field<FlowLayoutPanel>(panel, "ReferencesFlowLayoutPanel").Controls.OfType<LinkLabel>().Single(), EventArgs.Empty);

            // Pumps queued messages so that an error form raised by the click would be open before
            // the check.
            Application.DoEvents();
            Assert.That(Application.OpenForms.OfType<LanraTec.Forms.ErrorForm>(), Is.Empty);
            Assert.That(Stored()["PromptUrlLog"].Count(), Is.EqualTo(reported));
        }

        static PromptForm Window(int consultationId)
        {
            var window = Application.OpenForms.OfType<PromptForm>().Single(form => form.Name == "PromptForm" + consultationId);
            // A panel counts as built once its actions panel holds at least one button; before
            // that, lookups of buttons by name would fail.
            Assert.That(Until(() => Controls<PromptControl>(window).All(panel => Field<FlowLayoutPanel>(panel, "ActionsFlowLayoutPanel").Controls.Count > 0)), Is.True);
            return window;
        }

        static ConsultationPromptModel Prompt(PromptControl panel) => Field<ConsultationPromptModel>(panel, "_prompt");

        /// <summary>
        /// Reads practitioner 1's opt-out flag for the rule with this id from the API's list of
        /// rules.
        /// </summary>
        static bool PromptOptOut(int id) => JArray.Parse(Api("desktop/GetUserPromptOptOuts", "{\"practitionerId\":1}")).Single(rule => (int)rule["Id"] == id).Value<bool>("OptOut");

        /// <summary>
        /// A prompt window as the sidebar shows one, for a prompt with the seven responses and a link,
        /// and the given response (0 for none) already recorded.
        /// </summary>
        static PromptControl Panel(int action, string url)
        {
            // Response ids 1 to 7, each labelled "Response n".
            var actions = Enumerable.Range(1, 7).Select(id => new PromptActionModel { Id = id, Action = "Response " + id }).ToList();
            var prompts = new PromptsModel { Prompts = { new PromptModel { PromptId = 5, Title = "Chronic kidney disease review", Actions = actions, ReferenceLinks = { new PromptLinkModel { Url = url } } } } };
            var patient = new PatientModel { Id = 2, FirstNames = "Robert James", Surnames = "Thompson", EID = new EncryptHelper().EncryptInteger(2) };
            // Id -1 gives the name "PromptForm" + -1 = "PromptForm-1", which the Window(-1) lookup
            // below relies on.
            var consultation = new ConsultationPromptsModel(new ConsultationModel { Id = -1, Date = DateTime.Now, Patient = patient }, prompts);
            // SingleOrDefault leaves the action null for 0, so no response is recorded.
            consultation.Prompts[0].Action = actions.SingleOrDefault(a => a.Id == action);
            var window = new PromptForm(consultation) { Name = "PromptForm-1" };
            window.Show();
            return Controls<PromptControl>(Window(-1)).Single();
        }
    }
}
