/*
 * Passes receive addresses between callers and IProductReceiveAddressRespository. Writes copy
 * InputProductReceiveAddress into Models.ProductReceiveAddress by property name, and reads copy
 * repository models into OutputProductReceiveAddress. Each mapping method registers its type pair
 * with the static Mapper just before mapping. The per-user list comes in a full form and a paged
 * form, and in the paged form the repository sets count.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ProductReceiveAddress.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ProductReceiveAddress
{
    /// <summary>
    /// 收货地址：地址在 DTO 与 Models.ProductReceiveAddress 之间映射，分页与总数原样传出。
    /// </summary>
    public class ProductReceiveAddressService : IProductReceiveAddressService
    {
        private IProductReceiveAddressRespository _address;

        public ProductReceiveAddressService(IProductReceiveAddressRespository address)
        {
            this._address = address;
        }

        public bool InsertProductReceiveAddress(InputProductReceiveAddress or)
        {
            Mapper.CreateMap<InputProductReceiveAddress, Models.ProductReceiveAddress>();
            return _address.InsertProductReceiveAddress(Mapper.Map<InputProductReceiveAddress, Models.ProductReceiveAddress>(or));
        }

        public List<OutputProductReceiveAddress> GetProductReceiveAddressByUserId(int userId)
        {
            Mapper.CreateMap<Models.ProductReceiveAddress, OutputProductReceiveAddress>();
            // ToList maps all rows at once, so the caller holds OutputProductReceiveAddress copies
            // rather than the repository's models.
            return _address.GetReceiveAddressByUserId(userId).Select(Mapper.Map<Models.ProductReceiveAddress, OutputProductReceiveAddress>).ToList();
        }

        public List<OutputProductReceiveAddress> GetProductReceiveAddressByUserId(int userId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.ProductReceiveAddress, OutputProductReceiveAddress>();
            return _address.GetReceiveAddressByUserId(userId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.ProductReceiveAddress, OutputProductReceiveAddress>).ToList();
        }

        public bool UpdateProductReceiveAddress(InputProductReceiveAddress input, List<string> modify)
        {
            Mapper.CreateMap<InputProductReceiveAddress, Models.ProductReceiveAddress>();
            // modify travels with the mapped entity untouched, and the repository decides which
            // columns it covers.
            return _address.UpdateProductReceiveAddress(Mapper.Map<InputProductReceiveAddress, Models.ProductReceiveAddress>(input), modify);
        }

        public bool DeleteProductReceiveAddress(int Id)
        {
            // Delete needs no mapping: the id goes straight to the repository and its bool comes
            // straight back.
            return _address.DeleteProductReceiveAddress(Id);
        }

        public OutputProductReceiveAddress GetProductReceiveAddressById(int Id)
        {
            Mapper.CreateMap<Models.ProductReceiveAddress, OutputProductReceiveAddress>();
            return Mapper.Map<Models.ProductReceiveAddress, OutputProductReceiveAddress>(_address.GetProductReceiveAddressById(Id));
        }
    }
}
