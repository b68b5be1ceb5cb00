// Stands in for the LanraTec cloud API, which for this project also serves the practice database's
// rows (practitioners, patients, consultations, prescriptions). Every method of IDesktopService is
// POST /desktop/{method} and every method of IReportsService is POST /reports/{method}: the body is a
// JSON object of the parameters by name, the PracticeToken header must be the practice's token (401
// otherwise), the answer is the return value's JSON (empty for void) and a failure is 500 with
// {"Message": ...}. Each answer is computed from data.json, which is written back whenever a call
// changes state. POST /practice/{Lists,AddConsultation,AddPrescription} is how the practice software
// stand-in reads and writes the practice database.
// Usage: mono LanraTecApi.exe [port, default 5080] [data file, default data.json beside the exe]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using LanraTec.Common.Encryption;
using LanraTec.Models;
using LanraTec.Models.Actions;
using LanraTec.Models.Alerts;
using LanraTec.Models.Audit;
using LanraTec.Models.Data;
using LanraTec.Models.Extraction;
using LanraTec.Models.Patients;
using LanraTec.Models.Practice;
using LanraTec.Models.Prompts;
using LanraTec.Models.Reports;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanraTec.Stubs.Api
{
    static class Program
    {
        static readonly JsonSerializerSettings _json = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
        static readonly EncryptHelper _encrypt = new EncryptHelper();
        // The answer of a void method (an empty body), and of a method that does not exist.
        static readonly object None = new object(), Unknown = new object();
        static string _path;
        static bool _dirty;
        static JObject _args;
        static Data D;

        static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            _path = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            D = JsonConvert.DeserializeObject<Data>(File.ReadAllText(_path));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"LanraTec API stand-in on http://127.0.0.1:{port}/ serving {_path}");
            // One request at a time, so the data needs no locking.
            while (true)
            {
                Serve(listener.GetContext());
            }
        }

        static void Serve(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            int status;
            object result;
            try
            {
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    var body = reader.ReadToEnd();
                    _args = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                }
                if (path[0] != "practice" && context.Request.Headers["PracticeToken"] != D.Practice.Token)
                {
                    status = 401;
                    result = new { Message = "The practice token is not known to LanraTec." };
                }
                else
                {
                    var method = path.Length == 2 ? path[1] : string.Empty;
                    result = path[0] == "desktop" ? Desktop(method) : path[0] == "reports" ? Reports(method) : path[0] == "practice" ? Practice(method) : Unknown;
                    status = result == Unknown ? 404 : 200;
                    result = result == Unknown ? new { Message = $"No method {context.Request.Url.AbsolutePath}." } : result;
                    if (_dirty)
                    {
                        File.WriteAllText(_path, JsonConvert.SerializeObject(D, Formatting.Indented, _json));
                        _dirty = false;
                    }
                }
            }
            catch (Exception exception)
            {
                status = 500;
                result = new { exception.Message };
            }

            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {status} {context.Request.Url.AbsolutePath}");
            try
            {
                var bytes = result == None ? new byte[0] : Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result, _json));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception exception)
            {
                // A client that went away must not stop the server.
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Answers one IDesktopService method. Void methods answer None, an unknown method Unknown.
        /// </summary>
        static object Desktop(string method)
        {
            var staffId = Int("practitionerId");
            switch (method)
            {
                case "GetPing":
                    return $"pong {DateTime.UtcNow:o}";
                case "GetPracticeStatus":
                    return new ExtractPracticeStatusModel { Stopped = D.Practice.Stopped, Test = D.Practice.Test, LastRun = DateTimeOffset.Now.AddHours(-D.Practice.LastRunHoursAgo), Flags = D.Practice.Flags };
                case "GetVersionAsync":
                    return D.Practice.SoftwareVersion;
                case "RecordDesktopDetail":
                    D.Audits.Add(Log(Model<AuditDesktopModel>()));
                    return Changed();
                case "UpdateSettings":
                    // The client takes new settings itself; there is nothing to keep here.
                    return None;
                case "EnableThirdPartySupport":
                    D.Practice.ThirdPartySupport = true;
                    return Changed();
                case "GetPractitioners":
                    return PracticeDatabase(D.Practitioners);

                case "GetLastConsultation":
                    return PracticeDatabase(D.Consultations.Where(c => c.PractitionerId == staffId).OrderByDescending(c => c.Id).Select(ToConsultation).FirstOrDefault());
                case "GetConsultations":
                    return PracticeDatabase(D.Consultations.Where(c => c.PractitionerId == staffId && c.Id > Int("lastConsultationId")).OrderBy(c => c.Id).Select(ToConsultation).ToList());
                case "GetPrompts":
                    var patient = FindPatient(Str("encryptedPatientId"));
                    return new PromptsModel { Prompts = D.PromptRules.Where(rule => rule.Fits(patient) && !OptedOut(D.PromptOptOuts, rule.Id, staffId)).Select(rule => rule.Prompt(patient)).ToList() };
                case "PromptAction":
                    D.PromptActionLog.Add(Log(Model<ActionPromptModel>()));
                    return Changed();
                case "PromptUrlAction":
                    D.PromptUrlLog.Add(Log(Model<ActionPromptUrlModel>()));
                    return Changed();
                case "GetUserPromptOptOuts":
                    return D.PromptRules.Select(rule => new PromptOptOutDetailModel { Id = rule.Id, StaffId = staffId, Name = rule.Name, OptOut = OptedOut(D.PromptOptOuts, rule.Id, staffId) }).ToList();
                case "SetUserPromptOptOut":
                    var promptOptOut = Model<PromptOptOutDetailModel>();
                    return SetOptOut(D.PromptOptOuts, promptOptOut.Id, promptOptOut.StaffId, promptOptOut.OptOut);

                case "GetLastPrescription":
                    return PracticeDatabase(D.Prescriptions.Where(p => p.PractitionerId == staffId).OrderByDescending(p => p.Id).Select(ToMedication).FirstOrDefault());
                case "GetPrescriptions":
                case "GetRepeatPrescriptions":
                    // New scripts and repeats are asked for apart; the polling period is not needed to pick them.
                    var repeat = method == "GetRepeatPrescriptions";
                    return PracticeDatabase(D.Prescriptions.Where(p => p.PractitionerId == staffId && p.Id > Int("lastPrescriptionId") && p.Repeat == repeat).OrderBy(p => p.Id).Take(Int("alertPollingCount")).Select(ToMedication).ToList());
                case "GetAlerts":
                    return Alerts(staffId, FindPatient(Str("encryptedPatientId")), Str("drugNumber"));
                case "AlertAction":
                    var action = Model<ActionAlertModel>();
                    if (D.AlertLog.All(log => log.LogId != action.LogId))
                        throw new ApplicationException($"No alert has the LogId {action.LogId}.");
                    D.AlertActionLog.Add(Log(action));
                    return Changed();
                case "GetUserAlertOptOuts":
                    return D.AlertRules.Select(rule => new AlertOptOutDetailModel { Id = rule.Id, StaffId = staffId, Name = rule.Name, OptOut = OptedOut(D.AlertOptOuts, rule.Id, staffId) }).ToList();
                case "SetUserAlertOptOut":
                    var alertOptOut = Model<AlertOptOutDetailModel>();
                    return SetOptOut(D.AlertOptOuts, alertOptOut.Id, alertOptOut.StaffId, alertOptOut.OptOut);

                case "GetPatients":
                    var search = Str("search")?.Trim() ?? string.Empty;
                    return PracticeDatabase(D.Patients.Where(p => p.Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(p => p.Surnames).ThenBy(p => p.FirstNames).Select(ToPatient).ToList());
                case "GetPatientOptOuts":
                    return _args["encryptedIds"].ToObject<List<string>>().Select(PatientOrNull).Where(p => p != null).Select(p => new PatientOptOutStatusModel
                    {
                        EncryptedId = _encrypt.EncryptInteger(p.Id),
                        OptOutLanraTec = p.LanraTecOptOut,
                        OptOutLinkMyData = p.DoNotLinkMyData,
                        OptOutSecondaryUsage = p.DoNotAllowSecondaryUsage
                    }).ToList();
                case "SetPatientOptOut":
                case "SetPatientLinkMyData":
                case "SetPatientSecondaryUsage":
                    var optOut = Model<PatientOptOutModel>();
                    var optOutPatient = FindPatient(optOut.EncryptedId);
                    if (method == "SetPatientOptOut")
                        optOutPatient.LanraTecOptOut = optOut.OptOut;
                    else if (method == "SetPatientLinkMyData")
                        optOutPatient.DoNotLinkMyData = optOut.OptOut;
                    else
                        optOutPatient.DoNotAllowSecondaryUsage = optOut.OptOut;
                    return Changed();

                case "GetTemplates":
                    return D.Templates;
                case "GetPerformanceCharts":
                    return D.PerformanceCharts.Select(chart => new ChartModel
                    {
                        Name = chart.Name,
                        XAxis = "Date",
                        YAxis = chart.YAxis,
                        Data = Counted(chart.Counts, staffId).GroupBy(date => date.Date).OrderBy(day => day.Key).Select(day => new ChartDataModel { Date = day.Key, Value = day.Count() }).ToList()
                    }).ToList();
            }
            return Unknown;
        }

        static object Reports(string method)
        {
            switch (method)
            {
                case "GetReports":
                    return D.Reports.Select(r => new ReportModel { Id = r.Id, Title = r.Title, Description = r.Description, Colour = r.Colour, Keywords = r.Keywords, Group = r.Group }).ToList();
                case "GetReportContent":
                    var reportId = Int("reportId");
                    return Render(D.Reports.FirstOrDefault(r => r.Id == reportId) ?? throw new ApplicationException($"No report has the id {reportId}."));
            }
            return Unknown;
        }

        /// <summary>
        /// The practice software's own reads and writes of its database: no LanraTec token needed.
        /// </summary>
        static object Practice(string method)
        {
            switch (method)
            {
                case "Lists":
                    return new { D.Practitioners, Patients = D.Patients.Select(ToPatient), D.Drugs };
                case "AddConsultation":
                case "AddPrescription":
                    var practitionerId = Practitioner(Int("practitionerId")).Id;
                    var patientId = PatientById(Int("patientId")).Id;
                    if (method == "AddConsultation")
                    {
                        var consultation = new Consultation { Id = D.Consultations.Select(c => c.Id).DefaultIfEmpty().Max() + 1, Date = DateTime.Now, PractitionerId = practitionerId, PatientId = patientId };
                        D.Consultations.Add(consultation);
                        return Changed(ToConsultation(consultation));
                    }
                    var drugNumber = Str("drugNumber");
                    if (drugNumber == null || !D.Drugs.ContainsKey(drugNumber))
                        throw new ApplicationException($"No drug has the number {drugNumber}.");
                    var prescription = new Prescription { Id = D.Prescriptions.Select(p => p.Id).DefaultIfEmpty().Max() + 1, Date = DateTime.Now, PractitionerId = practitionerId, PatientId = patientId, DrugNumber = drugNumber, Repeat = _args.Value<bool>("repeat") };
                    D.Prescriptions.Add(prescription);
                    return Changed(ToMedication(prescription));
            }
            return Unknown;
        }

        /// <summary>
        /// Checks each rule for the drug (less those the practitioner opted out of) against the patient's
        /// latest result of its test. Every outcome is logged under a new LogId, which AlertAction refers to.
        /// </summary>
        static AlertsModel Alerts(int staffId, Patient patient, string drugNumber)
        {
            var model = new AlertsModel { Drug = D.Drugs.TryGetValue(drugNumber ?? string.Empty, out var drug) ? drug : null, Actions = D.AlertActions };
            foreach (var rule in D.AlertRules.Where(r => r.DrugNumber == drugNumber && !OptedOut(D.AlertOptOuts, r.Id, staffId)))
            {
                var condition = new Condition(rule.Condition);
                var results = patient.Results.Where(r => r.Test == condition.Test).OrderBy(r => r.Date).ToList();
                var latest = results.LastOrDefault();
                var alert = new AlertModel { Ok = true, Message = $"{rule.Name}: no {condition.Test} result on file." };
                if (latest != null)
                {
                    var unit = Unit(condition.Test);
                    var text = $"Latest {condition.Test} is {latest.Value} {unit} on {latest.Date:d MMM yyyy}";
                    alert.Ok = !condition.Passes(latest.Value);
                    alert.Message = alert.Ok ? $"{rule.Name}: {text}." : $"{rule.Message} {text}, {condition}.";
                    if (!alert.Ok)
                    {
                        alert.Charts.Add(new ChartModel
                        {
                            Name = condition.Test,
                            XAxis = "Date",
                            YAxis = unit,
                            NormalRange = condition.Threshold,
                            Data = results.Select(r => new ChartDataModel { Date = r.Date, Value = r.Value }).ToList()
                        });
                    }
                }
                alert.LogId = D.AlertLog.Select(log => log.LogId).DefaultIfEmpty().Max() + 1;
                D.AlertLog.Add(new AlertLogEntry { LogId = alert.LogId, Date = DateTime.Now, StaffId = staffId, PatientId = patient.Id, RuleId = rule.Id, Ok = alert.Ok });
                model.Alerts.Add(alert);
            }
            return (AlertsModel)Changed(model);
        }

        /// <summary>
        /// The dates of what a performance chart counts, one per counted event.
        /// </summary>
        static IEnumerable<DateTime> Counted(string counts, int staffId)
        {
            switch (counts)
            {
                case "AlertsRaised":
                    return D.AlertLog.Where(log => log.StaffId == staffId && !log.Ok).Select(log => log.Date);
                case "AlertActions":
                    return D.AlertActionLog.Where(a => a.Model.StaffId == staffId).Select(a => a.Date);
                case "PromptActions":
                    return D.PromptActionLog.Where(a => a.Model.StaffId == staffId).SelectMany(a => a.Model.PromptIds.Select(id => a.Date));
            }
            throw new ApplicationException($"A performance chart counts what the stand-in does not know: {counts}.");
        }

        /// <summary>
        /// A report's HTML: a table of what the report lists, computed from the data now.
        /// </summary>
        static string Render(Report report)
        {
            string[] head;
            IEnumerable<object[]> rows;
            var left = string.Empty;
            switch (report.Lists)
            {
                case "Results":
                    // Patients who opted out of data analysis are never analysed.
                    var condition = new Condition(report.Condition);
                    head = new[] { "Patient", "Date of birth", "Gender", $"Latest {condition.Test} ({Unit(condition.Test)})", "Date" };
                    rows = from p in D.Patients
                           let latest = p.Latest(condition.Test)
                           where latest != null && condition.Passes(latest.Value) && !p.LanraTecOptOut && !p.PracticeSoftwareOptOut
                           orderby latest.Value descending
                           select new object[] { p.Name, p.DateOfBirth, p.Gender, latest.Value, latest.Date };
                    left = $"<p>{D.Patients.Count(p => p.LanraTecOptOut || p.PracticeSoftwareOptOut)} patients who opted out of data analysis are left out.</p>";
                    break;
                case "Prescriptions":
                    head = new[] { "Drug", "Prescriptions", "Repeats", "Patients", "Last prescribed" };
                    rows = D.Prescriptions.GroupBy(p => p.DrugNumber).OrderByDescending(g => g.Count()).Select(g => new object[] { D.Drugs[g.Key], g.Count(), g.Count(p => p.Repeat), g.Select(p => p.PatientId).Distinct().Count(), g.Max(p => p.Date) });
                    break;
                case "Alerts":
                    head = new[] { "Alert", "Checked", "Raised", "Actioned" };
                    rows = D.AlertRules.Select(rule =>
                    {
                        var raised = D.AlertLog.Where(log => log.RuleId == rule.Id && !log.Ok).Select(log => log.LogId).ToList();
                        return new object[] { rule.Name, D.AlertLog.Count(log => log.RuleId == rule.Id), raised.Count, D.AlertActionLog.Where(a => raised.Contains(a.Model.LogId)).Select(a => a.Model.LogId).Distinct().Count() };
                    });
                    break;
                case "OptOuts":
                    head = new[] { "Sharing option", "Opted out", "Opted in" };
                    rows = new[]
                    {
                        Tuple.Create("Opted out in the practice software", (Func<Patient, bool>)(p => p.PracticeSoftwareOptOut)),
                        Tuple.Create("Analyse data", (Func<Patient, bool>)(p => p.LanraTecOptOut)),
                        Tuple.Create("Link data", (Func<Patient, bool>)(p => p.DoNotLinkMyData)),
                        Tuple.Create("Data for planning", (Func<Patient, bool>)(p => p.DoNotAllowSecondaryUsage))
                    }.Select(option => new object[] { option.Item1, D.Patients.Count(option.Item2), D.Patients.Count(p => !option.Item2(p)) });
                    break;
                default:
                    throw new ApplicationException($"Report {report.Id} lists what the stand-in does not know: {report.Lists}.");
            }

            string Cell(object value) => WebUtility.HtmlEncode(value is DateTime date ? date.ToString("d MMM yyyy", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture));
            var html = new StringBuilder();
            html.Append($"<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>{Cell(report.Title)}</title>")
                .Append("<style>body{font-family:Segoe UI,sans-serif}table{border-collapse:collapse}th,td{border:1px solid #ccc;padding:4px 8px;text-align:left}th{background:#eee}</style></head><body>\n")
                .Append($"<h1>{Cell(report.Title)}</h1><p>{Cell(report.Description)}</p><p>{Cell(D.Practice.Name)}, {Cell(DateTime.Now)}</p>\n<table><tr>")
                .Append(string.Concat(head.Select(h => $"<th>{Cell(h)}</th>"))).Append("</tr>\n");
            foreach (var row in rows)
            {
                html.Append("<tr>").Append(string.Concat(row.Select(c => $"<td>{Cell(c)}</td>"))).Append("</tr>\n");
            }
            return html.Append($"</table>{left}</body></html>\n").ToString();
        }

        // The practice database answers only once Best Practice lets third parties log in, and only while
        // its user may read the tables (SelectDenied plays a database whose permissions were never granted).
        static T PracticeDatabase<T>(T rows) => !D.Practice.ThirdPartySupport ? throw new ApplicationException("Login failed for user 'BPSRAWDATA'.")
            : D.Practice.SelectDenied ? throw new ApplicationException("The SELECT permission was denied on the object 'Users', database 'BPSPatients', schema 'dbo'.")
            : rows;

        static object Changed(object result = null)
        {
            _dirty = true;
            return result ?? None;
        }

        static object SetOptOut(List<OptOut> optOuts, int id, int staffId, bool optOut)
        {
            optOuts.RemoveAll(o => o.Id == id && o.StaffId == staffId);
            if (optOut)
                optOuts.Add(new OptOut { Id = id, StaffId = staffId });
            return Changed();
        }

        static bool OptedOut(List<OptOut> optOuts, int id, int staffId) => optOuts.Any(o => o.Id == id && o.StaffId == staffId);
        static int Int(string name) => _args.Value<int>(name);
        static string Str(string name) => _args.Value<string>(name);
        static T Model<T>() => (_args["model"] ?? throw new ApplicationException("The model is missing.")).ToObject<T>();
        static Logged<T> Log<T>(T model) => new Logged<T> { Date = DateTime.Now, Model = model };
        static string Unit(string test) => D.Units.TryGetValue(test, out var unit) ? unit : string.Empty;

        // EIDs are matched by encrypting each patient's id: the encryption is deterministic.
        static Patient PatientOrNull(string eid) => D.Patients.FirstOrDefault(p => _encrypt.EncryptInteger(p.Id) == eid);
        static Patient FindPatient(string eid) => PatientOrNull(eid) ?? throw new ApplicationException("No patient has this encrypted id.");
        static Patient PatientById(int id) => D.Patients.FirstOrDefault(p => p.Id == id) ?? throw new ApplicationException($"No patient has the id {id}.");
        static PractitionerModel Practitioner(int id) => D.Practitioners.FirstOrDefault(p => p.Id == id) ?? throw new ApplicationException($"No practitioner has the id {id}.");

        // The practice database's rows as the desktop receives them. EID is never sent.
        static PatientModel ToPatient(Patient p) => new PatientModel
        {
            Id = p.Id,
            FirstNames = p.FirstNames,
            Surnames = p.Surnames,
            Gender = p.Gender,
            DateOfBirth = p.DateOfBirth,
            PracticeSoftwareOptOut = p.PracticeSoftwareOptOut,
            LanraTecOptOut = p.LanraTecOptOut,
            DoNotLinkMyData = p.DoNotLinkMyData,
            DoNotAllowSecondaryUsage = p.DoNotAllowSecondaryUsage
        };

        static ConsultationModel ToConsultation(Consultation c) => new ConsultationModel { Id = c.Id, Date = c.Date, Practitioner = Practitioner(c.PractitionerId), Patient = ToPatient(PatientById(c.PatientId)) };
        static MedicationModel ToMedication(Prescription p) => new MedicationModel { Id = p.Id, Date = p.Date, Patient = ToPatient(PatientById(p.PatientId)), DrugNumber = p.DrugNumber, Drug = D.Drugs[p.DrugNumber] };

        /// <summary>
        /// A result condition as the data writes it, "test &lt; threshold" or "test &gt; threshold".
        /// </summary>
        class Condition
        {
            public Condition(string text)
            {
                var parts = text.Split(' ');
                Test = parts[0];
                Above = parts[1] == ">";
                Threshold = double.Parse(parts[2], CultureInfo.InvariantCulture);
            }

            public string Test { get; }
            public bool Above { get; }
            public double Threshold { get; }
            public bool Passes(double value) => Above ? value > Threshold : value < Threshold;
            public override string ToString() => $"{(Above ? "above" : "below")} {Threshold}";
        }

        // What data.json holds.
        class Data
        {
            public PracticeData Practice;
            public List<PractitionerModel> Practitioners;
            public Dictionary<string, string> Units, Drugs;
            public List<Patient> Patients;
            public List<Consultation> Consultations;
            public List<Prescription> Prescriptions;
            public List<AlertRule> AlertRules;
            public List<AlertActionModel> AlertActions;
            public List<PromptRule> PromptRules;
            public List<PromptActionModel> PromptActions;
            public List<OptOut> AlertOptOuts, PromptOptOuts;
            public List<Report> Reports;
            public List<TemplateModel> Templates;
            public List<PerformanceChart> PerformanceCharts;
            public List<AlertLogEntry> AlertLog = new List<AlertLogEntry>();
            public List<Logged<ActionAlertModel>> AlertActionLog = new List<Logged<ActionAlertModel>>();
            public List<Logged<ActionPromptModel>> PromptActionLog = new List<Logged<ActionPromptModel>>();
            public List<Logged<ActionPromptUrlModel>> PromptUrlLog = new List<Logged<ActionPromptUrlModel>>();
            public List<Logged<AuditDesktopModel>> Audits = new List<Logged<AuditDesktopModel>>();
        }

        class PracticeData
        {
            public int Id;
            public string Name, Token, SoftwareVersion;
            public bool Stopped, Test, ThirdPartySupport, SelectDenied;
            // Kept relative to now, so the extraction stays as fresh as the data says on any day.
            public double LastRunHoursAgo;
            public List<PracticeFlagModel> Flags;
        }

        class Patient
        {
            public int Id;
            public string FirstNames, Surnames, Gender;
            public DateTime DateOfBirth;
            public bool PracticeSoftwareOptOut, LanraTecOptOut, DoNotLinkMyData, DoNotAllowSecondaryUsage;
            public List<Result> Results = new List<Result>();

            [JsonIgnore] public string Name => $"{FirstNames} {Surnames}";

            public int Age()
            {
                var age = DateTime.Today.Year - DateOfBirth.Year;
                return DateOfBirth.Date > DateTime.Today.AddYears(-age) ? age - 1 : age;
            }

            public Result Latest(string test) => Results.Where(r => r.Test == test).OrderBy(r => r.Date).LastOrDefault();
        }

        class Result
        {
            public string Test;
            public DateTime Date;
            public double Value;
        }

        class Consultation
        {
            public int Id, PractitionerId, PatientId;
            public DateTime Date;
        }

        class Prescription : Consultation
        {
            public string DrugNumber;
            public bool Repeat;
        }

        class AlertRule
        {
            public int Id;
            public string Name, DrugNumber, Condition, Message;
        }

        /// <summary>
        /// A prompt fits a patient of its gender and age range whose latest result meets its condition;
        /// each part is optional.
        /// </summary>
        class PromptRule
        {
            public int Id;
            public string Name, Title, Description, Gender, Condition, ReferenceText, ReferenceTooltip;
            public int? MinAge, MaxAge;
            public List<PromptLinkModel> ReferenceLinks = new List<PromptLinkModel>();

            public bool Fits(Patient patient)
            {
                var age = patient.Age();
                if (Gender != null && Gender != patient.Gender || age < MinAge || age > MaxAge)
                    return false;
                if (Condition == null)
                    return true;
                var condition = new Condition(Condition);
                var latest = patient.Latest(condition.Test);
                return latest != null && condition.Passes(latest.Value);
            }

            public PromptModel Prompt(Patient patient)
            {
                var prompt = new PromptModel { PromptId = Id, Title = Title, Description = Description, Actions = D.PromptActions, ReferenceLinks = ReferenceLinks, ReferenceText = ReferenceText, ReferenceTooltip = ReferenceTooltip };
                prompt.ReferenceData.Add(new PromptReferenceModel { Description = "Age", Value = patient.Age().ToString() });
                if (Condition != null)
                {
                    var test = new Condition(Condition).Test;
                    prompt.ReferenceData.AddRange(patient.Results.Where(r => r.Test == test).OrderByDescending(r => r.Date)
                        .Select(r => new PromptReferenceModel { Description = $"{test} {r.Date:d MMM yyyy}", Value = $"{r.Value} {Unit(test)}" }));
                }
                return prompt;
            }
        }

        class OptOut
        {
            public int Id, StaffId;
        }

        /// <summary>
        /// A report, and what it lists: Results (patients whose latest result meets Condition),
        /// Prescriptions (by drug), Alerts (by rule) or OptOuts (patients by sharing option).
        /// </summary>
        class Report : ReportModel
        {
            public string Lists, Condition;
        }

        /// <summary>
        /// A performance chart counts, per day, AlertsRaised, AlertActions or PromptActions.
        /// </summary>
        class PerformanceChart
        {
            public string Name, YAxis, Counts;
        }

        class AlertLogEntry
        {
            public int LogId, StaffId, PatientId, RuleId;
            public DateTime Date;
            public bool Ok;
        }

        class Logged<T>
        {
            public DateTime Date;
            public T Model;
        }
    }
}
