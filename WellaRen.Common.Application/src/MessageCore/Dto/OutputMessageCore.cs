using System;

namespace WellaRen.Common.Application.MessageCore.Dto
{
    /// <summary>
    /// Output shape for Models.MessageCore, copied to and from it by property name.
    /// IsEnable differs from the model as the member site reads it.
    /// </summary>
    public class OutputMessageCore
    {
        public int Id { get; set; }
        public int? TypeId { get; set; }
        public int? ModeId { get; set; }
        public string Contents { get; set; }
        public bool IsEnable { get; set; }
        public DateTime? AddTime { get; set; }
        public string Theme { get; set; }
    }
}
