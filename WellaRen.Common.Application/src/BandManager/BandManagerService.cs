/*
 * Serves bank data from the injected repository. GetBandName returns a name string untouched, and
 * GatAllBankList registers the map on the static Mapper before mapping the full bank list to
 * OutputBandManager.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.BandManager.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.BandManager
{
    /// <summary>
    /// 银行：名称查询与银行列表。
    /// </summary>
    public class BandManagerService : IBandManagerService
    {
        private IBandManagerRespository _bandManager;

        public BandManagerService(IBandManagerRespository bandManager)
        {
            this._bandManager = bandManager;
        }

        public string GetBandName(int bandId)
        {
            // No mapping is done: the repository's string is returned as it is, for any bandId.
            return _bandManager.GetBandName(bandId);
        }

        public List<OutputBandManager> GatAllBankList()
        {
            Mapper.CreateMap<Models.BandManager, OutputBandManager>();
            return _bandManager.GatAllBankList().Select(Mapper.Map<Models.BandManager, OutputBandManager>).ToList();
        }
    }
}
