/*
 * Carries an administrator's old and new password from the change-password form to UpdatePwd.
 */
namespace MeltaRo.P2P.Site.Models.Background.Account
{
    /// <summary>
    /// 管理员修改密码的模型（明文，由服务层加密后比较）
    /// </summary>
    public class ChangePasswrodModel
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
