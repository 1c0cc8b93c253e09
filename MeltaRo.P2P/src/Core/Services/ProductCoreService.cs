/*
 * Exposes project, support-reward, project-update and project-order data through four repositories
 * filled by MEF [Import] and wraps each operation in an OperationResult. Each operation method
 * runs its repository call or LINQ query inside try/catch, logs any exception at debug level
 * prefixed with a method name, and returns an Error result when the call throws or when it
 * produces no row, no entity or an empty list, depending on the method. Queries read the
 * repositories' Entities as IQueryable, usually sort newest-first by AddTime, and then either page
 * with ToPagedList or load every match with ToList or Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common;
using System.ComponentModel.Composition;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// Holds no state of its own beyond the four imported repositories, so each call is independent
    /// and reads or writes straight through to its repository.
    /// </summary>
    public class ProductCoreService : CoreServiceBase, ICoreServiceBase,IProductCoreService
    {
        #region 数据层
        /// <summary>
        /// Set by MEF composition rather than by a constructor; until the container composes this
        /// instance the property is null, and any method touching it throws NullReferenceException
        /// inside its try block and returns Error.
        /// </summary>
        [Import]
        protected ISupportRewardRepository SupportRewardRepository { get; set; }

        /// <summary>
        /// Returns the repository's queryable as is, so filters added by callers stay deferred and
        /// only run when ToList, Count or ToPagedList materializes them, which is why those calls
        /// sit inside each method's try block.
        /// </summary>
        public IQueryable<SupportReward> SupportReward
        {
            get { return SupportRewardRepository.Entities; }
        }

        [Import]
        protected IProductEvolvesRepository ProductEvolvesRepository { get; set; }

        /// <summary>
        /// Unfiltered queryable over project updates; GetProductEvolvesListByProductId narrows it
        /// by ProjectId.
        /// </summary>
        public IQueryable<ProductEvolves> ProductEvolves
        {
            get { return ProductEvolvesRepository.Entities; }
        }


        [Import]
        protected IZCProjectsRepository ProductRepository { get; set; }

        /// <summary>
        /// Queryable over projects used by both list methods; the repository behind it also handles
        /// insert, update and delete.
        /// </summary>
        public IQueryable<ZCProjects> Product
        {
            get { return ProductRepository.Entities; }
        }

        [Import]
        protected IProductOrdersRepository ProductOrdersRepository { get; set; }

        /// <summary>
        /// Order queries in the user and count methods go through this property, while the
        /// per-project order methods read ProductOrdersRepository.Entities directly; both reach the
        /// same source.
        /// </summary>
        public IQueryable<ProductOrders> ProductOrders
        {
           get { return ProductOrdersRepository.Entities; }
        }
        #endregion

        #region 支持奖励

        /// <summary>
        /// 新增支持奖励
        /// </summary>
        public OperationResult InsertSupportRewar(SupportReward supportReward)
        {
            // InsertOutId hands back an object rather than a row count; a non-null return is
            // passed to the caller as the result's data, and a null return falls through to the
            // same Error result as an exception.
            try
            {
                var order = SupportRewardRepository.InsertOutId(supportReward);
                if (order != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), order);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("InsertSupportRewar" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());

        }
        public OperationResult DeleteSupportRewar(int id)
        {
            try
            {
                // Delete returns an affected-row count, so an id with no matching row gives 0 and
                // is reported as Error just like a thrown exception; callers cannot tell the two
                // apart from the result type.
                var result = SupportRewardRepository.Delete(id);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteSupportRewar" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Virtual, so derived services can change the lookup; a key with no record gives null from
        /// GetByKey and therefore Error, with no data attached.
        /// </summary>
        public virtual OperationResult GetSupportRewardById(int id)
        {
            try
            {
                var result = SupportRewardRepository.GetByKey(id);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSupportRewardById" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        public OperationResult UpdateSupportRewar(SupportReward model)
        {
            try
            {
                // Success needs at least one affected row; an update that matches nothing returns
                // Error without any log entry, since only exceptions are logged.
                var result = SupportRewardRepository.Update(model);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateSupportRewar" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        public OperationResult GetSupportRewardList(int pageIndex = 1, int pageSize = 10)
        {

            try
            {
                // Sorts newest first before paging so page 1 holds the latest rewards; with
                // pageSize 10, pageIndex 2 asks for the second block of ten in that order.
                var result = SupportReward.OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pageSize);
                // An empty page is reported as Error, unlike GetProductList, which returns Success
                // with an empty list, so callers of this method must treat Error as possibly
                // meaning no rewards.
                if (result.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSupportRewardList" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        /// <summary>
        /// Filters by ProjectId, so productId here is a project key. Overload resolution matters: a
        /// call with two ints such as (5, 2) binds to the unfiltered overload above with 5 as
        /// pageIndex, so this filtered form is only chosen when all three arguments are given.
        /// </summary>
        public OperationResult GetSupportRewardList(int productId, int pageIndex = 1, int pageSize = 10)
        {

            try
            {
                var result = SupportReward.Where(m => m.ProjectId == productId).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pageSize);
                if (result.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSupportRewardList" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Unpaged variant returning every reward of the project newest first; a single-int call
        /// resolves here rather than to the paged unfiltered overload, because this candidate needs
        /// no default arguments.
        /// </summary>
        public OperationResult GetSupportRewardList(int productId)
        {
            try
            {
                var result = SupportReward.Where(m => m.ProjectId == productId).OrderByDescending(s => s.AddTime).ToList();
                if (result.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSupportRewardList" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion

        #region 项目

        /// <summary>
        /// Same contract as InsertSupportRewar: the object from InsertOutId becomes the result
        /// data, and a null return or an exception yields Error.
        /// </summary>
        public OperationResult InsertProduct(ZCProjects model)
        {
            try
            {
                var result = ProductRepository.InsertOutId(model);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("InsertProduct" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Filters on ProjectCheckStatus and Category, with type defaulting to 1; a null or empty
        /// productName drops the name condition, otherwise ProjectName must contain it as a
        /// substring.
        /// </summary>
        public OperationResult GetProductList(int checkStatus, int pageIndex = 1, int pageSize = 10, string productName = "", int type = 1)
        {
            // This initial empty list is always replaced inside the try or never returned, since
            // the Error path carries no data.
            List<ZCProjects> list = new List<ZCProjects>();
            try
            {
                if (String.IsNullOrEmpty(productName))
                {
                    list = Product.Where(m => m.ProjectCheckStatus == checkStatus && m.Category == type).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                else
                {
                    list = Product.Where(m => m.ProjectCheckStatus == checkStatus && m.ProjectName.Contains(productName) && m.Category == type).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                // Returns Success even when the page is empty, so an empty list here means no
                // matching projects, not a failure; Error is reached only through an exception.
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProductList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果");
        }
        /// <summary>
        /// Same shape as GetProductList but filters on ProjectStatus instead of ProjectCheckStatus.
        /// </summary>
        public OperationResult GetProductListByStatus(int status, int pageIndex = 1, int pageSize = 10, string productName = "", int type = 1)
        {
            List<ZCProjects> list = new List<ZCProjects>();
            try
            {
                if (String.IsNullOrEmpty(productName))
                {
                    list = Product.Where(m => m.ProjectStatus == status && m.Category == type).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                else
                {
                    list = Product.Where(m => m.ProjectStatus == status && m.ProjectName.Contains(productName) && m.Category == type).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                // Logs under the GetProductList label, so exceptions from both list methods show
                // the same prefix in the log.
                Logger.Debug("GetProductList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果");
        }

        public OperationResult UpdateProduct(ZCProjects model)
        {
            try
            {
                // Update's return is a row count; zero affected rows becomes Error with nothing
                // logged.
                var result = ProductRepository.Update(model);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateProduct" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion

        #region 项目动态
        public OperationResult InsertProductEvolves(ProductEvolves model)
        {
            try
            {
                // Insert here returns an int count rather than the entity, so a successful result
                // carries no data and callers cannot read the new record's id from it.
                var result = ProductEvolvesRepository.Insert(model);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("InsertProductEvolves" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        public OperationResult DeleteProductEvolves(int id)
        {
            try
            {
                var result = ProductEvolvesRepository.Delete(id);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteProductEvolves" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public OperationResult GetProductEvolvesListByProductId(int productId)
        {
            try
            {
                // No ordering and no paging: every update of the project is loaded, in whatever
                // order the store returns, and an empty list still counts as Success.
                var result = ProductEvolves.Where(m => m.ProjectId ==productId).ToList();
                return new OperationResult(OperationResultType.Success, "查询成功", result);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProductEvolvesListByProductId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果");
        }
        #endregion

        #region 订单
        /// <summary>
        /// type 0 ignores IsPay and lists every order of the project; any other type also requires
        /// IsPay to match. For example, type 1 with IsPay true pages only the paid orders, newest
        /// first.
        /// </summary>
        public OperationResult GetProductOrderByProducrId(int productId, int pageIndex = 1, int pageSize = 10, bool IsPay = false, int type = 0)
        {
            List<ProductOrders> list = new List<ProductOrders>();
            try
            {
                if (type == 0)
                {
                    list = ProductOrdersRepository.Entities.Where(m => m.ProjectId == productId).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                else
                {
                    list = ProductOrdersRepository.Entities.Where(m => m.ProjectId == productId && m.IsPay == IsPay).OrderByDescending(m => m.AddTime).ToPagedList(pageIndex, pageSize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProductOrderByProducrId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果");
        }


        /// <summary>
        /// Unpaged overload; a bool second argument such as (7, true) binds here, while an int
        /// second argument such as (7, 2) binds to the paged overload above. type 0 filters only on
        /// isPay, which defaults to true; any other type also requires IsSend to equal isSend.
        /// </summary>
        public OperationResult GetProductOrderByProducrId(int productId, bool isSend = false, int type = 0, bool isPay = true)
        {
            List<ProductOrders> list = new List<ProductOrders>();
            try
            {
                if (type == 0)
                {
                    list = ProductOrdersRepository.Entities.Where(m => m.ProjectId == productId && m.IsPay == isPay).OrderByDescending(m => m.AddTime).ToList();
                }
                else
                {
                    list = ProductOrdersRepository.Entities.Where(m => m.ProjectId == productId && m.IsSend == isSend && m.IsPay == isPay).OrderByDescending(m => m.AddTime).ToList();
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProductOrderByProducrId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果");
        }

        public OperationResult GetProductOrderById(int id)
        {
            try
            {
                // GetByKey yields null for an unknown id, which becomes Error with no data and no
                // log entry.
                var result = ProductOrdersRepository.GetByKey(id);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProductOrderById" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public OperationResult UpdateProductOrder(ProductOrders model)
        {
            try
            {
                // Success requires at least one affected row, as in the other update methods.
                var result = ProductOrdersRepository.Update(model);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateProductOrder" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion

        public OperationResult DeleteProductById(int id)
        {
            try
            {
                // Removes the project record through ProductRepository; a 0 count for an unknown
                // id is reported as Error.
                var result = ProductRepository.Delete(id);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteProductById" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        public virtual OperationResult GetProductOrdersByUserId(int uId, bool isPay = true)
        {
            List<ProductOrders> list = new List<ProductOrders>();

            try
            {
                 // Loads all of the user's orders with the given payment flag, paid by default,
                 // without sorting or paging.
                 list = ProductOrders.Where(m => m.UserId == uId && m.IsPay == isPay).ToList();

                 // An empty list is returned as Error rather than as Success with no data, so a
                 // user with no matching orders looks the same to callers as a failed query.
                 if (list.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProductOrdersByUserId" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        public virtual OperationResult GetProductOrdersCount(int pid,bool isPay=true)
        {
            int count;
           

            try
            {
                // Counts paid orders of the project by default; a project with no orders still
                // yields Success with a count of 0, and Error comes only from an exception.
                count = ProductOrders.Count(m => m.ProjectId == pid && m.IsPay == isPay);

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), count);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProductOrdersCount" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
    }
}
