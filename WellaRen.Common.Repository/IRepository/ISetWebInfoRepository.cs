/*
 * Declares one parameterless read returning a single SetWebInfo record.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 设置站点信息Repository(SetWebInfoRepository)
    /// </summary>
    public interface ISetWebInfoRepository : IDependency
    {
        SetWebInfo GetSetWebInfo();
    }
}
