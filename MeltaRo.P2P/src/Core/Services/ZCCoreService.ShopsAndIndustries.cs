/*
 * Provides create, read, update and delete operations for business shops, planned shop openings
 * and crowdfunding industries, each reporting its outcome as an OperationResult. Most writes call
 * the matching repository and treat a returned count above zero as Success and anything else as
 * ValidationError. Each update-by-id overload loads the entity, applies the property list with
 * SetValue and hands the result to the entity overload of the same name. The two BusinessShop
 * deletes that take an OperationInfo also insert an OperationLog whether or not a row was removed.
 * The batch industry delete first drops any id that IsExistChild reports as having children, and
 * several methods catch exceptions, log them at debug level and return a generic failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Common.Extensions;
using System.Linq.Expressions;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.Model.P2p;
namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 众筹等核心业务
    /// </summary>
    public abstract partial class ZCCoreService : CoreServiceBase, IZCCoreService
    {
       
        #region BusinessShop
        /// <summary>
        /// 更新BusinessShop
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateBusinessShop(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            // The try covers the lookup, SetValue and the nested update, so an exception in any of
            // them is logged and ends in the generic ValidationError at the bottom.
            try
            {
                var entity = BusinessShopRepository.GetByKey(id);
                // A missing row falls through to ValidationError, not NoMatchingData, so callers
                // get the same result for an unknown id as for a failed update.
                if (entity != null)
                {
                    // The property list is applied to the loaded entity, and the entity overload's
                    // result is returned unchanged, so its Success or failure decides this call.
                    var newEntity = entity.SetValue(propertys);
                    return UpdateBusinessShop(newEntity, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateBusinessShop:" + ex.ToString());
            }
            // Reached when the id matches nothing or an exception was caught above.
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
        }

        /// <summary>
        /// 删除BusinessShop
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteBusinessShop(BusinessShop model, OperationInfo operation)
        {
            // There is no try here, so a repository exception propagates to the caller and no
            // operation log is written.
            int count = BusinessShopRepository.Delete(model, true);
            // The log is built from the operation info before the outcome is checked; both
            // branches insert it, and only the description differs.
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            // The category fields and role name are fixed for every BusinessShop delete logged by
            // this method and the list overload.
            log.CategoryNum = 91;
            log.Category = Common.MyEnum.OperationLogEnum.assetManagement;
            log.RoleName = "无";
            // A count of zero or less is logged as a failure and reported as ValidationError.
            if (count > 0)
            {
                log.Description = "DeleteBusinessShop成功";
                OperationLogRepository.Insert(log,true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "DeleteBusinessShop失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
            }
        }

        /// <summary>
        /// 删除BusinessShop(根据主键删除)
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteBusinessShop(List<int> ids, OperationInfo operation)
        {
            // Same flow as the entity overload, keyed by ids; whatever count the repository
            // returns for the list decides which log description is written.
            int count = BusinessShopRepository.Delete(ids, true);
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = Common.MyEnum.OperationLogEnum.assetManagement;
            log.RoleName = "无";
            // Any positive count counts as success, so a partial delete of the listed ids still
            // logs and returns Success.
            if (count > 0)
            {
                log.Description = "DeleteBusinessShop成功";
                OperationLogRepository.Insert(log,true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "DeleteBusinessShop失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
            }
        }

        /// <summary>
        /// 删除BusinessShop(根据主键删除)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteBusinessShop(int Id)
        {
            // Unlike the two overloads above, this one takes no operation info, writes no log, and
            // catches exceptions.
            try
            {
                int count = BusinessShopRepository.Delete(Id, true);
                if (count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                else
                {
                    return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteBusinessShop" + ex.ToString());
            }
            // Only the exception path gets this fixed message; a zero count returns the enum
            // description instead.
            return new OperationResult(OperationResultType.ValidationError, "删除失败");
        }

        #endregion

        #region 拟开店管理

        /// <summary>
        ///  根据ID获取拟开店信息
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns></returns>
        public virtual OperationResult GetOpenShopPlanById(int key)
        {
            try
            {
                // A null lookup or an exception both end in NoMatchingData below.
                var info = OpenShopPlanRepository.GetByKey(key);
                if (info != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), info);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetOpenShopPlanById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoMatchingData, OperationResultType.NoMatchingData.ToDescription());
        }
        /// <summary>
        /// 根据projectid和UserId获取拟开店
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public virtual OperationResult GetOpenShopByPId(int key, int? uid)
        {
            try
            {
                // When more than one plan matches the project and user, the descending order
                // makes FirstOrDefault pick the newest row. A null uid matches only
                // plans whose UserId is null.
                var info = OpenShopPlans.Where(s => s.ProjectId == key && s.UserId == uid).OrderByDescending(a => a.Id).FirstOrDefault();
                // No match gives NoMatchingData; a match returns the entity as the result's data.
                if (info != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), info);
                }
            }
            catch (Exception ex)
            {
                // The logged label names GetOpenShopPlanByPId, so log entries from this method and
                // the next look the same.
                Logger.Debug("GetOpenShopPlanByPId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoMatchingData, OperationResultType.NoMatchingData.ToDescription());
        }

        /// <summary>
        /// 根据pid获取拟开店
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual OperationResult GetOpenShopPlanByPId(int key)
        {
            try
            {
                // ToList returns a list even when nothing matches, so a project with no plans
                // yields Success with an empty list, newest id first; NoMatchingData is returned
                // only after an exception.
                var info = OpenShopPlans.Where(s => s.ProjectId == key).OrderByDescending(a => a.Id).ToList();
                if (info != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), info);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetOpenShopPlanByPId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoMatchingData, OperationResultType.NoMatchingData.ToDescription());
        }

        /// <summary>
        /// 插入拟开店信息
        /// </summary>
        /// <param name="model">插入的数据实体</param>
        /// <param name="operation">插入数据的管理员</param>
        /// <returns></returns>
        public virtual OperationResult InsertOpenShopPlan(OpenShopPlan model, OperationInfo operation)
        {
            // No try block: a repository exception reaches the caller, and a count of zero or less
            // becomes ValidationError.
            int count = OpenShopPlanRepository.Insert(model);
            if (count > 0)
            {
               return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
        }


        /// <summary>
        ///  更新拟开店信息
        /// </summary>
        /// <param name="model">更新的数据实体</param>
        /// <param name="operation">更新数据的管理员</param>
        /// <returns></returns>
        public virtual OperationResult UpdateOpenShopPlan(OpenShopPlan model, OperationInfo operation)
        {
            // Success requires a positive count from Update; a zero count gives ValidationError,
            // and exceptions propagate to the caller.
            int count = OpenShopPlanRepository.Update(model);
            if (count > 0)
            {
            return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
        }

        /// <summary>
        /// 更新拟开店
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateOpenShopPlan(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Lookup, SetValue and the nested update all run inside the try, so any exception
                // becomes the ValidationError below.
                var entity = OpenShopPlanRepository.GetByKey(id);
                if (entity != null)
                {
                    var newEntity = entity.SetValue(propertys);
                    // The entity overload's result is returned as is.
                    return UpdateOpenShopPlan(newEntity, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateOpenShopPlan:" + ex.ToString());
            }
            // Reached for an unknown id or after a caught exception.
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
        }

        /// <summary>
        /// 删除拟开店信息
        /// </summary>
        /// <param name="model">删除的数据实体</param>
        /// <param name="operation">删除数据的管理员</param>
        /// <returns></returns>
        public virtual OperationResult DeleteOpenShopPlan(OpenShopPlan model, OperationInfo operation)
        {
            // The third constructor argument carries a message alongside the status; exceptions
            // are not caught here.
            int count = OpenShopPlanRepository.Delete(model);
            if (count > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "删除成功");
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription(), "删除失败");
        }

        /// <summary>
        /// 删除拟开店信息
        /// </summary>
        /// <param name="id">根据主键删除拟开店数据</param>
        /// <param name="operation">删除数据的管理员</param>
        /// <returns></returns>
        public virtual OperationResult DeleteOpenShopPlan(List<int> ids, OperationInfo operation)
        {
            // A positive count gives Success with the batch message, even if only some of the ids
            // were deleted.
            int count = OpenShopPlanRepository.Delete(ids);
            if (count > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "批量删除成功");
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription(), "批量删除失败");
        }


        /// <summary>
        /// 获取拟开店分页列表
        /// </summary>
        /// <param name="id">分页的id</param>
        /// <param name="size">分页的数量</param>
        /// <returns></returns>
        public virtual OperationResult GetOpenShopPlanList(int id, int size, string name)
        {
            try
            {

                // The result set is replaced in either branch; the initial empty list is what
                // would remain only if no branch ran.
                List<OpenShopPlan> users = new List<OpenShopPlan>();
                // With no search text every plan with a positive id is listed, ordered by id
                // descending; with text, plans whose OtherPlan or ShopAdress contains it are
                // listed, ordered by AddTime descending, so the two branches sort by different
                // keys.
                if (string.IsNullOrEmpty(name))
                {
                    // id is the page index and size the page length passed to ToPagedList; for
                    // example id 2 and size 10 give the second block of ten rows in the ordered
                    // set.
                    users =OpenShopPlans.Where(s => s.Id > 0).OrderByDescending(a => a.Id).ToPagedList(id, size);
                }
                else
                {
                    users =OpenShopPlans.Where(s => s.OtherPlan.Contains(name) || s.ShopAdress.Contains(name)).OrderByDescending(a=>a.AddTime).ToPagedList(id, size);
                }
                // The paged list is returned as the result's data with a plain "ok" message rather
                // than the enum description.
                return new OperationResult(OperationResultType.Success, "ok", users);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetOpenShopPlanList:" + ex.ToString());
            }
            // Reached only when the query throws.
            return new OperationResult(OperationResultType.ValidationError, "error");
        }
        #endregion

        #region 众筹行业
        /// <summary>
        ///  根据ID获取ZCIndustry
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns></returns>
        public virtual OperationResult GetZCIndustryById(int key)
        {
            try
            {
                // A null lookup or an exception both end in NoMatchingData.
                var info = ZCIndustryRepository.GetByKey(key);
                if (info != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), info);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetZCIndustryById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoMatchingData, OperationResultType.NoMatchingData.ToDescription());
        }

        /// <summary>
        ///  转化行业编号为行业名称
        /// </summary>
        /// <param name="key">行业编号</param>
        /// <returns></returns>
        public virtual string GetZCIndustryName(int? key)
        {
            try
            {
                // A missing key returns an empty string, the same value returned when no industry
                // matches or an exception occurs, so callers cannot tell these cases apart.
                if (!key.HasValue)
                {
                    return "";
                }
                // After the HasValue check, parsing the nullable's string form yields the same
                // number as key.Value.
                var info = ZCIndustryRepository.GetByKey(int.Parse(key.ToString()));
                if (info != null)
                {
                    // Only the name is returned; the rest of the industry row is discarded.
                    return info.IndustryTypeName;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetZCIndustryName:" + ex.ToString());
            }
            return "";
        }
        /// <summary>
        /// 插入ZCIndustry
        /// </summary>
        /// <param name="model">插入的数据实体</param>
        /// <param name="operation">插入数据的管理员</param>
        /// <returns></returns>
        public virtual OperationResult InsertZCIndustry(ZCIndustry model, OperationInfo operation)
        {
            // A positive count gives Success; exceptions are not caught and reach the caller.
            int count = ZCIndustryRepository.Insert(model);
            if (count > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
        }


        /// <summary>
        ///  更新ZCIndustry
        /// </summary>
        /// <param name="model">更新的数据实体</param>
        /// <param name="operation">更新数据的管理员</param>
        /// <returns></returns>
        public virtual OperationResult UpdateZCIndustry(ZCIndustry model, OperationInfo operation)
        {
            // Same rule as the insert: a positive count gives Success, otherwise ValidationError.
            int count = ZCIndustryRepository.Update(model);
            if (count > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
        }

        /// <summary>
        /// 更新ZCIndustry
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateZCIndustry(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Lookup, SetValue and the nested update share one try, so any exception becomes
                // ValidationError.
                var entity = ZCIndustryRepository.GetByKey(id);
                if (entity != null)
                {
                    var newEntity = entity.SetValue(propertys);
                    // The entity overload decides the result, which is returned unchanged.
                    return UpdateZCIndustry(newEntity, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateZCIndustry:" + ex.ToString());
            }
            // Reached for an unknown id or after a caught exception.
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription());
        }

        /// <summary>
        /// 删除ZCIndustry
        /// </summary>
        /// <param name="model">删除的数据实体</param>
        /// <param name="operation">删除数据的管理员</param>
        /// <returns></returns>
        public virtual OperationResult DeleteZCIndustry(ZCIndustry model, OperationInfo operation)
        {
            // No child check is made for a single entity delete, and a repository exception
            // propagates.
            int count = ZCIndustryRepository.Delete(model);
            if (count > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "删除成功");
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription(), "删除失败");
        }
        /// <summary>
        /// 删除项目类型信息
        /// </summary>
        /// <param name="id">根据主键删除行业数据</param>
        /// <param name="operation">删除数据的管理员</param>
        /// <returns></returns>
        public virtual OperationResult DeleteZCIndustry(List<int> ids, OperationInfo operation)
        {

            //根据选择的Id组，移除有子类的那些Id
            foreach (var parentId in ids.ToList())
            {
               
                // Iterating a copy made by ToList lets Remove edit the original list without
                // breaking the loop; the caller's list is changed in place. For example, ids [3,
                // 5, 8] where only 5 has children leaves [3, 8] to delete.
                if (IsExistChild(parentId))
                    ids.Remove(parentId);
            } 
            // If every id had children, the list passed here is empty, and the outcome depends on
            // the count the repository returns for it.
            int count = ZCIndustryRepository.Delete(ids);
            if (count > 0)
            {
                // Any positive count is reported as success, even when some of the selected ids
                // were skipped for having children.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "批量删除成功");
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription(), "批量删除失败");
        }

        /// <summary>
        /// Deletes one industry by key without consulting IsExistChild, so an industry with
        /// children is not skipped here, and exceptions are not caught.
        /// </summary>
        public virtual OperationResult DeleteZCIndustry(int id)
        {
            
            var count = ZCIndustryRepository.Delete(id);
            if (count > 0)
            {
                // The single-id delete returns the same batch messages as the list overload.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "批量删除成功");
            }
            return new OperationResult(OperationResultType.ValidationError, OperationResultType.ValidationError.ToDescription(), "批量删除失败");
        }
        #endregion
    }
}
