using System;
using LanraTec.Models.Data;

namespace LanraTec.Models.Practice
{
    /// <summary>
    /// A prescription recorded in the practice software.
    /// </summary>
    public class MedicationModel
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public PatientModel Patient { get; set; }
        public string DrugNumber { get; set; }
        public string Drug { get; set; }
    }

    /// <summary>
    /// A consultation recorded in the practice software.
    /// </summary>
    public class ConsultationModel
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public PractitionerModel Practitioner { get; set; }
        public PatientModel Patient { get; set; }
    }
}
