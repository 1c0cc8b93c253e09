/*
 * Declares two parameterless settings reads: a bool red-packet switch and a red-packet
 * configuration string.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by SysSettingRespository.
    /// </summary>
    public interface ISysSettingRespository : IDependency
    {
        bool GetRedPacketSwitch();
        string GetRedPacketConfigByWeb();
    }
}
