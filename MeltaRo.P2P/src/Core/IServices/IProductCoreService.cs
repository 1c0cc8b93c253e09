/*
 * Manages ZCProjects products together with their SupportReward, ProductEvolves and ProductOrders
 * records, and returns every outcome in an OperationResult. None of these calls takes an
 * OperationInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.Zc;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IProductCoreService
    {
        /// <summary>
        /// 新增支持奖励
        /// </summary>
        OperationResult InsertSupportRewar(SupportReward supportReward);

        OperationResult DeleteSupportRewar(int id);

        OperationResult GetSupportRewardById(int id);

        OperationResult UpdateSupportRewar(SupportReward model);

        /// <summary>
        /// When the caller omits the paging arguments, they default to page 1 with 10 rows.
        /// </summary>
        OperationResult GetSupportRewardList(int pageIndex = 1, int pageSize = 10);

        OperationResult GetSupportRewardList(int productId, int pageIndex = 1, int pageSize = 10);

        /// <summary>
        /// A call with a single int binds here rather than to the paged overload, because C#
        /// prefers the candidate that needs no default arguments filled in, so
        /// GetSupportRewardList(5) means product 5, not page 5.
        /// </summary>
        OperationResult GetSupportRewardList(int productId);

        OperationResult InsertProduct(ZCProjects model);

        /// <summary>
        /// checkStatus is required, while productName defaults to empty and type to 1.
        /// </summary>
        OperationResult GetProductList(int checkStatus, int pageIndex = 1, int pageSize = 10, string productName = "", int type = 1);

        OperationResult GetProductListByStatus(int status, int pageIndex = 1, int pageSize = 10, string productName = "", int type = 1);

        OperationResult UpdateProduct(ZCProjects model);

        OperationResult InsertProductEvolves(ProductEvolves model);

        OperationResult DeleteProductEvolves(int id);

        OperationResult GetProductEvolvesListByProductId(int productId);

        OperationResult GetProductOrderByProducrId(int productId, int pageIndex = 1, int pageSize = 10, bool IsPay = false, int type = 0);

        OperationResult GetProductOrderByProducrId(int productId, bool isSend = false, int type = 0, bool isPay = true);

        OperationResult GetProductOrderById(int id);

        OperationResult UpdateProductOrder(ProductOrders model);

        OperationResult DeleteProductById(int id);

        OperationResult GetProductOrdersByUserId(int uId, bool isPay = true);

        OperationResult GetProductOrdersCount(int pid, bool isPay=true);
    }
}
