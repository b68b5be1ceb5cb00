using System;
using System.Collections.Generic;
using System.Linq;
using LanraTec.Models.Practice;

namespace LanraTec.Models.Prompts
{
    /// <summary>
    /// The service's answer for one patient: the prompts whose rules fit.
    /// </summary>
    public class PromptsModel
    {
        public List<PromptModel> Prompts { get; set; } = new List<PromptModel>();
    }

    public class PromptModel
    {
        public int PromptId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public List<PromptActionModel> Actions { get; set; } = new List<PromptActionModel>();
        public List<PromptReferenceModel> ReferenceData { get; set; } = new List<PromptReferenceModel>();
        public List<PromptLinkModel> ReferenceLinks { get; set; } = new List<PromptLinkModel>();
        public string ReferenceText { get; set; }
        public string ReferenceTooltip { get; set; }
    }

    /// <summary>
    /// A response to a prompt. Ids 1 to 7 match the response images; 7 is "not actioned".
    /// </summary>
    public class PromptActionModel
    {
        public int Id { get; set; }
        public string Action { get; set; }
        public string Tooltip { get; set; }

        public override string ToString()
        {
            return Action;
        }
    }

    public class PromptReferenceModel
    {
        public string Description { get; set; }
        public string Value { get; set; }
    }

    public class PromptLinkModel
    {
        public string Url { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The prompts of one consultation, as the history and the prompt window share them.
    /// </summary>
    public class ConsultationPromptsModel
    {
        public ConsultationPromptsModel(ConsultationModel consultation, PromptsModel prompts)
        {
            Consultation = consultation;
            Prompts = prompts.Prompts.Select(prompt => new ConsultationPromptModel(prompt)).ToList();
        }

        public int Id => Consultation.Id;
        public ConsultationModel Consultation { get; }
        public List<ConsultationPromptModel> Prompts { get; }
    }

    /// <summary>
    /// One prompt with the response the user gave it.
    /// </summary>
    public class ConsultationPromptModel
    {
        PromptActionModel _action;

        public ConsultationPromptModel(PromptModel prompt)
        {
            Prompt = prompt;
        }

        public PromptModel Prompt { get; }

        /// <summary>
        /// Raised only when the response really changes, so the history redraws once.
        /// </summary>
        public event EventHandler ActionChanged;

        public PromptActionModel Action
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
    /// One prompt rule in the practitioner's "my prompts" list.
    /// </summary>
    public class PromptOptOutDetailModel
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string Name { get; set; }
        public bool OptOut { get; set; }
    }
}
