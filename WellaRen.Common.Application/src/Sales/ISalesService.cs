/*
 * Declares a paged sales list for a pid, filtered by start and end times passed as strings. It
 * returns count through an out parameter.
 */
using WellaRen.Common.Application.Sales.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Sales
{
    public interface ISalesService : WellaRen.Common.Test.IDependency
    {
        List<OutputSales> GetSaleListById(int pid, int pageIndex, int pageSize, string startTime, string endTime, out int count);
    }
}
