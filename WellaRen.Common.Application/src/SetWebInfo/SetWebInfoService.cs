/*
 * Reads the site information record from ISetWebInfoRepository and copies it into OutputSetWebInfo
 * after registering that map.
 */
using AutoMapper;
using WellaRen.Common.Application.SetWebInfo.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.SetWebInfo
{
    /// <summary>
    /// 网站信息。
    /// </summary>
    public class SetWebInfoService : ISetWebInfoService
    {
        private ISetWebInfoRepository _webInfo;

        public SetWebInfoService(ISetWebInfoRepository webInfo)
        {
            this._webInfo = webInfo;
        }

        public OutputSetWebInfo GetSetWebInfo()
        {
            // Registering here keeps Map from failing for a missing map when nothing earlier
            // registered this pair.
            Mapper.CreateMap<Models.SetWebInfo, OutputSetWebInfo>();
            return Mapper.Map<Models.SetWebInfo, OutputSetWebInfo>(_webInfo.GetSetWebInfo());
        }
    }
}
