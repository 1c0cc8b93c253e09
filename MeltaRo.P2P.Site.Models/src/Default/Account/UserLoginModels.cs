/*
 * Defines two member-side forms: the login posted to UserLogin, and the real-name verification
 * posted to UserRealNameAct together with the member's id.
 */
namespace MeltaRo.P2P.Site.Models.Default.Account
{
    /// <summary>
    /// 会员登录模型
    /// </summary>
    public class UserLoginModels
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string Ip { get; set; }
        /// <summary>
        /// Spelled IsRember here, with no IsRemember alias of the kind the admin LoginModel has.
        /// </summary>
        public bool IsRember { get; set; }
    }

    /// <summary>
    /// 会员实名认证模型；Sex 为空时记为 3（未知）
    /// </summary>
    public class RealNameModel
    {
        public string Address { get; set; }
        public string IDImg { get; set; }
        public string IDImgReverse { get; set; }
        public string IDNum { get; set; }
        public string IDType { get; set; }
        public string RealName { get; set; }
        public string Sex { get; set; }
    }
}
