using System.Collections.Generic;

namespace LanraTec.Models.Reports
{
    /// <summary>
    /// A report of the practice. Content is empty in the list; the HTML is fetched on open.
    /// </summary>
    public class ReportModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Colour { get; set; }
        public string Content { get; set; }
        public ReportGroupModel Group { get; set; }
        public List<string> Keywords { get; set; } = new List<string>();
    }

    public class ReportGroupModel
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
