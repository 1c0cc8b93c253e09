namespace MeltaRo.P2P.Site.Models.Background.Account
{
    /// <summary>
    /// 验证码请求模型；调用方不读取任何成员
    /// </summary>
    public class ValidateCodeModel
    {
    }
}
