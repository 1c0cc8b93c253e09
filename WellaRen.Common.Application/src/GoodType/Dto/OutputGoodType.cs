using System;

namespace WellaRen.Common.Application.GoodType.Dto
{
    /// <summary>
    /// Output shape for Models.GoodType, copied to and from it by property name.
    /// </summary>
    public class OutputGoodType
    {
        public int Id { get; set; }
        public string GoodTypeName { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
