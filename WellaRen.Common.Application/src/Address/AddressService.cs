/*
 * Reads region records from the address repository and returns them as OutputAddress lists. Every
 * method registers the model-to-DTO map on the static AutoMapper Mapper, then projects the
 * repository's sequence with Select and ToList. Mapping therefore runs before the list is
 * returned, and the caller gets a new list of its own.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.Address.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Address
{
    /// <summary>
    /// 地区：仓储返回的 Models.Address 映射为 OutputAddress。
    /// </summary>
    public class AddressService : IAddressService
    {
        private IAddressRespository _address;

        public AddressService(IAddressRespository address)
        {
            this._address = address;
        }

        /// <summary>
        /// parentId is nullable and is passed to the repository unchanged, null included; what null
        /// selects is decided there.
        /// </summary>
        public List<OutputAddress> GetProvinceList(int? parentId)
        {
            Mapper.CreateMap<Models.Address, OutputAddress>();
            return _address.GetProvinceList(parentId).Select(Mapper.Map<Models.Address, OutputAddress>).ToList();
        }

        public List<OutputAddress> GetAllAddressList()
        {
            Mapper.CreateMap<Models.Address, OutputAddress>();
            return _address.GetAllAddressList().Select(Mapper.Map<Models.Address, OutputAddress>).ToList();
        }

        /// <summary>
        /// Same projection as GetProvinceList, but here parentId cannot be null.
        /// </summary>
        public List<OutputAddress> GetAddressByParentIdList(int parentId)
        {
            Mapper.CreateMap<Models.Address, OutputAddress>();
            return _address.GetAddressByParentIdList(parentId).Select(Mapper.Map<Models.Address, OutputAddress>).ToList();
        }
    }
}
