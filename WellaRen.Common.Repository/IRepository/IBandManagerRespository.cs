/*
 * Declares band reads: a name lookup by int band id returning a string, and a list of every
 * BandManager record.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 实现IBandManagerRespository仓储(BandManagerRespository)
    /// </summary>
    public interface IBandManagerRespository : IDependency
    {
        string GetBandName(int bandId);
        List<Models.BandManager> GatAllBankList();
    }
}
