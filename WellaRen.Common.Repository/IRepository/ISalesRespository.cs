/*
 * Declares one paged Sales read by project id, bounded by start and end times passed as strings,
 * with an out count.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 下单Respository(SalesRespository)
    /// </summary>
    public interface ISalesRespository : IDependency
    {
        List<Sales> GetSaleListById(int pid, int pageIndex, int pageSize, string startTime, string endTime, out int count);
    }
}
