/*
 * Returns a page of a project's sales rows from ISalesRespository, with each row copied into
 * OutputSales after registering that map.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.Sales.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Sales
{
    /// <summary>
    /// 项目销售记录：日期条件交给仓储，分页与总数原样传出。
    /// </summary>
    public class SalesService : ISalesService
    {
        private ISalesRespository _sales;

        public SalesService(ISalesRespository sales)
        {
            this._sales = sales;
        }

        public List<OutputSales> GetSaleListById(int pid, int pageIndex, int pageSize, string startTime, string endTime, out int count)
        {
            Mapper.CreateMap<Models.Sales, OutputSales>();
            // startTime and endTime stay strings here, and the repository handles parsing them and
            // setting count.
            return _sales.GetSaleListById(pid, pageIndex, pageSize, startTime, endTime, out count).Select(Mapper.Map<Models.Sales, OutputSales>).ToList();
        }
    }
}
