/*
 * Contract that callers program against for one entity type: a queryable set plus key lookup, two
 * inserts, an update and four ways to delete. Each write takes isSave so that several writes can
 * be committed together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MeltaRo.P2P.Component
{
    /// <summary>
    /// 仓储接口：查询与增删改；isSave 为 true 时立即提交，返回受影响的行数，否则只登记并返回 0
    /// </summary>
    /// <typeparam name="TEntity">实体类型</typeparam>
    /// <typeparam name="TKey">主键类型</typeparam>
    public interface IBaseRepository<TEntity, TKey> where TEntity : class
    {
        /// <summary>
        /// 实体查询数据集
        /// </summary>
        IQueryable<TEntity> Entities { get; }

        /// <summary>
        /// 按主键查找实体，找不到时为 null
        /// </summary>
        TEntity GetByKey(TKey key);

        int Insert(TEntity entity, bool isSave = true);

        int Insert(IEnumerable<TEntity> entities, bool isSave = true);

        int Update(TEntity entity, bool isSave = true);

        /// <summary>
        /// An unknown key is not an error; the Entity Framework implementation returns 0 and
        /// commits nothing.
        /// </summary>
        int Delete(TKey id, bool isSave = true);

        int Delete(TEntity entity, bool isSave = true);

        int Delete(IEnumerable<TKey> ids, bool isSave = true);

        int Delete(Expression<Func<TEntity, bool>> predicate, bool isSave = true);
    }
}
