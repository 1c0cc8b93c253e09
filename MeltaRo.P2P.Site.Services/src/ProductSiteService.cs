using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// 产品管理
    /// </summary>
    [Export(typeof(IProductSiteService))]
    class ProductSiteService : ProductCoreService, IProductSiteService
    {
        /// <summary>
        /// 插入商品回报
        /// </summary>
        /// <param name="supportReward"></param>
        /// <returns></returns>
        public OperationResult InsertSupportRewar(SupportReward supportReward)
        {
            // Exported under IProductSiteService. Every member forwards to ProductCoreService with
            // the same arguments. The "Rewar" spelling must match the interface and base names.
            return base.InsertSupportRewar(supportReward);
        }

        /// <summary>
        /// 删除商品回报
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteSupportRewar(int id)
        {
            return base.DeleteSupportRewar(id);
        }

        /// <summary>
        /// 根据ID获取商品回报
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetSupportRewardById(int id)
        {
            return base.GetSupportRewardById(id);
        }

        /// <summary>
        /// 修改商品回报
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UpdateSupportRewar(SupportReward model)
        {
            return base.UpdateSupportRewar(model);
        }

        /// <summary>
        /// 获取商品回报列表
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        public OperationResult GetSupportRewardList(int pageIndex = 1, int pageSize = 10)
        {
            // Defaults are page 1 of 10. Because the next overload also starts with an int, a call
            // with one int argument binds to the productId-only overload, and a call with two or
            // three ints binds to the productId overload, never to this one.
            return base.GetSupportRewardList(pageIndex, pageSize);
        }

        /// <summary>
        /// 根据产品Id获取商品回报列表
        /// </summary>
        /// <param name="productId">产品Id</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        public OperationResult GetSupportRewardList(int productId, int pageIndex = 1, int pageSize = 10)
        {
            // Pages the rewards of one product; use the single-argument overload to get them all.
            return base.GetSupportRewardList(productId, pageIndex, pageSize);
        }

        /// <summary>
        /// 根据产品Id获取商品回报列表
        /// </summary>
        /// <param name="productId">产品Id</param>
        /// <returns></returns>
        public OperationResult GetSupportRewardList(int productId)
        {
            // Returns every reward of the product without paging.
            return base.GetSupportRewardList(productId);
        }

        /// <summary>
        /// 插入融资产品
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult InsertProduct(ZCProjects model)
        {
            return base.InsertProduct(model);
        }

        /// <summary>
        /// 根据状态获取产品列表
        /// </summary>
        /// <param name="checkStatus">审核状态</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        public OperationResult GetProductList(int checkStatus, int pageIndex = 1, int pageSize = 10, string productName = "", int type = 1)
        {
            // Filters on the review (check) status; status filtering is done by
            // GetProductListByStatus. The defaults are an empty name filter and type 1.
            return base.GetProductList(checkStatus, pageIndex, pageSize, productName, type);
        }

        /// <summary>
        /// 根据状态产品列表
        /// </summary>
        /// <param name="status">产品状态</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        public OperationResult GetProductListByStatus(int status, int pageIndex = 1, int pageSize = 10, string productName = "", int type = 1)
        {
            // Same shape as GetProductList, but filters on the product status instead of the
            // review status.
            return base.GetProductListByStatus(status, pageIndex, pageSize, productName, type);
        }

        /// <summary>
        /// 编辑融资产品
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UpdateProduct(ZCProjects model)
        {
            return base.UpdateProduct(model);
        }

        #region 产品历程
        /// <summary>
        /// 删除产品历程
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteProductEvolves(int id)
        {
            // Deletes one progress entry by its own id, not by product id.
            return base.DeleteProductEvolves(id);
        }

        /// <summary>
        /// 添加产品历程
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult InsertProductEvolves(ProductEvolves model)
        {
            return base.InsertProductEvolves(model);
        }

        /// <summary>
        /// 获取产品历程列表
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public OperationResult GetProductEvolvesListByProductId(int productId)
        {
            return base.GetProductEvolvesListByProductId(productId);
        }
        #endregion

        #region 众筹订单
        /// <summary>
        /// 根据众筹产品Id查询订单列表
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="IsPay"></param>
        /// <returns></returns>
        public OperationResult GetProductOrderByProducrId(int productId, int pageIndex = 1, int pageSize = 10, bool IsPay = false, int type = 0)
        {
            // With only productId supplied, this call is ambiguous with the overload below, so
            // callers must pass pageIndex or an argument name. IsPay defaults to false here, the
            // opposite of the overload below.
            return base.GetProductOrderByProducrId(productId, pageIndex, pageSize, IsPay, type);
        }

        /// <summary>
        /// 众筹产品信息查看_获取众筹信息
        /// </summary>
        /// <param name="productId">众筹产品Id</param>
        /// <param name="isSend">是否已发货</param>
        /// <param name="type">获取类型（0：所有，1：成功的，2：失败的）</param>
        /// <param name="isPay">是否已支付</param>
        /// <returns></returns>
        public OperationResult GetProductOrderByProducrId(int productId, bool isSend = false, int type = 0, bool isPay = true)
        {
            // type 0 means all orders, 1 the successful ones and 2 the failed ones. Unlike the
            // paged overload, isPay defaults to true.
            return base.GetProductOrderByProducrId(productId, isSend, type, isPay);
        }

        /// <summary>
        /// 获取众筹订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetProductOrderById(int id)
        {
            return base.GetProductOrderById(id);
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UpdateProductOrder(ProductOrders model)
        {
            // Saves the order as given; shipping or payment state changes go through this same
            // call.
            return base.UpdateProductOrder(model);
        }
        #endregion
        /// <summary>
        /// 根据id删除某个产品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteProductById(int id)
        {
            // Deletes the product by id; whether its rewards, orders or progress entries go with
            // it is up to the base method.
            return base.DeleteProductById(id);
        }

        /// <summary>
        /// 查询支付过众筹产品的用户列表
        /// </summary>
        /// <param name="uId">用户Id</param>
        /// <param name="isPay">是否支付</param>
        /// <returns></returns>
        public virtual OperationResult GetProductOrdersByUserId(int uId, bool isPay = true)
        {
            // Virtual, unlike the other members here, so a subclass can override it.
            return base.GetProductOrdersByUserId(uId, isPay);
        }

        /// <summary>
       /// 获取已支付的众筹订单数
       /// </summary>
       /// <param name="pid">产品Id</param>
       /// <param name="isPay">是否支付</param>
       /// <returns></returns>
        public OperationResult GetProductOrdersCount(int pid, bool isPay = true)
        {
            // Counts orders for one product; with the default isPay = true only paid orders are
            // counted.
            return base.GetProductOrdersCount(pid, isPay);
        }
    }
}
