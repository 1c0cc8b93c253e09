namespace MeltaRo.P2P.Component
{
    /// <summary>
    /// 工作单元：同一组合中的仓储共用一个数据上下文，由它统一提交
    /// </summary>
    public interface IUnitOfWork
    {
        /// <summary>
        /// 上次提交后是否没有待提交的更改
        /// </summary>
        bool IsCommitted { get; }

        /// <summary>
        /// 提交所有已登记的更改，返回受影响的行数
        /// </summary>
        int Commit();

        /// <summary>
        /// 放弃所有未提交的更改
        /// </summary>
        void Rollback();
    }
}
