using System;

namespace WellaRen.Common.Application.BookProject.Dto
{
    /// <summary>
    /// Output shape for Models.BookProject, copied to and from it by property name.
    /// ProjectId differs from the model as the member site reads it.
    /// </summary>
    public class OutputBookProject
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int ProjectId { get; set; }
        public int? BookNum { get; set; }
        public decimal? BookMoney { get; set; }
        public DateTime? AddTime { get; set; }
        public int? ProjectStatus { get; set; }
        public bool? IsBook { get; set; }
        public string Source { get; set; }
    }
}
