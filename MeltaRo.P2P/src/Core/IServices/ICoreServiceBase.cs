namespace MeltaRo.P2P.Core.IServices
{
    /// <summary>
    /// 核心服务标记接口
    /// </summary>
    public interface ICoreServiceBase
    {
    }
}
