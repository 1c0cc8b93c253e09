/*
 * Wraps one Entity Framework context of type ZCEntities behind protected query, insert, update,
 * delete, paging and count helpers for repositories that derive from this class. Every method
 * works through the shared dbcontext field. The single-entity updates, the list update and the
 * single-entity delete first dispose that context and replace it with a new one, so anything
 * obtained from the earlier context stops working after those calls. Each method catches only
 * DbEntityValidationException, logs it through LogHelper and returns null, default, false or 0;
 * any other exception reaches the caller.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Validation;
using System.Linq;
using System.Linq.Expressions;

namespace WellaRen.Common.RepositoryBase
{
    /// <summary>
    /// Generic over any entity class mapped in ZCEntities; derived classes call the protected
    /// members, and callers should dispose the instance when done so the current context is
    /// released.
    /// </summary>
    public class Repository<TEntity> : IDisposable where TEntity : class
    {
        /// <summary>
        /// Created in the constructor and swapped for a new instance by several update and delete
        /// methods, so derived code should not hold on to an earlier reference.
        /// </summary>
        protected ZCEntities dbcontext = null;
        public Repository()
        {
            dbcontext = new ZCEntities();
        }
        /// <summary>
        /// 数据源
        /// </summary>
        /// <returns></returns>
        protected IQueryable<TEntity> GetQuery()
        {
            // Returns the whole set unfiltered; nothing runs against the database until the caller
            // enumerates or adds operators.
            return dbcontext.Set<TEntity>();
        }
        protected IQueryable<TEntity> Entity
        {
            get { return dbcontext.Set<TEntity>(); }
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        protected IQueryable<TEntity> GetList(Expression<Func<TEntity, bool>> predicate)
        {
            try
            {
                // Deferred query: it runs only when the caller enumerates it, so it must be
                // consumed before a method that replaces dbcontext is called. Callers should also
                // allow for a null result from the catch branch.
                return dbcontext.Set<TEntity>().Where(predicate);
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-GetList:" + ex.EntityValidationErrors.ToString(), ex);
                return null;
            }
        }
        /// <summary>
        /// 获取默认值
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        protected TEntity FirstOrDefault(Expression<Func<TEntity, bool>> predicate)
        {
            try
            {
                // Runs the query at once and yields null when no row matches.
                return dbcontext.Set<TEntity>().FirstOrDefault(predicate);
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-FirstOrDefault:" + ex.EntityValidationErrors.ToString(), ex);
                return default(TEntity);
            }
        }
        /// <summary>
        /// 根据ID查询
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        protected TEntity SingleOrDefault(Expression<Func<TEntity, bool>> predicate)
        {
            try
            {
                // Runs at once; more than one matching row raises InvalidOperationException, which
                // this catch does not handle.
                return dbcontext.Set<TEntity>().SingleOrDefault(predicate);
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-SingleOrDefault:" + ex.EntityValidationErrors.ToString(), ex);
                return default(TEntity);
            }
        }
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected bool AddEntity(TEntity entity)
        {
            try
            {
                dbcontext.Set<TEntity>().Add(entity);
                // SaveChanges returns the number of affected rows, so true means at least one
                // insert reached the database.
                int i = dbcontext.SaveChanges();
                return i > 0 ? true : false;
            }
            catch (DbEntityValidationException ex)
            {

                LogHelper.Error("Repository-AddEntity" + ex.EntityValidationErrors.ToString(), ex);
                return false;
            }
        }
        protected TEntity AddEntityOutId(TEntity entity)
        {
            try
            {
                dbcontext.Set<TEntity>().Add(entity);
                // After a successful save, EF writes store-generated key values back into this
                // same instance, so the returned object carries its new key; null is returned when
                // nothing was saved.
                int i = dbcontext.SaveChanges();
                if (i > 0)
                    return entity;
                else
                    return default(TEntity);
            }
            catch (DbEntityValidationException ex)
            {

                LogHelper.Error("Repository-AddEntityOutId:" + ex.EntityValidationErrors.ToString(), ex);
                return default(TEntity);
            }
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        protected IQueryable<TEntity> GetPageDataByIntOrder(Expression<Func<TEntity, bool>> where, Expression<Func<TEntity, int?>> orderBy, int pageIndex, int pageSize, out int count)
        {
            try
            {
                // The total is counted by a separate query that runs immediately; the page query
                // below stays deferred.
                count = dbcontext.Set<TEntity>().Where(where).Count();
                // Pages are 1-based and sorted ascending. For example, pageIndex 3 with pageSize
                // 10 skips 20 rows and takes rows 21 to 30.
                return dbcontext.Set<TEntity>().Where(where).OrderBy(orderBy).Skip((pageIndex - 1) * pageSize).Take(pageSize);
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-GetPageDataByDateTimeOrder:" + ex.EntityValidationErrors.ToString(), ex);
                count = 0;
                return null;
            }
        }
        protected IQueryable<TEntity> GetPageDataByDateTimeOrder(Expression<Func<TEntity, bool>> where, Expression<Func<TEntity, DateTime?>> orderBy, int pageIndex, int pageSize, out int count)
        {
            try
            {
                count = dbcontext.Set<TEntity>().Where(where).Count();
                // Same paging arithmetic as the int variant, but sorted descending, so the latest
                // dates come first.
                return dbcontext.Set<TEntity>().Where(where).OrderByDescending(orderBy).Skip((pageIndex - 1) * pageSize).Take(pageSize);
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-GetPageDataByDateTimeOrder:" + ex.EntityValidationErrors.ToString(), ex);
                count = 0;
                return null;
            }
        }
        protected IQueryable<TEntity> GetPageDataByDecimalOrder(Expression<Func<TEntity, bool>> where, Expression<Func<TEntity, decimal?>> orderBy, int pageIndex, int pageSize, out int count)
        {
            try
            {
                count = dbcontext.Set<TEntity>().Where(where).Count();
                // Same as the date variant, sorted descending by the decimal key.
                return dbcontext.Set<TEntity>().Where(where).OrderByDescending(orderBy).Skip((pageIndex - 1) * pageSize).Take(pageSize);
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-GetPageDataByDecimalOrder:" + ex.EntityValidationErrors.ToString(), ex);
                count = 0;
                return null;
            }
        }
        protected IQueryable<TEntity> GetPageData(Expression<Func<TEntity, bool>> where, Expression<Func<TEntity, int>> orderBy, int pageIndex, int pageSize, out int count)
        {
            try
            {
                count = dbcontext.Set<TEntity>().Where(where).Count();
                // Descending order on a non-nullable int key; the paging arithmetic matches the
                // other variants.
                return dbcontext.Set<TEntity>().Where(where).OrderByDescending(orderBy).Skip((pageIndex - 1) * pageSize).Take(pageSize);
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-AddEntity:" + ex.EntityValidationErrors.ToString(), ex);
                count = 0;
                return null;
            }
        }
        /// <summary>
        /// 添加多条数据
        /// </summary>
        /// <param name="entitylist"></param>
        /// <returns></returns>
        protected bool AddEntity(List<TEntity> entitylist)
        {
            try
            {
                // All entities are added first and saved with one SaveChanges call, so the inserts
                // share one transaction. True only means at least one row was inserted.
                entitylist.ToList().ForEach(entity =>
                {
                    dbcontext.Set<TEntity>().Add(entity);
                });
                int i = dbcontext.SaveChanges();
                return i > 0 ? true : false;
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-AddEntity:" + ex.EntityValidationErrors.ToString(), ex);
                return false;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        protected bool UpdateEntity(TEntity entity, List<string> modify)
        {
            // Swapping in a fresh context here makes earlier IQueryables unusable and leaves
            // entities loaded before this call untracked by the new context.
            dbcontext.Dispose();
            dbcontext = new ZCEntities();
            try
            {
                // Attach puts the entity in the Unchanged state, and only the named properties are
                // then flagged. For example, modify = {"Name"} produces an UPDATE of just the Name
                // column keyed on the entity's key.
                dbcontext.Set<TEntity>().Attach(entity);
                foreach (var property in modify)
                {
                    dbcontext.Entry(entity).Property(property).IsModified = true;
                }
                // This setting stays on the context kept in dbcontext, so later saves through this
                // repository also skip validation until the context is replaced again.
                dbcontext.Configuration.ValidateOnSaveEnabled = false;
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-UpdateEntity:" + ex.EntityValidationErrors.ToString(), ex);
                return false;
            }
            // SaveChanges sits outside the try, so any exception it raises goes straight to the
            // caller.
            return dbcontext.SaveChanges() > 0 ? true : false;
        }
        /// <summary>
        /// 实体数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected bool UpdateEntity(TEntity entity)
        {
            dbcontext.Dispose();
            dbcontext = new ZCEntities();
            try
            {
                // Setting the state to Modified attaches the entity and flags every property, so
                // every mapped column is written. Validation remains on in this new context.
                dbcontext.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-UpdateEntity:" + ex.EntityValidationErrors.ToString(), ex);
                return false;
            }
            // Also outside the try, so a validation failure during save propagates instead of
            // returning false.
            return dbcontext.SaveChanges() > 0 ? true : false;
        }
        /// <summary>
        /// 更新多条数据
        /// </summary>
        /// <param name="entitylist"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        protected bool UpdateEntity(List<TEntity> entitylist, List<string> modify)
        {
            try
            {
                dbcontext.Dispose();
                dbcontext = new ZCEntities();
                // Validation is turned off on the new context before the entities are attached,
                // and stays off for later calls.
                dbcontext.Configuration.ValidateOnSaveEnabled = false;
                entitylist.ToList().ForEach(entity =>
                    {
                        // Each entity is attached and has the same property list flagged, then all
                        // are saved together; true means at least one row changed.
                        dbcontext.Set<TEntity>().Attach(entity);
                        foreach (var property in modify)
                        {
                            dbcontext.Entry(entity).Property(property).IsModified = true;
                        }
                    });
                int i = dbcontext.SaveChanges();
                return i > 0 ? true : false;
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-UpdateEntity:" + ex.EntityValidationErrors.ToString(), ex);
                return false;
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="tentity"></param>
        /// <returns></returns>
        protected bool DeleteEntity(TEntity tentity)
        {
            try
            {
                dbcontext.Dispose();
                dbcontext = new ZCEntities();
                // In a context created just above, the entity cannot already be tracked, so it is
                // always attached before Remove marks it Deleted.
                if (dbcontext.Entry(tentity).State == System.Data.Entity.EntityState.Detached)
                {
                    dbcontext.Set<TEntity>().Attach(tentity);
                }
                dbcontext.Set<TEntity>().Remove(tentity);
                int i = dbcontext.SaveChanges();
                return i > 0 ? true : false;
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-DeleteEntity:" + ex.EntityValidationErrors.ToString(), ex);
                return false;
            }
        }
        /// <summary>
        /// 删除多条数据
        /// </summary>
        /// <param name="entitylist"></param>
        /// <returns></returns>
        protected bool DeleteEntity(List<TEntity> entitylist)
        {
            try
            {
                // No context swap here, so each entity should already be tracked by the current
                // dbcontext, for example loaded through this repository since the last
                // replacement.
                entitylist.ToList().ForEach(entity =>
                    {
                        dbcontext.Set<TEntity>().Remove(entity);
                    });
                int i = dbcontext.SaveChanges();
                return i > 0 ? true : false;
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-DeleteEntity:" + ex.EntityValidationErrors.ToString(), ex);
                return false;
            }
        }
        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        protected bool DeleteEntity(Expression<Func<TEntity, bool>> predicate)
        {
            try
            {
                IQueryable<TEntity> queryResult = dbcontext.Set<TEntity>().Where(predicate);
                // Matching rows are loaded into memory and removed one by one, so SaveChanges
                // issues one delete per row. No matches gives 0 affected rows and returns false.
                queryResult.ToList().ForEach(entity =>
                {
                    dbcontext.Set<TEntity>().Remove(entity);
                });
                int i = dbcontext.SaveChanges();
                return i > 0 ? true : false;
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-DeleteEntity:" + ex.EntityValidationErrors.ToString(), ex);
                return false;
            }
        }
        /// <summary>
        /// 记录数
        /// </summary>
        /// <returns></returns>
        protected int Count()
        {
            try
            {
                // Executes immediately as a count over the whole table.
                return dbcontext.Set<TEntity>().Count();
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-Count:" + ex.EntityValidationErrors.ToString(), ex);
                return 0;
            }
        }
        /// <summary>
        /// 记录数
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        protected int Count(Expression<Func<TEntity, bool>> predicate)
        {
            try
            {
                // Executes immediately, counting only rows that satisfy the predicate.
                return dbcontext.Set<TEntity>().Count(predicate);
            }
            catch (DbEntityValidationException ex)
            {
                LogHelper.Error("Repository-Count:" + ex.EntityValidationErrors.ToString(), ex);
                return 0;
            }
        }


        public void Dispose()
        {
            // Releases whichever context is current, including one created by an update or delete
            // call.
            if (dbcontext != null)
                dbcontext.Dispose();
        }
    }
}
