/*
 * Maps each service method onto one POST through ApiClient: DesktopService posts to
 * {ApiUrl}/desktop/{method} and ReportsService to {ApiUrl}/reports/{method}. The method segment is
 * the calling member's name, and the parameters go as an anonymous object whose property names
 * become the JSON keys. Post<T> blocks on PostAsync, so every method here except GetVersionAsync
 * returns synchronously. A failed call surfaces as an ApplicationException carrying the server's
 * message.
 */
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
    /// The desktop service over HTTP. Each method posts its own parameters by name.
    /// </summary>
    public class DesktopService : ApiClient, IDesktopService
    {
        public DesktopService(DesktopSettings settings)
            : base("desktop", settings)
        {
        }

        /// <summary>
        /// With no parameters the body is "{}", because PostAsync serializes a new object in place
        /// of null.
        /// </summary>
        public string GetPing() => Post<string>();
        public ExtractPracticeStatusModel GetPracticeStatus() => Post<ExtractPracticeStatusModel>();
        /// <summary>
        /// PostAsync takes no caller name, so the name is passed here and the path ends in
        /// "GetVersionAsync", suffix included.
        /// </summary>
        public Task<string> GetVersionAsync() => PostAsync<string>(null, nameof(GetVersionAsync));
        /// <summary>
        /// new { model } nests the object, so the body is {"model":{...}} rather than the model's
        /// fields at the top level.
        /// </summary>
        public void RecordDesktopDetail(AuditDesktopModel model) => Post(new { model });
        public List<PractitionerModel> GetPractitioners() => Post<List<PractitionerModel>>();
        public void EnableThirdPartySupport() => Post();

        public ConsultationModel GetLastConsultation(int practitionerId) => Post<ConsultationModel>(new { practitionerId });
        /// <summary>
        /// Renaming a parameter renames its JSON key. For example, 5, 120 and 10000 post
        /// {"practitionerId":5,"lastConsultationId":120,"promptPollingPeriod":10000}.
        /// </summary>
        public List<ConsultationModel> GetConsultations(int practitionerId, int lastConsultationId, int promptPollingPeriod) => Post<List<ConsultationModel>>(new { practitionerId, lastConsultationId, promptPollingPeriod });
        public PromptsModel GetPrompts(int practitionerId, string encryptedPatientId) => Post<PromptsModel>(new { practitionerId, encryptedPatientId });
        public void PromptAction(ActionPromptModel model) => Post(new { model });
        public void PromptUrlAction(ActionPromptUrlModel model) => Post(new { model });
        public List<PromptOptOutDetailModel> GetUserPromptOptOuts(int practitionerId) => Post<List<PromptOptOutDetailModel>>(new { practitionerId });
        public void SetUserPromptOptOut(PromptOptOutDetailModel model) => Post(new { model });

        public MedicationModel GetLastPrescription(int practitionerId) => Post<MedicationModel>(new { practitionerId });
        public List<MedicationModel> GetPrescriptions(int practitionerId, int lastPrescriptionId, int alertPollingCount) => Post<List<MedicationModel>>(new { practitionerId, lastPrescriptionId, alertPollingCount });
        public List<MedicationModel> GetRepeatPrescriptions(int practitionerId, int lastPrescriptionId, int alertPollingPeriod, int alertPollingCount) => Post<List<MedicationModel>>(new { practitionerId, lastPrescriptionId, alertPollingPeriod, alertPollingCount });
        public AlertsModel GetAlerts(int practitionerId, string encryptedPatientId, string drugNumber) => Post<AlertsModel>(new { practitionerId, encryptedPatientId, drugNumber });
        public void AlertAction(ActionAlertModel model) => Post(new { model });
        public List<AlertOptOutDetailModel> GetUserAlertOptOuts(int practitionerId) => Post<List<AlertOptOutDetailModel>>(new { practitionerId });
        public void SetUserAlertOptOut(AlertOptOutDetailModel model) => Post(new { model });

        public List<PatientModel> GetPatients(string search) => Post<List<PatientModel>>(new { search });
        /// <summary>
        /// The list is serialized as a JSON array under "encryptedIds".
        /// </summary>
        public List<PatientOptOutStatusModel> GetPatientOptOuts(List<string> encryptedIds) => Post<List<PatientOptOutStatusModel>>(new { encryptedIds });
        public void SetPatientOptOut(PatientOptOutModel model) => Post(new { model });
        public void SetPatientLinkMyData(PatientOptOutModel model) => Post(new { model });
        public void SetPatientSecondaryUsage(PatientOptOutModel model) => Post(new { model });

        public List<TemplateModel> GetTemplates() => Post<List<TemplateModel>>();
        public List<ChartModel> GetPerformanceCharts(int practitionerId) => Post<List<ChartModel>>(new { practitionerId });
    }

    /// <summary>
    /// The reports service over HTTP.
    /// </summary>
    public class ReportsService : ApiClient, IReportsService
    {
        /// <summary>
        /// The same base sends requests to the "reports" area, with the same settings and token
        /// header.
        /// </summary>
        public ReportsService(DesktopSettings settings)
            : base("reports", settings)
        {
        }

        public List<ReportModel> GetReports() => Post<List<ReportModel>>();
        /// <summary>
        /// An empty response body returns null here, since PostAsync yields default(T) for it.
        /// </summary>
        public string GetReportContent(int reportId) => Post<string>(new { reportId });
    }
}
