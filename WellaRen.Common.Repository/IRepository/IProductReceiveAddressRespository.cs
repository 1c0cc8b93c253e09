/*
 * Declares receive-address access: a user's list paged or unpaged, insert, delete by Id, update
 * and single read by Id.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ProductReceiveAddressRespository.
    /// </summary>
    public interface IProductReceiveAddressRespository : IDependency
    {
        List<ProductReceiveAddress> GetReceiveAddressByUserId(int userId);
        List<ProductReceiveAddress> GetReceiveAddressByUserId(int userId, int pageIndex, int pageSize, out int count);
        bool InsertProductReceiveAddress(ProductReceiveAddress pr);
        /// <summary>
        /// Delete takes only the int Id, not the entity.
        /// </summary>
        bool DeleteProductReceiveAddress(int Id);
        /// <summary>
        /// Takes the entity plus a List&lt;string&gt; named Field.
        /// </summary>
        bool UpdateProductReceiveAddress(ProductReceiveAddress productReceiveAddress, List<string> Field);
        ProductReceiveAddress GetProductReceiveAddressById(int Id);
    }
}
