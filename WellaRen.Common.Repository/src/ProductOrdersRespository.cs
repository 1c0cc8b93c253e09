/*
 * Repository for crowdfunding project orders. It inserts orders and returns either success or the
 * new Id, and updates chosen fields through UpdateEntity. It finds orders by order number, by id
 * and owner, by book product, or by user, project and reward; where several match, the latest
 * OrderTime wins. Listings include only rows with IsPay true, newest AddTime first.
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
    public class ProductOrdersRespository : Repository<ProductOrders>, IProductOrdersRespository, IDependency
    {

        /// <summary>
        /// 新增众筹项目订单
        /// </summary>
        /// <param name="po"></param>
        /// <returns></returns>
        public bool InsertProductOrders(ProductOrders po)
        {
            return AddEntity(po);
        }


        public ProductOrders GetProductOrdersByUIdAndpIdAndRId(int userId,int pId,int rewardId)
        {
            // A user may hold several orders for the same project and reward; the newest OrderTime
            // wins, and null means none exist.
            ProductOrders products = GetQuery().Where(m => m.UserId == userId && m.ProjectId == pId && m.SupportRewardId== rewardId).OrderByDescending(m => m.OrderTime).FirstOrDefault();
            return products;
        }

        public bool UpdateProductOrders(ProductOrders productOrders, List<string> Field)
        {
            try
            {
                return UpdateEntity(productOrders, Field);
            }
            catch (Exception)
            {
                // The catch only rethrows, so exceptions from UpdateEntity reach the caller
                // unchanged.
                throw;
            }
        }

        public ProductOrders GetProductOrdersByOrdersNo(string orderNo)
        {
            ProductOrders products = GetQuery().Where(m => m.OrderNo == orderNo).FirstOrDefault();
            return products;
        }

        /// <summary>
        /// 查找所有众筹订单
        /// </summary>
        public List<ProductOrders> GetProductOrdersList()
        {
            List<ProductOrders> pos = GetQuery().Where(m =>m.IsPay==true).OrderByDescending(m =>m.AddTime).ToList();
            return pos;
        }
        public List<ProductOrders> GetProductOrdersList(int pid,int pageIndex, int pageSize, out int count)
        {
            count = GetQuery().Where(m => m.ProjectId == pid && m.IsPay==true).Count();
            // pageIndex starts at 1: page 1 with pageSize 15 skips 0 rows, and count holds the
            // total of paid orders for the project.
            List<ProductOrders> po = GetQuery().Where(m => m.ProjectId == pid && m.IsPay == true).OrderByDescending(m => m.AddTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return po;
        }



        public ProductOrders GetProductOrdersById(int id,int userId)
        {
            // Because UserId is matched as well as Id, the result is null when the order exists
            // but belongs to another user.
            ProductOrders pos = GetQuery().Where(m =>m.Id==id && m.UserId == userId).FirstOrDefault();
            return pos;
        }

        public ProductOrders GetProductOrdersByBookProductId(int bookId)
        {
            ProductOrders pos = GetQuery().Where(m => m.BookProductId == bookId).OrderByDescending(m=>m.OrderTime).FirstOrDefault();
            return pos;
        }

        public int InsertProjectOrdersOutputId(ProductOrders bp)
        {
            ProductOrders model = AddEntityOutId(bp);

            // A null result from AddEntityOutId is reported as 0, so callers read 0 as a failed
            // insert and any other value as the new order's Id.
            if (model == null)
            {
                return 0;
            }
            else
            {
                return model.Id;
            }
        }
    }
}
