using System;

namespace WellaRen.Common.Application.ProductReceiveAddress.Dto
{
    /// <summary>
    /// Output shape for Models.ProductReceiveAddress, copied to and from it by property name.
    /// </summary>
    public class OutputProductReceiveAddress
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public string ReceiveName { get; set; }
        public string ReceiveAddress { get; set; }
        public string ReceiveTel { get; set; }
        public bool? IsDefault { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
