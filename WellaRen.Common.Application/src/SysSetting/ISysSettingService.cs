/*
 * Declares two parameterless settings reads. One returns a bool switch; the other returns its
 * configuration as a raw string rather than a typed object.
 */
using WellaRen.Common.Application.SysSetting.Dto;

namespace WellaRen.Common.Application.SysSetting
{
    public interface ISysSettingService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 获取红包开关
        /// </summary>
        /// <returns></returns>
        bool GetRedPacketSwitch();

        /// <summary>
        /// 获取红包配置
        /// </summary>
        /// <returns></returns>
        string GetRedPacketConfigByWeb();
    }
}
