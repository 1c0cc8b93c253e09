using System;

namespace WellaRen.Common.Application.SetIndexBaseNumber.Dto
{
    /// <summary>
    /// Output shape for Models.SetIndexBaseNumber, copied to and from it by property name.
    /// AllPreProjectMoney, AllSuccessProjectMoney differ from the model as the member site reads them.
    /// </summary>
    public class OutputSetIndexBaseNumber
    {
        public int Id { get; set; }
        public int? AllProjectCount { get; set; }
        public int? AllPeopleCount { get; set; }
        public long? AllPreProjectMoney { get; set; }
        public long? AllSuccessProjectMoney { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
