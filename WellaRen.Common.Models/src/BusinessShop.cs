/*
 * Describes a shop tied to a project and a user as a serializable data object, covering its set-up
 * cost, schedule, size, expected traffic and recent financial results. Each property reads and
 * writes its own private field directly, with no derived values. The class never works out
 * GainToDividendsTime from ByReadyToGoingCycle, or profit figures from income figures, so callers
 * keep related fields consistent. Every field except Id is nullable, so any of them can be null on
 * an instance that was only partly filled.
 */
using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 商家店铺表[BusinessShop]  
    /// </summary>
    [Serializable]
    public class BusinessShop
    {
        /// <summary>
        /// Sets nothing, so Id starts at 0 and every other property starts at null.
        /// </summary>
        public BusinessShop()
        { }
        #region Model
        private int _id;
        private int? _userid;
        private int? _projectid;
        private string _shopadress;
        /// <summary>
        /// The money figures here use decimal for exact amounts, while ShopArea uses double, so
        /// arithmetic that mixes area with money needs an explicit conversion.
        /// </summary>
        private decimal? _shopreadymoney;
        /// <summary>
        /// A count of weeks per the property comment, not a DateTime. Turning it into a date is
        /// left to callers, for example adding 6 weeks as 42 days to a start date.
        /// </summary>
        private int? _byreadytogoingcycle;
        private DateTime? _gaintodividendstime;
        private double? _shoparea;
        private int? _guestflux;
        private decimal? _oneconsumption;
        private decimal? _lastyearincome;
        private decimal? _lastyeargain;
        private decimal? _lastquarterincome;
        private decimal? _lastquartergain;
        /// <summary>
        /// ShopName and ShopAdress are free text, and the property keeps the spelling ShopAdress,
        /// which any code binding by name must match.
        /// </summary>
        private string _shopname;
        /// <summary>
        /// A nullable sort key, so any ordering by it must decide where null values go.
        /// </summary>
        private int? _sortorder;
        /// <summary>
        /// ToDividendDays is stored, not counted from AddTime or GainToDividendsTime, so it changes
        /// only when a caller sets it.
        /// </summary>
        private int? _todividenddays;
        private DateTime? _addtime;
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 商家店铺id
        /// </summary>
        public int? UserId
        {
            set { _userid = value; }
            get { return _userid; }
        }
        /// <summary>
        /// 项目ID
        /// </summary>
        public int? ProjectId
        {
            set { _projectid = value; }
            get { return _projectid; }
        }
        /// <summary>
        /// 店铺门店地址
        /// </summary>
        public string ShopAdress
        {
            set { _shopadress = value; }
            get { return _shopadress; }
        }
        /// <summary>
        /// 店铺装修开办费
        /// </summary>
        public decimal? ShopReadyMoney
        {
            set { _shopreadymoney = value; }
            get { return _shopreadymoney; }
        }
        /// <summary>
        /// 筹备到可经营周期（周）
        /// </summary>
        public int? ByReadyToGoingCycle
        {
            set { _byreadytogoingcycle = value; }
            get { return _byreadytogoingcycle; }
        }
        /// <summary>
        /// 预计获得正常分红日期
        /// </summary>
        public DateTime? GainToDividendsTime
        {
            set { _gaintodividendstime = value; }
            get { return _gaintodividendstime; }
        }
        /// <summary>
        /// 店铺门面面积
        /// </summary>
        public double? ShopArea
        {
            set { _shoparea = value; }
            get { return _shoparea; }
        }
        /// <summary>
        /// 预期客流
        /// </summary>
        public int? GuestFlux
        {
            set { _guestflux = value; }
            get { return _guestflux; }
        }
        /// <summary>
        /// 预期人均消费
        /// </summary>
        public decimal? OneConsumption
        {
            set { _oneconsumption = value; }
            get { return _oneconsumption; }
        }
        /// <summary>
        /// 上一个年度 营业额
        /// </summary>
        public decimal? LastYearIncome
        {
            set { _lastyearincome = value; }
            get { return _lastyearincome; }
        }
        /// <summary>
        /// 上一个年度 营业利润
        /// </summary>
        public decimal? LastYearGain
        {
            set { _lastyeargain = value; }
            get { return _lastyeargain; }
        }
        /// <summary>
        /// 上一个季度 营业额
        /// </summary>
        public decimal? LastQuarterIncome
        {
            set { _lastquarterincome = value; }
            get { return _lastquarterincome; }
        }
        /// <summary>
        /// 上一个季度 营业利润
        /// </summary>
        public decimal? LastQuarterGain
        {
            set { _lastquartergain = value; }
            get { return _lastquartergain; }
        }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName
        {
            set { _shopname = value; }
            get { return _shopname; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int? SortOrder
        {
            set { _sortorder = value; }
            get { return _sortorder; }
        }
        /// <summary>
        /// 店铺开业未分红天数
        /// </summary>
        public int? ToDividendDays
        {
            set { _todividenddays = value; }
            get { return _todividenddays; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        #endregion Model

    }
}
