/*
 * Carries stored red packets back out of UserRedPacketService, which fills one instance per model
 * through AutoMapper for every query. The service's Update method also maps it back into a model,
 * so its fields mirror InputUserRedPacket one for one.
 */
using System;

namespace WellaRen.Common.Application.UserRedPacket.Dto
{
    public class OutputUserRedPacket
    {
        int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        int usersId;

        public int UsersId
        {
            get { return usersId; }
            set { usersId = value; }
        }
        int? projectsId;

        public int? ProjectsId
        {
            get { return projectsId; }
            set { projectsId = value; }
        }
        int? bookProjectId;

        public int? BookProjectId
        {
            get { return bookProjectId; }
            set { bookProjectId = value; }
        }
        decimal money;

        public decimal Money
        {
            get { return money; }
            set { money = value; }
        }
        decimal minInvestmentMoney;

        public decimal MinInvestmentMoney
        {
            get { return minInvestmentMoney; }
            set { minInvestmentMoney = value; }
        }
        /// <summary>
        /// Queries treat a packet as valid when this is later than now and as expired when it is
        /// earlier, so a packet whose time equals now at the moment of the query falls into neither
        /// set.
        /// </summary>
        DateTime validTime;

        public DateTime ValidTime
        {
            get { return validTime; }
            set { validTime = value; }
        }
        string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        bool isDeleted;

        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }
        DateTime addDate;

        public DateTime AddDate
        {
            get { return addDate; }
            set { addDate = value; }
        }

        /// <summary>
        /// Activate and HoursOfUse are nullable and are never set by the service's creation paths,
        /// so freshly added packets come back with null here unless other code fills them.
        /// </summary>
        DateTime? activate;

        public DateTime? Activate
        {
            get { return activate; }
            set { activate = value; }
        }
        DateTime? hoursOfUse;

        public DateTime? HoursOfUse
        {
            get { return hoursOfUse; }
            set { hoursOfUse = value; }
        }
        int type;

        public int Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
