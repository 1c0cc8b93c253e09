using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IProductSiteService
    {
        /// <summary>
        /// 插入商品回报
        /// </summary>
        /// <param name="supportReward"></param>
        /// <returns></returns>
        OperationResult InsertSupportRewar(SupportReward supportReward);

        /// <summary>
        /// 删除商品回报
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteSupportRewar(int id);

        /// <summary>
        /// 根据ID获取商品回报
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetSupportRewardById(int id);

        /// <summary>
        /// 修改商品回报
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateSupportRewar(SupportReward model);

        /// <summary>
        /// 获取商品回报列表
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        OperationResult GetSupportRewardList(int pageIndex = 1, int pageSize = 10);

        /// <summary>
        /// 根据产品Id获取商品回报列表
        /// </summary>
        /// <param name="productId">产品Id</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        OperationResult GetSupportRewardList(int productId, int pageIndex = 1, int pageSize = 10);

        /// <summary>
        /// 根据产品Id获取商品回报列表
        /// </summary>
        /// <param name="productId">产品Id</param>
        /// <returns></returns>
        OperationResult GetSupportRewardList(int productId);

        /// <summary>
        /// 插入融资产品
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult InsertProduct(ZCProjects model);

        /// <summary>
        /// 根据状态获取产品列表
        /// </summary>
        /// <param name="checkStatus">审核状态</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        OperationResult GetProductList(int checkStatus, int pageIndex = 1, int pageSize = 10, string productName = "", int type = 1);

        /// <summary>
        /// 根据状态产品列表
        /// </summary>
        /// <param name="status">产品状态</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页容量</param>
        /// <returns></returns>
        OperationResult GetProductListByStatus(int status, int pageIndex = 1, int pageSize = 10, string productName = "", int type = 1);

        /// <summary>
        /// 编辑融资产品
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateProduct(ZCProjects model);

        /// <summary>
        /// 删除产品历程
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteProductEvolves(int id);

        /// <summary>
        /// 添加产品历程
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult InsertProductEvolves(ProductEvolves model);

        /// <summary>
        /// 获取产品历程列表
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        OperationResult GetProductEvolvesListByProductId(int productId);

        /// <summary>
        /// 根据众筹产品Id查询订单列表
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="IsPay"></param>
        /// <returns></returns>
        OperationResult GetProductOrderByProducrId(int productId, int pageIndex = 1, int pageSize = 10, bool IsPay = false, int type = 0);

        /// <summary>
        /// 众筹产品信息查看_获取众筹信息
        /// </summary>
        /// <param name="productId">众筹产品Id</param>
        /// <param name="isSend">是否已发货</param>
        /// <param name="type">获取类型（0：所有，1：成功的，2：失败的）</param>
        /// <param name="isPay">是否已支付</param>
        /// <returns></returns>
        OperationResult GetProductOrderByProducrId(int productId, bool isSend = false, int type = 0, bool isPay = true);

        /// <summary>
        /// 获取众筹订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetProductOrderById(int id);

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateProductOrder(ProductOrders model);

        /// <summary>
        /// 根据id删除某个产品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteProductById(int id);

        /// <summary>
        /// 查询支付过众筹产品的用户列表
        /// </summary>
        /// <param name="uId">用户Id</param>
        /// <param name="isPay">是否支付</param>
        /// <returns></returns>
        OperationResult GetProductOrdersByUserId(int uId, bool isPay = true);

        /// <summary>
        /// 获取已支付的众筹订单数
        /// </summary>
        /// <param name="pid">产品Id</param>
        /// <param name="isPay">是否支付</param>
        /// <returns></returns>
        OperationResult GetProductOrdersCount(int pid, bool isPay = true);
    }
}
