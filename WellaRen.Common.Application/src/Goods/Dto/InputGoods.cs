using System;

namespace WellaRen.Common.Application.Goods.Dto
{
    /// <summary>
    /// Input shape for Models.Goods, copied to and from it by property name.
    /// </summary>
    public class InputGoods
    {
        public int Id { get; set; }
        public string GoodName { get; set; }
        public int? GoodCount { get; set; }
        public int? GoodRestCount { get; set; }
        public int? GoodPoint { get; set; }
        public string GoodImg { get; set; }
        public string GoodDes { get; set; }
        public DateTime? AddTime { get; set; }
        public int? GoodType { get; set; }
    }
}
