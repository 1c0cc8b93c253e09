/*
 * Declares address reads returning Address lists: by a nullable parent id, all rows, or by a
 * required parent id.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by AddressRespository.
    /// </summary>
    public interface IAddressRespository : IDependency
    {
        /// <summary>
        /// parentId is int? here, unlike GetAddressByParentIdList, so callers may pass null.
        /// </summary>
        List<Models.Address> GetProvinceList(int? parentId);
        List<Models.Address> GetAllAddressList();
        List<Models.Address> GetAddressByParentIdList(int parentId);
    }
}
