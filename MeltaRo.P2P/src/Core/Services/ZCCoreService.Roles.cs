/*
 * Provides listing, lookup, delete, insert and update operations for roles, role permissions
 * (ZCRolePower) and user-to-role links, each returning an OperationResult. The list methods page
 * their results with ToPagedList, using a page index and size, after an optional text filter and a
 * newest-first sort. Read and delete methods catch any exception, log it at debug level and return
 * an Error result with a fixed message. Insert and update methods have no try/catch, so repository
 * exceptions reach the caller. Every write counts as successful only when the repository reports
 * more than zero affected rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Core.IServices;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Common.Extensions;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
  public abstract partial class ZCCoreService : CoreServiceBase, IZCCoreService
    {
        #region 角色管理

        /// <summary>
        /// id is passed to ToPagedList as the page index and size as the page size. A null or empty
        /// name lists every role with Id &gt; 0, newest Id first; otherwise it lists roles whose
        /// Name contains the text, ordered by AddDate descending.
        /// </summary>
        public virtual OperationResult GetRoleList(int id, int size, string name)
        {
            List<Data.Model.Admins.Role> items;
            try
            {
                items = new List<Data.Model.Admins.Role>();
                if (string.IsNullOrEmpty(name))
                {
                     items = (Roles.Where(s=>s.Id>0).OrderByDescending(a=>a.Id).ToPagedList(id, size));
                }
                else
                {
                    // The filtered branch sorts by AddDate rather than Id, so the two branches can
                    // order the same roles differently.
                    items = (Roles.Where(s => s.Name.Contains(name)).OrderByDescending(a => a.AddDate).ToPagedList(id, size));

                }
                // An empty page still gives Success, with an empty list as the data.
                return new OperationResult(OperationResultType.Success, "ok", items);

            }
            catch (Exception ex)
            {

                // Every exception type ends here and produces the same "error" result, so callers
                // cannot tell a query failure from any other cause.
                Logger.Debug("GetRoleList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");

        }

        /// <summary>
        /// 获取角色by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetRoleById(int id)
        {
            Data.Model.Admins.Role item;
            try
            {
                item = new Data.Model.Admins.Role();
                // FirstOrDefault yields null when no role has this id, and the method still
                // returns Success. Callers must check the data for null rather than relying on the
                // result type.
                item = Roles.Where(s => s.Id == id).FirstOrDefault();
                return new OperationResult(OperationResultType.Success, "ok", item);

            }
            catch (Exception ex)
            {

                Logger.Debug("GetRoleById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");

        }

        /// <summary>
        ///  删除多个角色
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteRole(List<int> ids)
        {
            try
            {
                // The repository returns a row count. Zero rows, for example from an empty id list
                // or ids that match nothing, gives the same "删除失败" result as an exception.
                var row = this.RoleRepository.Delete(ids);
                if (row > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", row);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteRole:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");

        }

        /// <summary>
        ///  删除一个角色
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteRole(int id)
        {
            try
            {
                // The single-id overload loads the entity first and passes it to the entity form
                // of Delete. An exception from either call is logged and leads to the failure
                // result.
                var model = this.RoleRepository.GetByKey(id);
                var row = this.RoleRepository.Delete(model);
                if (row > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", row);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteRole:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }


        /// <summary>
        /// 添加角色
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual OperationResult InsertRole(Data.Model.Admins.Role model)
        {
            // Unlike the read and delete methods, there is no exception handling here. The result
            // message is the enum value's description, obtained through ToDescription.
            var rows = RoleRepository.Insert(model);
            if (rows > 0)
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新角色
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateRole(Data.Model.Admins.Role model)
        {
            // Zero affected rows, such as when no stored role matches the model, returns Error
            // rather than throwing.
            var rows = RoleRepository.Update(model);
            if (rows > 0)
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion

        #region 权限管理

        /// <summary>
        /// Paging works as in GetRoleList, but the text filter is matched against RoleId, which is
        /// a string, by substring. A search for "1" therefore matches role ids "1", "12" and "21".
        /// Filtered results sort by AddTime descending.
        /// </summary>
        public virtual OperationResult GetRolePowerList(int id, int size, string name)
        {
            List<Data.Model.Zc.ZCRolePower> items;
            try
            {
                items = new List<Data.Model.Zc.ZCRolePower>();
                if (string.IsNullOrEmpty(name))
                {
                    items = (ZCRolePower.Where(s => s.Id > 0).OrderByDescending(a => a.Id).ToPagedList(id, size));
                }
                else
                {
                    items = (ZCRolePower.Where(s => s.RoleId.Contains(name)).OrderByDescending(a => a.AddTime).ToPagedList(id, size));

                }
                return new OperationResult(OperationResultType.Success, "ok", items);

            }
            catch (Exception ex)
            {

                Logger.Debug("GetRolePowerList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");

        }

        /// <summary>
        /// 获取权限by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetRolePowerById(int id)
        {
            Data.Model.Zc.ZCRolePower item;
            try
            {
                item = new Data.Model.Zc.ZCRolePower();
                // As with roles, a missing id gives Success with null data.
                item = ZCRolePower.Where(s => s.Id == id).FirstOrDefault();
                return new OperationResult(OperationResultType.Success, "ok", item);
            }
            catch (Exception ex)
            {

                Logger.Debug("GetRolePowerById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 获取权限by roleid
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetRolePowerByRoleId(string id)
        {
            List<Data.Model.Zc.ZCRolePower> item;
            try
            {
                item = new List<Data.Model.Zc.ZCRolePower>();
                // This uses exact string equality on RoleId, with no paging or ordering, and
                // returns every permission row for that role. If nothing matches, the result is
                // Success with an empty list.
                item = ZCRolePower.Where(s => s.RoleId == id).ToList();
                return new OperationResult(OperationResultType.Success, "ok", item);
            }
            catch (Exception ex)
            {

                Logger.Debug("GetRolePowerByRoleId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }


        /// <summary>
        ///  删除多个权限
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteRolePower(List<int> ids)
        {
            try
            {
                // Success needs at least one deleted row. Zero rows or an exception both return
                // "删除失败".
                var row = this.ZCRolePowerRepository.Delete(ids);
                if (row > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", row);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteRolePower:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");

        }

        /// <summary>
        ///  删除一个权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteRolePower(int id)
        {
            try
            {
                // The entity is loaded by key, then deleted, and the returned row count decides
                // whether the result is Success or Error.
                var model = this.ZCRolePowerRepository.GetByKey(id);
                var row = this.ZCRolePowerRepository.Delete(model);
                if (row > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", row);

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteRolePower:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }


        /// <summary>
        /// 添加权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual OperationResult InsertRolePower(Data.Model.Zc.ZCRolePower model)
        {
            // Exceptions from Insert are not caught here.
            var rows = ZCRolePowerRepository.Insert(model);
            if (rows > 0)
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新权限
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateRolePower(Data.Model.Zc.ZCRolePower model)
        {
            // Only a positive affected-row count gives Success.
            var rows = this.ZCRolePowerRepository.Update(model);
            if (rows > 0)
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion

        #region 用户角色关系

        /// <summary>
        /// Lists user-to-role links with the same paging scheme. Despite its name, the name
        /// parameter filters on RoleId.
        /// </summary>
        public virtual OperationResult GetUserAdminRoleList(int id, int size, string name)
        {
            List<Data.Model.Zc.UserAdminRole> items;
            try
            {
                items = new List<Data.Model.Zc.UserAdminRole>();
                if (string.IsNullOrEmpty(name))
                {
                    items = (UserAdminRole.Where(s => s.Id > 0).OrderByDescending(a => a.Id).ToPagedList(id, size));
                }
                else
                {
                    // This is a substring match on RoleId, so "2" also matches "20" and "32".
                    // Results are ordered by AddTime descending.
                    items = (UserAdminRole.Where(s => s.RoleId.Contains(name)).OrderByDescending(a => a.AddTime).ToPagedList(id, size));

                }
                return new OperationResult(OperationResultType.Success, "ok", items);
            }
            catch (Exception ex)
            {

                Logger.Debug("GetUserAdminRoleList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");

        }

        #endregion
    }
}
