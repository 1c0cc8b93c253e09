/*
 * Defines the base request types. RequestBase gives each request an Address, a ReturnUrl and an
 * OperationTime taken from the clock at construction. RequestAdminBase adds the administrator's
 * name, ids, role and contact fields, and each of these is marked Required for validation. The
 * StringLength and DataType attributes describe limits for validators and views; the setters
 * themselves store any value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MeltaRo.P2P.Site.Models.Web.Request
{
    /// <summary>
    /// 请求基类
    /// </summary>
    public class RequestBase
    {
        public RequestBase() 
        {
            // DateTime.Now gives local time, not UTC. A later setter call or model binding can
            // overwrite it, so it shows when the object was built only if it is left untouched.
            OperationTime = DateTime.Now;
        }

        private string address;
        [StringLength(30)]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        private string returnUrl;

        /// <summary>
        /// 过来的来源地址
        /// </summary>
        [StringLength(200)]
        [DataType(DataType.Url)]
        public string ReturnUrl
        {
            // StringLength caps this at 200 characters for validators. DataType.Url is a
            // formatting hint and does not itself reject malformed text.
            get { return returnUrl; }
            set { returnUrl = value; }
        }

        private DateTime operationTime;

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperationTime
        {
            get { return operationTime; }
            set { operationTime = value; }
        }
    }

    /// <summary>
    /// LoginModel and RoleModel inherit all seven Required fields below, so validating either of
    /// them also demands these administrator values.
    /// </summary>
    public class RequestAdminBase : RequestBase
    {
        private string adminName;
        /// <summary>
        /// 管理员名称
        /// </summary>
        [Display(Name="管理员名称")]
        [Required]
        public string AdminName
        {
            get { return adminName; }
            set { adminName = value; }
        }
        private string realName;
        /// <summary>
        /// 管理员真实姓名
        /// </summary>
        [Display(Name = "管理员真实姓名")]
        [Required]
        public string RealName
        {
            get { return realName; }
            set { realName = value; }
        }

        private int adminId;

        /// <summary>
        /// adminId
        /// </summary>
        [Display(Name = "管理员Id")]
        [Required]
        public int AdminId
        {
            get { return adminId; }
            set { adminId = value; }
        }

        private int roleId;

        /// <summary>
        /// 管理员RoleId
        /// </summary>
        [Display(Name = "管理员角色ID")]
        [Required]
        public int RoleId
        {
            get { return roleId; }
            set { roleId = value; }
        }
        private string roleName;

        /// <summary>
        /// 管理员角色名字
        /// </summary>
        [Display(Name = "管理员角色名称")]
        [Required]
        public string RoleName
        {
            get { return roleName; }
            set { roleName = value; }
        }
        private string email;

        /// <summary>
        /// 管理员邮箱
        /// </summary>
        [Display(Name = "管理员邮箱")]
        [Required]
        [DataType(DataType.EmailAddress)]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        private string mobile;

        /// <summary>
        /// 管理员手机号码
        /// </summary>
        [Display(Name = "管理员手机号码")]
        [Required]
        [DataType(DataType.PhoneNumber)]
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }
    } 
}
