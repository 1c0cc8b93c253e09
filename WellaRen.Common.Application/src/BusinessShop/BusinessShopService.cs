/*
 * Reads and writes a project's shops in batches, mapping between the shop DTOs and
 * Models.BusinessShop. Inserts and updates map the whole input list first and then make a single
 * repository call with it. Reads map the shops the repository returns for one project id to
 * OutputBusinessShop.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.BusinessShop.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.BusinessShop
{
    /// <summary>
    /// 项目店铺：整批映射后交给仓储一次写入。
    /// </summary>
    public class BusinessShopService : IBusinessShopService
    {
        private IBusinessShopRespository _businessShop;

        public BusinessShopService(IBusinessShopRespository businessShop)
        {
            this._businessShop = businessShop;
        }

        public List<OutputBusinessShop> GetBusinessShopByProjectId(int id)
        {
            Mapper.CreateMap<Models.BusinessShop, OutputBusinessShop>();
            return _businessShop.GetBusinessShopByProjectId(id).Select(Mapper.Map<Models.BusinessShop, OutputBusinessShop>).ToList();
        }

        public bool InsertBusinessShop(List<InputBusinessShop> bs)
        {
            Mapper.CreateMap<InputBusinessShop, Models.BusinessShop>();
            // bs must not be null, because Select on a null list throws ArgumentNullException
            // before the repository is called. An empty list maps to an empty list and is still
            // passed on.
            return _businessShop.InsertBusinessShop(bs.Select(Mapper.Map<InputBusinessShop, Models.BusinessShop>).ToList());
        }

        public bool UpdateBusinessShop(List<InputBusinessShop> bs, List<string> modify)
        {
            Mapper.CreateMap<InputBusinessShop, Models.BusinessShop>();
            // The same modify list goes to the repository once and covers every shop in the batch.
            return _businessShop.UpdateBusinessShop(bs.Select(Mapper.Map<InputBusinessShop, Models.BusinessShop>).ToList(), modify);
        }
    }
}
