/*
 * Collects the fields of one withdrawal export row. Every field is a string, including Money, so
 * amounts, codes and identifiers are kept as text with no parsing or validation. Each property
 * reads and writes its own private field directly, and any field never set stays null.
 */
using System;

namespace MeltaRo.P2P.Site.Models.ExportWithdraw
{
    public class ExportWithdraw
    {
        /// <summary>
        /// Unlike the integer Id of the other models in this project, this Id is text, so comparing
        /// it with those needs a conversion.
        /// </summary>
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string orderId;

        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }
        private string bankCode;

        public string BankCode
        {
            get { return bankCode; }
            set { bankCode = value; }
        }
        private string userType;

        public string UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        private string user;

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        private string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        private string province;

        public string Province
        {
            get { return province; }
            set { province = value; }
        }
        private string city;

        public string City
        {
            get { return city; }
            set { city = value; }
        }
        private string bankName;

        public string BankName
        {
            get { return bankName; }
            set { bankName = value; }
        }
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Because Money is text, its format (decimal places, separators) is whatever the caller
        /// supplies; nothing here converts, rounds or checks it.
        /// </summary>
        private string money;

        public string Money
        {
            get { return money; }
            set { money = value; }
        }
        private string currencyType;

        public string CurrencyType
        {
            get { return currencyType; }
            set { currencyType = value; }
        }
        /// <summary>
        /// Protocol and ProtocolUser are independent strings; setting one neither fills nor
        /// requires the other.
        /// </summary>
        private string protocol;

        public string Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }
        private string protocolUser;

        public string ProtocolUser
        {
            get { return protocolUser; }
            set { protocolUser = value; }
        }
        private string iDType;

        public string IDType
        {
            get { return iDType; }
            set { iDType = value; }
        }
        private string iDNumber;

        public string IDNumber
        {
            get { return iDNumber; }
            set { iDNumber = value; }
        }
        private string phone;

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        private string customUserNumber;

        public string CustomUserNumber
        {
            get { return customUserNumber; }
            set { customUserNumber = value; }
        }
        private string remark;

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        /// <summary>
        /// Retroaction and Cause have no link in this class, so setting one does not clear or
        /// demand the other.
        /// </summary>
        private string retroaction;

        public string Retroaction
        {
            get { return retroaction; }
            set { retroaction = value; }
        }
        private string cause;

        public string Cause
        {
            get { return cause; }
            set { cause = value; }
        }



    }
}
