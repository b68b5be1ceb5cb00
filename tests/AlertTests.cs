using System.Linq;
using System.Windows.Forms;
using LanraTec.Desktop.Forms;
using NUnit.Framework;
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
            Program.Services = NewServices();
            var sidebar = new SidebarForm();
            sidebar.Show();
            Call(sidebar, "UpdateLastPrescriptionId");
            var before = Program.Services.PractitionerSettings.LastPrescriptionId;
            // Warfarin for Peter Nguyen, whose latest INR is over the rule's 4.
            Api("practice/AddPrescription", "{\"practitionerId\":1,\"patientId\":4,\"drugNumber\":\"12904\"}");

            Call(sidebar, "RefreshPrescriptions");

            Assert.That(Until(() => Application.OpenForms.OfType<AlertForm>().Any()), Is.True);
            Assert.That(Program.Services.PractitionerSettings.LastPrescriptionId, Is.GreaterThan(before));
            Assert.That(Program.AlertsHistory.Last().Alert.Ok, Is.False);
        }
    }
}
