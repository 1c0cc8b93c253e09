namespace MeltaRo.P2P.Site.Models.Background.Account
{
    /// <summary>
    /// 管理员注册（Account/Registration 提交）
    /// </summary>
    public class RegistrationModel
    {
    }

    /// <summary>
    /// 找回密码（Account/ForgetPassword 提交）
    /// </summary>
    public class ForgetPasswordModel
    {
    }
}
