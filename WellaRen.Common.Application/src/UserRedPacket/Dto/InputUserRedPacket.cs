/*
 * Carries red packet data into UserRedPacketService, which maps it field by field onto the stored
 * model with AutoMapper when adding or updating a packet. Each property only wraps a private
 * field, so the class itself enforces no ranges or required values.
 */
using System;

namespace WellaRen.Common.Application.UserRedPacket.Dto
{
    public class InputUserRedPacket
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
        /// <summary>
        /// Both project links are nullable, so a packet can be stored tied to neither; the
        /// service's own creation paths never set them.
        /// </summary>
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
        /// The service sets this to the current time plus a number of months and later compares it
        /// with DateTime.Now to tell valid packets from expired ones.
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
        /// <summary>
        /// Holds an EumRedPacketType value cast to int; the service writes Unlimited or Normal here
        /// and filters queries on these same numbers.
        /// </summary>
        int type;

        public int Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
