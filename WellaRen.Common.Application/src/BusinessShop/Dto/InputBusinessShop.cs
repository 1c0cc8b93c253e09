/*
 * Carries one shop's data into BusinessShopService's insert and update. Its 18 properties match
 * OutputBusinessShop's names and types one for one, so a shop read out can be copied into this
 * shape without conversion.
 */
using System;

namespace WellaRen.Common.Application.BusinessShop.Dto
{
    /// <summary>
    /// Input shape for Models.BusinessShop, copied to and from it by property name.
    /// </summary>
    public class InputBusinessShop
    {
        /// <summary>
        /// Id is the only non-nullable value-type property; every other number, money and date
        /// field is nullable, so an unset field stays null through mapping.
        /// </summary>
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public string ShopAdress { get; set; }
        public decimal? ShopReadyMoney { get; set; }
        public int? ByReadyToGoingCycle { get; set; }
        public DateTime? GainToDividendsTime { get; set; }
        public double? ShopArea { get; set; }
        public int? GuestFlux { get; set; }
        public decimal? OneConsumption { get; set; }
        public decimal? LastYearIncome { get; set; }
        public decimal? LastYearGain { get; set; }
        public decimal? LastQuarterIncome { get; set; }
        public decimal? LastQuarterGain { get; set; }
        public string ShopName { get; set; }
        public int? SortOrder { get; set; }
        public int? ToDividendDays { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
