using System;
using System.Collections.Generic;

namespace LanraTec.Models.Data
{
    /// <summary>
    /// A patient as the practice database holds it. EID is never sent by the server: the desktop
    /// sets it from Id with EncryptHelper before the patient is used in any call.
    /// </summary>
    public class PatientModel
    {
        public int Id { get; set; }
        public string EID { get; set; }
        public string FirstNames { get; set; }
        public string Surnames { get; set; }
        public string Gender { get; set; }
        public DateTime DateOfBirth { get; set; }
        public bool? DoNotLinkMyData { get; set; }
        public bool? DoNotAllowSecondaryUsage { get; set; }
        public bool? LanraTecOptOut { get; set; }
        public bool PracticeSoftwareOptOut { get; set; }

        public string PatientName => $"{FirstNames} {Surnames}";

        /// <summary>
        /// Balloons, chart titles and tooltips name the patient with this text.
        /// </summary>
        public override string ToString()
        {
            return $"{PatientName} ({DateOfBirth:d})";
        }
    }

    /// <summary>
    /// One row of the patient data options list. The *Key properties are read by the list's
    /// columns through their AspectName, so the button columns show what a click will change.
    /// </summary>
    public class PatientOptOutDetailModel
    {
        public string EID { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Gender { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string PracticeSoftware { get; set; }
        public bool PracticeSoftwareOptOut { get; set; }
        public bool? LanraTecOptOut { get; set; }
        public bool? DoNotLinkMyData { get; set; }
        public bool? DoNotAllowSecondaryUsage { get; set; }

        public string PracticeSoftwareKey => PracticeSoftwareOptOut ? "Opted Out" : "Opted In";
        public string AnalyseDataKey => Key(LanraTecOptOut);
        public string LinkDataKey => Key(DoNotLinkMyData);
        public string SecondaryUsageKey => Key(DoNotAllowSecondaryUsage);

        // A missing flag reads as opted in, as the list's FormatRow treats it.
        static string Key(bool? optOut) => optOut == true ? "Opted Out" : "Opted In";

        public override string ToString()
        {
            return $"{FirstName} {Surname}";
        }
    }

    /// <summary>
    /// A chart of dated values. NormalRange is the threshold drawn as a second line.
    /// </summary>
    public class ChartModel
    {
        public string Name { get; set; }
        public string XAxis { get; set; }
        public string YAxis { get; set; }
        public string Type { get; set; } = "FastLine";
        public double? NormalRange { get; set; }
        public List<ChartDataModel> Data { get; set; } = new List<ChartDataModel>();

        public override string ToString()
        {
            return Name;
        }
    }

    public class ChartDataModel
    {
        public DateTime Date { get; set; }
        public double Value { get; set; }
    }

    public class PractitionerModel
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
