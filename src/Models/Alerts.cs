using System;
using System.Collections.Generic;
using LanraTec.Models.Data;
using LanraTec.Models.Practice;

namespace LanraTec.Models.Alerts
{
    /// <summary>
    /// The service's answer for one prescription: the alerts of each rule for the drug and the
    /// actions the user may choose on them.
    /// </summary>
    public class AlertsModel
    {
        public string Drug { get; set; }
        public List<AlertModel> Alerts { get; set; } = new List<AlertModel>();
        public List<AlertActionModel> Actions { get; set; } = new List<AlertActionModel>();
    }

    /// <summary>
    /// One rule's outcome. An Ok alert only goes to the history; the others carry the charts the
    /// alert window shows.
    /// </summary>
    public class AlertModel
    {
        public int LogId { get; set; }
        public bool Ok { get; set; }
        public string Message { get; set; }
        public List<ChartModel> Charts { get; set; } = new List<ChartModel>();
    }

    public class AlertActionModel
    {
        public int Id { get; set; }
        public string Action { get; set; }

        public override string ToString()
        {
            return Action;
        }
    }

    /// <summary>
    /// An alert raised for a prescription, as the history and the alert window share it.
    /// </summary>
    public class PrescriptionAlertModel
    {
        AlertActionModel _action;

        public PrescriptionAlertModel(MedicationModel prescription, AlertModel alert, List<AlertActionModel> actions)
        {
            Prescription = prescription;
            Alert = alert;
            Actions = actions ?? new List<AlertActionModel>();
        }

        public MedicationModel Prescription { get; }
        public AlertModel Alert { get; }
        public List<AlertActionModel> Actions { get; }

        /// <summary>
        /// Raised only when the action really changes, so the history redraws a row once.
        /// </summary>
        public event EventHandler ActionChanged;

        public AlertActionModel Action
        {
            get => _action;
            set
            {
                if (_action == value)
                    return;
                _action = value;
                ActionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// One alert rule in the practitioner's "my alerts" list.
    /// </summary>
    public class AlertOptOutDetailModel
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string Name { get; set; }
        public bool OptOut { get; set; }
    }
}
