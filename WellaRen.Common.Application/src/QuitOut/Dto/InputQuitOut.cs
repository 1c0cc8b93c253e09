using System;

namespace WellaRen.Common.Application.QuitOut.Dto
{
    /// <summary>
    /// Input shape for Models.QuitOut, copied to and from it by property name.
    /// </summary>
    public class InputQuitOut
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public string ShareTransfer { get; set; }
        public string ShareRepurchase { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
