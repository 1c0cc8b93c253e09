/*
 * Defines the admin login form. Name and Password are required, with length limits of 30 and 50
 * characters, and IsRemember starts as false from the constructor. It also inherits the admin
 * fields of RequestAdminBase, together with their Required attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace MeltaRo.P2P.Site.Models.Web.Request.Admin
{
    public class LoginModel : RequestAdminBase
    {
        public LoginModel()
        {
            // False is also the default for a bool, so this assignment changes nothing unless a
            // derived constructor runs first.
            IsRemember=false;
        }

        private string _name;
        [Display(Name="用户名")]
        [Required]
        [StringLength(30)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _password;
        [Display(Name = "密码")]
        [Required]
        [StringLength(50)]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private bool isRemember;

        /// <summary>
        /// 是否记住我
        /// </summary>
        [Display(Name = "记住我")]
        [Required]
        public bool IsRemember
        {
            get { return isRemember; }
            set { isRemember = value; }
        }
    }
}
