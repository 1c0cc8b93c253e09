/*
 * Declares create, read, update and delete for receive addresses. A user's addresses come back
 * either whole or paged, and the paged overload also returns count through an out parameter.
 * Single addresses are read and deleted by Id, and updates pass a modify list.
 */
using WellaRen.Common.Application.ProductReceiveAddress.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ProductReceiveAddress
{
    public interface IProductReceiveAddressService : WellaRen.Common.Test.IDependency
    {
        bool InsertProductReceiveAddress(InputProductReceiveAddress or);
        List<OutputProductReceiveAddress> GetProductReceiveAddressByUserId(int userId);
        List<OutputProductReceiveAddress> GetProductReceiveAddressByUserId(int userId, int pageIndex, int pageSize, out int count);
        bool UpdateProductReceiveAddress(InputProductReceiveAddress input, List<string> modify);
        bool DeleteProductReceiveAddress(int Id);
        OutputProductReceiveAddress GetProductReceiveAddressById(int Id);
    }
}
