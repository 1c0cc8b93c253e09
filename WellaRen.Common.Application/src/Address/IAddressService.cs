/*
 * Declares address lookups that return OutputAddress lists, either filtered by a parent id or as
 * one full, unfiltered list.
 */
using WellaRen.Common.Application.Address.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Address
{
    public interface IAddressService : IDependency
    {
        /// <summary>
        /// 根据父ID获取省列表
        /// </summary>
        /// <param name="parentId">父ID</param>
        /// <returns>省Dto列表</returns>
        List<OutputAddress> GetProvinceList(int? parentId);

        /// <summary>
        /// 获取所有地址列表
        /// </summary>
        /// <returns>所有地址列表</returns>
        List<OutputAddress> GetAllAddressList();

        /// <summary>
        /// Takes a non-nullable parent id, unlike GetProvinceList, so a null parent cannot be
        /// passed here.
        /// </summary>
        List<OutputAddress> GetAddressByParentIdList(int parentId);
    }
}
