/*
 * Provides paged and unpaged queries, lookup by key, insert, update and delete for ZCProjects
 * records, with each result wrapped in an OperationResult. The list queries read through the
 * ZCProjects query source, while writes and key lookups go through ZCProjectsRepository. The
 * property-based update loads the row, applies the changes and then hands the entity to the
 * full-entity update. Most methods catch exceptions, log them at debug level and return a
 * non-success result, but the insert, the unpaged list and the batch delete let exceptions reach
 * the caller. Only the batch delete writes an operation log entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class ZCCoreService : CoreServiceBase, IZCCoreService
    {
        /// <summary>
        /// 获取所有未投标的项目.
        /// </summary>
        /// <param name="name">指定名称的项目<可为空></param>
        public virtual OperationResult GetNoCheckZCProjectsList(int pageIndex, int pagesize, string name)
        {
            try
            {
                // The initial empty list is always replaced by one of the branches below; an empty
                // or null name skips the name filter altogether.
                List<ZCProjects> entList = new List<ZCProjects>();
                if (!string.IsNullOrEmpty(name))
                {
                    // Keeps rows whose ProjectStatus and Category are both 0 and whose ProjectName
                    // contains the given text, newest AddTime first; ToPagedList then cuts out the
                    // page for pageIndex and pagesize.
                    entList = ZCProjects.Where(m => m.ProjectStatus == 0 && m.Category == 0 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    entList = ZCProjects.Where(m => m.ProjectStatus == 0 && m.Category == 0).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", entList);
            }
            catch (Exception e)
            {
                // Any failure, including one raised while paging, is logged and falls through to
                // the NoChanged result with null data, so it is reported rather than thrown.
                Logger.Debug("GetNoCheckZCProjectsList:" + e.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, "未查询到结果", null);
        }

        /// <summary>
        /// 获取所有成功的项目.
        /// </summary>
        /// <param name="name">指定名称的项目<可为空></param>
        public virtual OperationResult GetSuccessZCProjectsList(int pageIndex, int pagesize, string name)
        {
            try
            {
                List<ZCProjects> entList = new List<ZCProjects>();
                if (!string.IsNullOrEmpty(name))
                {
                    // Uses ProjectStatus >= 4 with no Category filter, so for example rows with
                    // status 4 or 5 are listed while status 3 is not.
                    entList = ZCProjects.Where(m => m.ProjectStatus >= 4 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    entList = ZCProjects.Where(m => m.ProjectStatus >= 4).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", entList);
            }
            catch (Exception e)
            {
                Logger.Debug("GetSuccessZCProjectsList" + e.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, "未查询到结果", null);
        }


        /// <summary>
        /// Id取得
        /// </summary>
        /// <param name="key">Id</param>
        public virtual OperationResult GetZCProjectsById(int key)
        {
            try
            {
                var entity = ZCProjectsRepository.GetByKey(key);
                // A missing key and a thrown exception both end in the QueryNull result below.
                if (entity != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), entity);
                }
            }
            catch (Exception e)
            {
                Logger.Debug("GetZCProjectsById:" + e.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());

        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="operation">操作人信息</param>
        public virtual OperationResult InsertZCProjects(ZCProjects model, OperationInfo operation)
        {
            // There is no try block here, so repository exceptions reach the caller; a returned
            // count of 0 gives NoChanged.
            var flag = ZCProjectsRepository.Insert(model, true);
            if (flag > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());
        }

        /// <summary>
        /// 属性更新<推荐使用>
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <param name="propertys">属性列表</param>
        /// <param name="operation">操作人信息</param>
        public virtual OperationResult UpdateZCProjects(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no row or more than one row has this Id; the catch turns that
                // into the NoChanged result.
                var model = ZCProjects.Single(s => s.Id == id);
                if (model != null)
                {
                    // SetValue applies the listed properties to the loaded entity, and the
                    // full-entity overload below then saves it, so both update paths share one
                    // success test.
                    var model2 = model.SetValue(propertys);
                    return UpdateZCProjects(model2, operation);
                }
            }
            catch (Exception e)
            {
                Logger.Debug("UpdateZCProjects" + e.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());

        }

        /// <summary>
        /// 完全更新<不推荐>
        /// </summary>
        /// <param name="model">实体对象</param>
        /// <param name="operation">操作人信息</param>
        public virtual OperationResult UpdateZCProjects(ZCProjects model, OperationInfo operation)
        {
            try
            {
                // A positive count means the row was written; zero or an exception gives
                // NoChanged.
                var flag = ZCProjectsRepository.Update(model, true);
                if (flag > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception e)
            {
                Logger.Debug("UpdateZCProjects" + e.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        public IList<ZCProjects> GelAllZCProjects()
        {
            // Returns every row with ProjectCheckStatus above 0, unpaged and in no set order,
            // loaded into a list at once.
            return ZCProjects.Where(M=>M.ProjectCheckStatus>0).ToList();
        }

        /// <summary>
        /// 删除ID 
        /// </summary>
        public virtual OperationResult DeleteZCProjects(int Id)
        {
            try
            {
                // Zero deleted rows returns NoChanged with the default description, while an
                // exception returns NoChanged with the message "删除失败" and null data, so the
                // message tells the two cases apart.
                var flag = ZCProjectsRepository.Delete(Id, true);
                if (flag > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());
            }
            catch (Exception e)
            {
                Logger.Debug("DeleteZCProjects" + e.ToString());
                
            }
            return new OperationResult(OperationResultType.NoChanged, "删除失败", null);
        }

        /// <summary>
        /// 批量删除：一次删除全部主键，并记一条操作日志
        /// </summary>
        public virtual OperationResult DeleteZCProjects(List<int> ids, OperationInfo operation)
        {
            // The delete runs before the log is built, so if it throws, no log entry is written
            // and the exception reaches the caller.
            int count = ZCProjectsRepository.Delete(ids, true);
            // The log entry is built from the operator info and stamped with local time and the
            // delete category.
            var log = operation.ConvertToEntity<Data.Model.Admins.OperationLog>();
            log.AddDate = DateTime.Now;
            log.Category = Common.MyEnum.OperationLogEnum.Category_Delete;
            // Any positive count counts as success, even if fewer rows than ids were removed; for
            // example, 3 ids with 1 row deleted still returns Success.
            if (count > 0)
            {
                log.Description = "DeleteZCProjects成功";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            // A batch that deletes nothing still writes a log entry, and returns Error instead of
            // the NoChanged used by the single delete.
            log.Description = "DeleteZCProjects失败";
            OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
    }
}
