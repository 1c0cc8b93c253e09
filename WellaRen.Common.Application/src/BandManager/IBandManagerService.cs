/*
 * Declares two reads: a single name string looked up by an integer id, and a full
 * OutputBandManager list.
 */
using WellaRen.Common.Application.BandManager.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.BandManager
{
    public interface IBandManagerService : IDependency
    {
        /// <summary>
        /// 根据所在行业id 查询从事的行业
        /// </summary>
        string GetBandName(int bandId);

        /// <summary>
        /// 获取银行列表
        /// </summary>
        List<OutputBandManager> GatAllBankList();
    }
}
