namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 登录用户信息
    /// </summary>
    public class UserInfoModel
    {
    }
}
