using System.Collections.Generic;
using System.Threading.Tasks;
using LanraTec.Models;
using LanraTec.Models.Actions;
using LanraTec.Models.Alerts;
using LanraTec.Models.Audit;
using LanraTec.Models.Core;
using LanraTec.Models.Data;
using LanraTec.Models.Extraction;
using LanraTec.Models.Patients;
using LanraTec.Models.Practice;
using LanraTec.Models.Prompts;
using LanraTec.Models.Reports;

namespace LanraTec.Services
{
    /// <summary>
    /// The LanraTec service as the desktop uses it. Each method is POST {ApiUrl}/desktop/{name}
    /// with the parameters as a JSON object; the practice database's rows come through it too.
    /// </summary>
    public interface IDesktopService
    {
        string GetPing();
        ExtractPracticeStatusModel GetPracticeStatus();
        /// <summary>
        /// This is the only asynchronous member, and the others block the calling thread.
        /// TemplatesForm therefore calls GetTemplates on a BackgroundWorker to keep its window
        /// responsive.
        /// </summary>
        Task<string> GetVersionAsync();
        void RecordDesktopDetail(AuditDesktopModel model);
        /// <summary>
        /// Takes the same DesktopSettings type the services are constructed from.
        /// </summary>
        void UpdateSettings(DesktopSettings settings);
        List<PractitionerModel> GetPractitioners();
        void EnableThirdPartySupport();

        ConsultationModel GetLastConsultation(int practitionerId);
        /// <summary>
        /// The field names that reach the service are DesktopService's parameter names, not these.
        /// Renaming here alone changes nothing on the wire.
        /// </summary>
        List<ConsultationModel> GetConsultations(int practitionerId, int lastConsultationId, int promptPollingPeriod);
        PromptsModel GetPrompts(int practitionerId, string encryptedPatientId);
        void PromptAction(ActionPromptModel model);
        void PromptUrlAction(ActionPromptUrlModel model);
        List<PromptOptOutDetailModel> GetUserPromptOptOuts(int practitionerId);
        void SetUserPromptOptOut(PromptOptOutDetailModel model);

        MedicationModel GetLastPrescription(int practitionerId);
        List<MedicationModel> GetPrescriptions(int practitionerId, int lastPrescriptionId, int alertPollingCount);
        List<MedicationModel> GetRepeatPrescriptions(int practitionerId, int lastPrescriptionId, int alertPollingPeriod, int alertPollingCount);
        AlertsModel GetAlerts(int practitionerId, string encryptedPatientId, string drugNumber);
        void AlertAction(ActionAlertModel model);
        List<AlertOptOutDetailModel> GetUserAlertOptOuts(int practitionerId);
        void SetUserAlertOptOut(AlertOptOutDetailModel model);

        List<PatientModel> GetPatients(string search);
        /// <summary>
        /// Takes a list, so many patients are checked in one request.
        /// </summary>
        List<PatientOptOutStatusModel> GetPatientOptOuts(List<string> encryptedIds);
        void SetPatientOptOut(PatientOptOutModel model);
        void SetPatientLinkMyData(PatientOptOutModel model);
        void SetPatientSecondaryUsage(PatientOptOutModel model);

        List<TemplateModel> GetTemplates();
        List<ChartModel> GetPerformanceCharts(int practitionerId);
    }

    /// <summary>
    /// The practice reports. Each method is POST {ApiUrl}/reports/{name}.
    /// </summary>
    public interface IReportsService
    {
        /// <summary>
        /// Posted under the reports segment, not desktop.
        /// </summary>
        List<ReportModel> GetReports();
        string GetReportContent(int reportId);
    }
}
