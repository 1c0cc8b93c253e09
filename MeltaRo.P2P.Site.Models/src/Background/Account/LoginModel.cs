namespace MeltaRo.P2P.Site.Models.Background.Account
{
    /// <summary>
    /// 后台登录模型：沿用 Web.Request.Admin.LoginModel 的用户名、密码和来源地址，
    /// 加上登录 IP 和后台站点使用的"记住我"字段名 IsRember。
    /// </summary>
    public class LoginModel : Web.Request.Admin.LoginModel
    {
        /// <summary>
        /// 登录 IP
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// 是否记住我（与 IsRemember 同一个值）
        /// </summary>
        public bool IsRember
        {
            get { return IsRemember; }
            set { IsRemember = value; }
        }
    }
}
