/*
 * Repository for users' shipping addresses. It lists one user's addresses with the newest AddTime
 * first, either in full or as one page with a total count. It also adds an address, deletes one by
 * Id, updates chosen fields or fetches one by Id, all through the Repository base methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class ProductReceiveAddressRespository : Repository<ProductReceiveAddress>, IProductReceiveAddressRespository, IDependency
    {

        public List<ProductReceiveAddress> GetReceiveAddressByUserId(int userId)
        {
            List<ProductReceiveAddress> pr = GetQuery().Where(m => m.UserId == userId).OrderByDescending(m => m.AddTime).ToList();
            return pr;
        }
        public List<ProductReceiveAddress> GetReceiveAddressByUserId(int userId, int pageIndex, int pageSize, out int count)
        {
            count = GetQuery().Where(m => m.UserId == userId).Count();
            // count covers all of the user's addresses; pageIndex 2 with pageSize 5 returns the
            // sixth to tenth newest.
            List<ProductReceiveAddress> pr = GetQuery().Where(m => m.UserId == userId).OrderByDescending(m => m.AddTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return pr;
        }
        public bool InsertProductReceiveAddress(ProductReceiveAddress pr)
        {
            return AddEntity(pr);
        }
        public bool DeleteProductReceiveAddress(int Id)
        {
            // Deletes by Id alone; the base DeleteEntity receives the match condition.
            return DeleteEntity(m => m.Id == Id);
        }

        public bool UpdateProductReceiveAddress(ProductReceiveAddress productReceiveAddress, List<string> Field)
        {
            try
            {
                return UpdateEntity(productReceiveAddress, Field);
            }
            catch (Exception)
            {
                // The catch only rethrows, so exceptions from UpdateEntity pass to the caller as
                // they are.
                throw;
            }
        }
        public ProductReceiveAddress GetProductReceiveAddressById(int Id)
        {
            // Null when no address has this Id.
            ProductReceiveAddress pr = GetQuery().Where(m => m.Id == Id).FirstOrDefault();
            return pr;
        }

    }
}
