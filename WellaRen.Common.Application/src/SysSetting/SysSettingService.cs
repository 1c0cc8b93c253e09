using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.SysSetting
{
    /// <summary>
    /// 系统设置：红包开关与网站端红包配置。
    /// </summary>
    public class SysSettingService : ISysSettingService
    {
        private ISysSettingRespository _sysSetting;

        public SysSettingService(ISysSettingRespository sysSetting)
        {
            this._sysSetting = sysSetting;
        }

        public bool GetRedPacketSwitch()
        {
            return _sysSetting.GetRedPacketSwitch();
        }

        public string GetRedPacketConfigByWeb()
        {
            return _sysSetting.GetRedPacketConfigByWeb();
        }
    }
}

// ISysSettingService imports this namespace; the settings have no DTO of their own.
namespace WellaRen.Common.Application.SysSetting.Dto
{
}
