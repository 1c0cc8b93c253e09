/*
 * Wraps the DbContext that MEF supplies under ContextContract and exports itself as IUnitOfWork,
 * so repositories given this instance stage changes in one context. Commit saves them all, and a
 * failed save rolls back every tracked change before the exception is rethrown.
 */
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;

namespace MeltaRo.P2P.Component
{
    /// <summary>
    /// Entity Framework 工作单元：包装组合容器中导出的 DbContext（约定名 EFUnitOfWorkContext.ContextContract）
    /// </summary>
    [Export(typeof(IUnitOfWork))]
    public class EFUnitOfWorkContext : IUnitOfWork
    {
        /// <summary>
        /// 数据上下文的导出约定名
        /// </summary>
        public const string ContextContract = "MeltaRo.P2P.DbContext";

        [Import(ContextContract, typeof(DbContext))]
        public DbContext Context { get; set; }

        public bool IsCommitted
        {
            // True right after a successful save or a Rollback, since neither leaves any tracked
            // entity changed.
            get { return !Context.ChangeTracker.HasChanges(); }
        }

        public int Commit()
        {
            try
            {
                return Context.SaveChanges();
            }
            catch
            {
                // A failed save leaves nothing pending, so later saves of this context do not
                // repeat the same failure.
                Rollback();
                throw;
            }
        }

        public void Rollback()
        {
            // ToList copies the entries first, since detaching entries while enumerating the
            // tracker would change the sequence being read.
            foreach (var entry in Context.ChangeTracker.Entries().ToList())
            {
                if (entry.State == EntityState.Added)
                {
                    entry.State = EntityState.Detached;
                }
                else if (entry.State == EntityState.Modified || entry.State == EntityState.Deleted)
                {
                    // Restoring original values before Unchanged makes the in-memory object match
                    // the database again, so later reads from this context do not show the
                    // discarded edits.
                    entry.CurrentValues.SetValues(entry.OriginalValues);
                    entry.State = EntityState.Unchanged;
                }
            }
        }
    }
}
