/*
 * Generic Entity Framework repository whose every operation runs on the DbContext of the imported
 * unit of work, so repositories sharing one unit stage changes in one context. Each write stages
 * its change, then Save either commits through the unit of work or returns 0, letting callers
 * batch several writes and commit once. UnitOfWork must be imported before any member is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;

namespace MeltaRo.P2P.Component
{
    /// <summary>
    /// Entity Framework 仓储基类：在导入的工作单元的 DbContext 上实现 IBaseRepository
    /// </summary>
    public abstract class EFRepositoryBase<TEntity, TKey> : IBaseRepository<TEntity, TKey> where TEntity : class
    {
        [Import]
        public IUnitOfWork UnitOfWork { get; set; }

        /// <summary>
        /// The cast means the imported unit of work must be an EFUnitOfWorkContext; any other
        /// IUnitOfWork makes every member below throw InvalidCastException.
        /// </summary>
        protected EFUnitOfWorkContext EFContext
        {
            get { return (EFUnitOfWorkContext)UnitOfWork; }
        }

        protected DbSet<TEntity> Set
        {
            get { return EFContext.Context.Set<TEntity>(); }
        }

        public virtual IQueryable<TEntity> Entities
        {
            get { return Set; }
        }

        public virtual TEntity GetByKey(TKey key)
        {
            // Find returns an already tracked instance with this key without a query, otherwise it
            // queries the database; it gives null when no row matches.
            return Set.Find(key);
        }

        public virtual int Insert(TEntity entity, bool isSave = true)
        {
            Set.Add(entity);
            return Save(isSave);
        }

        public virtual int Insert(IEnumerable<TEntity> entities, bool isSave = true)
        {
            Set.AddRange(entities);
            return Save(isSave);
        }

        /// <summary>
        /// 插入实体并提交，返回带有生成主键的实体；失败时为 null
        /// </summary>
        public virtual TEntity InsertOutId(TEntity entity)
        {
            // Insert commits here, and SaveChanges writes store-generated keys back onto the
            // entity. A failed save throws from Commit, so null comes only when zero rows were
            // reported.
            return Insert(entity) > 0 ? entity : null;
        }

        /// <summary>
        /// A detached entity whose key is already tracked has its values copied onto the tracked
        /// one; otherwise the entity itself is marked modified.
        /// </summary>
        public virtual int Update(TEntity entity, bool isSave = true)
        {
            var context = EFContext.Context;
            // Example: a posted instance with key 5 arrives while the context already tracks a
            // loaded instance with key 5. Marking the posted one Modified would attach a second
            // instance with the same key and throw, so its values are copied onto the tracked one.
            if (context.Entry(entity).State == EntityState.Detached)
            {
                ObjectContext objectContext = ((IObjectContextAdapter)context).ObjectContext;
                string setName = objectContext.CreateObjectSet<TEntity>().EntitySet.Name;
                ObjectStateEntry tracked;
                if (objectContext.ObjectStateManager.TryGetObjectStateEntry(objectContext.CreateEntityKey(setName, entity), out tracked))
                {
                    context.Entry(tracked.Entity).CurrentValues.SetValues(entity);
                    return Save(isSave);
                }
            }
            // Setting Modified attaches the entity if needed and marks every property changed, so
            // all mapped columns are written, including ones left at default values.
            context.Entry(entity).State = EntityState.Modified;
            return Save(isSave);
        }

        public virtual int Delete(TKey id, bool isSave = true)
        {
            TEntity entity = Set.Find(id);
            // A missing key returns 0 without calling Save, so changes staged earlier stay
            // uncommitted even when isSave is true.
            return entity == null ? 0 : Delete(entity, isSave);
        }

        public virtual int Delete(TEntity entity, bool isSave = true)
        {
            if (EFContext.Context.Entry(entity).State == EntityState.Detached)
            {
                Set.Attach(entity);
            }
            Set.Remove(entity);
            return Save(isSave);
        }

        public virtual int Delete(IEnumerable<TKey> ids, bool isSave = true)
        {
            // Each key runs its own Find, costing a query for each key not yet tracked; keys with
            // no row are skipped instead of failing.
            var entities = ids.Select(id => Set.Find(id)).Where(entity => entity != null).ToList();
            Set.RemoveRange(entities);
            return Save(isSave);
        }

        public virtual int Delete(Expression<Func<TEntity, bool>> predicate, bool isSave = true)
        {
            Set.RemoveRange(Set.Where(predicate).ToList());
            return Save(isSave);
        }

        protected int Save(bool isSave)
        {
            // SaveChanges saves everything pending in the shared context, so the count can include
            // changes staged by earlier calls or other repositories.
            return isSave ? EFContext.Commit() : 0;
        }
    }
}
