using System;

namespace WellaRen.Common.Application.BookProject.Dto
{
    /// <summary>
    /// Input shape for Models.BookProject, copied to and from it by property name.
    /// </summary>
    public class InputBookProject
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public int? BookNum { get; set; }
        public decimal? BookMoney { get; set; }
        public DateTime? AddTime { get; set; }
        public int? ProjectStatus { get; set; }
        public bool? IsBook { get; set; }
        public string Source { get; set; }
    }
}
