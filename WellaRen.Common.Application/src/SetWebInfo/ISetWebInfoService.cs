/*
 * Declares one parameterless read that returns the site information record as OutputSetWebInfo.
 */
using WellaRen.Common.Application.SetWebInfo.Dto;

namespace WellaRen.Common.Application.SetWebInfo
{
   public interface ISetWebInfoService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 获取网站信息
        /// </summary>
        /// <returns></returns>
       OutputSetWebInfo GetSetWebInfo();
    }
}
