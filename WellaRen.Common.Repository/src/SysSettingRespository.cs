/*
 * Reads two system settings, the red-packet switch and the PC web red-packet configuration, each
 * taken from the first settings row the set yields.
 */
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
namespace WellaRen.Common.Repository
{
    public class SysSettingRespository : Repository<SysSetting>, ISysSettingRespository, IDependency
    {

        #region 返回红包开关设置
        public bool GetRedPacketSwitch()
        {
            // Yields false when no settings row exists.
            return Entity.Select(n => n.RedPacketSwitch).FirstOrDefault();
        }

        #endregion

        #region 查询红包配置信息（PC端页面的配置信息）
        public string GetRedPacketConfigByWeb()
        {
            return Entity.Select(n => n.RedPacketConfigByWeb).FirstOrDefault();
        }

        #endregion
    }
}
