using System;

namespace WellaRen.Common.Application.Address.Dto
{
    /// <summary>
    /// Output shape for Models.Address, copied to and from it by property name.
    /// </summary>
    public class OutputAddress
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ZIP { get; set; }
        public string Code { get; set; }
        public int? ParentId { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
        public int Status { get; set; }
        public bool? IsHot { get; set; }
    }
}
