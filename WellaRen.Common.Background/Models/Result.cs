namespace WellaRen.Common.Background.Models
{
    /// <summary>
    /// Ajax 操作结果
    /// </summary>
    public class Result
    {
        /// <summary>
        /// 0 成功，-1 失败
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 是否已登录
        /// </summary>
        public bool IsLogin { get; set; }

        /// <summary>
        /// 登录后返回的地址
        /// </summary>
        public string ReturnUrl { get; set; }
    }
}
