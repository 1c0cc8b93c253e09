using System;

namespace WellaRen.Common.Application.BandManager.Dto
{
    /// <summary>
    /// Output shape for Models.BandManager, copied to and from it by property name.
    /// </summary>
    public class OutputBandManager
    {
        public int Id { get; set; }
        public string CutName { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public bool IsEnbale { get; set; }
        public double Rate { get; set; }
        public int Sort { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
    }
}
