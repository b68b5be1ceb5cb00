namespace LanraTec.Models.Patients
{
    /// <summary>
    /// One sharing flag sent for a patient, keyed by the encrypted id only.
    /// </summary>
    public class PatientOptOutModel
    {
        public string EncryptedId { get; set; }
        public bool OptOut { get; set; }
    }

    /// <summary>
    /// The stored sharing flags of one patient, as GetPatientOptOuts answers them.
    /// </summary>
    public class PatientOptOutStatusModel
    {
        public string EncryptedId { get; set; }
        public bool? OptOutLanraTec { get; set; }
        public bool? OptOutLinkMyData { get; set; }
        public bool? OptOutSecondaryUsage { get; set; }
    }
}
