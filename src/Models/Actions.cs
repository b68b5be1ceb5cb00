using System.Collections.Generic;

namespace LanraTec.Models.Actions
{
    /// <summary>
    /// A response given to one or more prompts of a patient.
    /// </summary>
    public class ActionPromptModel
    {
        public int ActionId { get; set; }
        public string EncryptedId { get; set; }
        public int StaffId { get; set; }
        public List<int> PromptIds { get; set; } = new List<int>();
    }

    /// <summary>
    /// A reference link of a prompt that the user opened.
    /// </summary>
    public class ActionPromptUrlModel
    {
        public string EncryptedId { get; set; }
        public int PromptId { get; set; }
        public int StaffId { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// The action chosen on an alert window.
    /// </summary>
    public class ActionAlertModel
    {
        public int LogId { get; set; }
        public int ActionId { get; set; }
        public string EncryptedId { get; set; }
        public int StaffId { get; set; }
    }
}
