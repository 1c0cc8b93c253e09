/*
 * Service operations for project comments, project yield records, exit records, business shops,
 * project status and powers, each wrapping a repository call or a query in an OperationResult.
 * Most methods catch exceptions, write them to Logger.Debug and turn them into an Error or
 * NoChanged result rather than throwing. Writes check the affected row count and treat any count
 * above zero as success. UpdateComment(int, ...) loads a comment, applies property changes and
 * passes it to the model overload, and UpdateBusinessShopList sends each shop to
 * InsertBusinessShop or UpdateBusinessShop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Account;
using MeltaRo.P2P.Site.Models.Payment;
using Webdiyer.WebControls.Mvc;


namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class ZCCoreService : CoreServiceBase, ICoreServiceBase, IZCCoreService
    {

        /// <summary>
        /// 删除项目评论
        /// </summary>
        public virtual OperationResult CommentDelete(ProjectComment model)
        {
            try
            {
                // A row count of zero, such as when nothing matched the model, gives an Error
                // result with the same message as a thrown exception.
                int rows = ProjectCommentRepository.Delete(model, true);
                if (rows > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功!!");
                }
                else
                {
                    return new OperationResult(OperationResultType.Error, "删除失败!!");

                }
            }
            catch (Exception ex)
            {

                // The exception is logged and not rethrown, so callers see only the generic
                // failure message.
                Logger.Debug("CommentDelete:" + ex);
                return new OperationResult(OperationResultType.Error, "删除失败!!");
            }
        }

        /// <summary>
        /// 评论
        /// </summary>
        public virtual OperationResult UpdateComment(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no comment or more than one comment has this Id, so a missing
                // comment ends in the catch and the Error result below.
                ProjectComment m = ProjectComment.Where(s => s.Id == id).Single();
                if (m != null)
                {
                    // The listed property values are copied onto the loaded entity, and the
                    // changed entity is then saved through the model overload.
                    var model = m.SetValue(propertys);
                    return UpdateComment(model, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateContent" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// This overload does not catch exceptions, so a repository failure reaches the caller
        /// unless it comes through the id overload, whose try block wraps this call.
        /// </summary>
        public virtual OperationResult UpdateComment(ProjectComment model, OperationInfo operation)
        {
            int rows = ProjectCommentRepository.Update(model, true);
            if (rows > 0)
            {

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }


        /// <summary>
        /// A missing key gives an Error result with no data, and a found comment is returned as the
        /// result's data.
        /// </summary>
        public virtual OperationResult GetCommentById(int id)
        {
            var model = ProjectCommentRepository.GetByKey(id);

            if (model != null)
            {
                var result = new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                return result;
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual bool DeleteComment(List<int> keys)
        {
            // An empty key list returns false without calling the repository, which is the same
            // answer as a delete that removed no rows.
            if (keys.Count() == 0)
            {
                return false;
            }
            // A true result only means at least one row was removed, so a call with three keys
            // that removes two rows still returns true.
            int rows = ProjectCommentRepository.Delete(keys, true);

            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        #region
        public virtual OperationResult GetZCProjectYieldById(int key)
        {
            try
            {
                // A missing key and a thrown exception both give NoChanged, so callers cannot tell
                // them apart from the result type.
                var zy = ZCProjectYieldRepository.GetByKey(key);
                if (zy != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), zy);
                }
            }
            catch (Exception ex)
            {

                Logger.Debug("GetZCProjectYieldById:" + ex.ToString());
            }
            // NoChanged, not Error, is the failure type used by the yield, exit record and shop
            // reads.
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());

        }
        #endregion

        #region 退出

        public virtual OperationResult GetQuitOutListByPId(int key)
        {
            try
            {
                // ToList always returns a list, so a project with no exit records still gives
                // Success with an empty list, and NoChanged appears only after an exception.
                var list = QuitOuts.Where(s => s.ProjectId == key).OrderByDescending(a => a.Id).ToList();
                if (list != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
                }
            }
            catch (Exception ex)
            {

                Logger.Debug("GetQuitOutListByPId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());

        }

        public virtual OperationResult GetQuitOutByPId(int key, int? uid)
        {
            try
            {
                // When the user has more than one exit record for the project, the latest one by
                // Id is chosen; having no record falls through to NoChanged.
                var list = QuitOuts.Where(s => s.ProjectId == key && s.UserId == uid).OrderByDescending(a => a.Id).FirstOrDefault();
                if (list != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
                }
            }
            catch (Exception ex)
            {

                Logger.Debug("GetQuitOutListByPId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());

        }
        #endregion

        #region 商家

        public virtual OperationResult GetBusinessShopListById(int projectId)
        {
            try
            {
                // Shops are sorted by SortOrder from highest to lowest. A project with no shops
                // gives Success with an empty list.
                var list = BusinessShops.Where(s => s.ProjectId == projectId).OrderByDescending(s => s.SortOrder).ToList();
                if (list != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
                }
            }
            catch (Exception ex)
            {

                Logger.Debug("GetBusinessShopListById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());

        }

        public virtual OperationResult UpdateBusinessShopList(List<BusinessShop> list, OperationInfo operation)
        {
            // The result starts as Success and takes each insert's or update's outcome; a failed
            // row does not stop the rest, and the last failure is what is returned. An empty list
            // returns Success with nothing written.
            OperationResult result = new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            OperationResult failed = null;
            try
            {
                foreach (var item in list)
                {
                    if (item != null)
                    {
                        int num = 0;

                        // An item counts as new only when Id is zero or less and ShopName is set.
                        // Example: items {Id 0, name "A"}, {Id 5} and {Id 0, no name} give one
                        // insert, one update and one skipped item.
                        if (item.Id <= 0 && item.ShopName !=null)
                        {
                            result = InsertBusinessShop(item, operation);
                            num = num + 1;
                        }
                        // num stops an item that was just inserted from also going to the update
                        // branch.
                        if (num == 0)
                        {
                            if (item.Id > 0)
                                result = UpdateBusinessShop(item, operation);
                        }
                        // A skipped item leaves result as it was, so this check repeats the
                        // previous item's outcome and cannot add a new failure.
                        if (result.ResultType != OperationResultType.Success) failed = result;

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception ends the loop, so later items are not written. An earlier failure
                // stored in failed is still returned instead of this Error.
                Logger.Debug("UpdateBusinessShop:" + ex);
                result = new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            // A failure from any item takes precedence over the final result, so a later success
            // cannot hide an earlier failure.
            return failed ?? result;
        }
        #endregion
        #region 项目
        public virtual OperationResult UpdateProjectStatus(ZCProjects model, OperationInfo operation)
        {
            try
            {
                // The whole model is saved, so every field it carries is written, not only the
                // status.
                int rows = ZCProjectsRepository.Update(model, true);
                if (rows > 0)
                {

                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateProjectStatus" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion
        #region 权益
        public virtual OperationResult GetPowerList(int id, int size, string name)
        {
            try
            {
                List<ZCPower> m = new List<ZCPower>();
                // With no name filter, every power with a positive Id is paged newest Id first,
                // and a name filter orders matches by AddTime instead.
                if (string.IsNullOrEmpty(name))
                {
                    m = ZCPower.Where(s => s.Id > 0).OrderByDescending(a => a.Id).ToPagedList(id, size);
                }
                else
                {
                    // id is passed to ToPagedList as the page index and size as the page size, so
                    // the page contents depend on this ordering.
                    m = ZCPower.Where(s => s.PowerName.Contains(name)).OrderByDescending(a => a.AddTime).ToPagedList(id, size);
                }

                OperationResult result = new OperationResult(OperationResultType.Success, "ok", m);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetPowerList" + ex);
            }

            return new OperationResult(OperationResultType.Error, "error");
        }

        public virtual OperationResult GetPowerById(int id)
        {
            try
            {
                ZCPower m = new ZCPower();
                // No match leaves m null, and the result is still Success with null data, so
                // callers must check the data as well as the result type.
                m = ZCPower.Where(s => s.Id == id).FirstOrDefault();
                OperationResult result = new OperationResult(OperationResultType.Success, "ok", m);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetPowerById" + ex);
            }

            return new OperationResult(OperationResultType.Error, "error");
        }

        public virtual OperationResult DeletePower(List<int> ids)
        {
            try
            {

                // Success carries the number of deleted rows as its data, and zero rows gives
                // Error.
                int i = ZCPowerRepository.Delete(ids, true);
                if (i > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", i);
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("DeletePower:" + ex);
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }
        public virtual OperationResult DeletePower(int id)
        {
            try
            {
                // The entity is loaded first so that Delete receives the model itself rather than
                // its key. A failure in either call is logged and ends in Error.
                ZCPower m = ZCPowerRepository.GetByKey(id);
                int i = ZCPowerRepository.Delete(m, true);
                if (i > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", i);
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("DeletePower:" + ex);
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        /// <summary>
        /// Unlike the delete and read methods for powers, inserts and updates do not catch
        /// exceptions, so repository errors reach the caller.
        /// </summary>
        public virtual OperationResult InsertPower(ZCPower model)
        {
            int rows = ZCPowerRepository.Insert(model, true);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Zero affected rows gives Error with the enum's own description text, not the fixed
        /// "error" message used by the power read methods.
        /// </summary>
        public virtual OperationResult UpdatePower(ZCPower model)
        {
            int rows = ZCPowerRepository.Update(model, true);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion
    }
}
