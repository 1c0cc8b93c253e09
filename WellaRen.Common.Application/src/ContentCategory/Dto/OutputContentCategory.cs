using System;

namespace WellaRen.Common.Application.ContentCategory.Dto
{
    /// <summary>
    /// Output shape for Models.ContentCategory, copied to and from it by property name.
    /// </summary>
    public class OutputContentCategory
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public int Sort { get; set; }
        public int Status { get; set; }
        public int Terminal { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
    }
}
