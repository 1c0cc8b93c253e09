/*
 * Wraps data access for the links between users and admin roles, for admin, role and power
 * lookups, and for goods and good types, turning each outcome into an OperationResult with OK,
 * Error or NoChanger status. Reads query the sets UserAdminRole, Admins, Roles, ZCPower, Good and
 * GoodType, while writes go through the matching repositories with true passed on every call. Most
 * methods catch exceptions, log them at debug level with the method name, and fall through to a
 * failure result, so the caller sees a status instead of an exception. The insert and update
 * methods have no try block, so their exceptions reach the caller.
 */
namespace MeltaRo.P2P.Core.Services
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq.Expressions;
    using MeltaRo.P2P.Common;
    using MeltaRo.P2P.Common.Extensions;
    using MeltaRo.P2P.Core.IServices;
    using MeltaRo.P2P.Data.Model.Admins;
    using MeltaRo.P2P.Data.Model.Zc;
    using Webdiyer.WebControls.Mvc;
    using MeltaRo.P2P.Data.IServices;
    using MeltaRo.P2P.Data.IServices.Zc;
    using System.Linq;

    public abstract partial class ZCCoreService : CoreServiceBase, IZCCoreService
    {
        /// <summary>
        /// 根据id获取用户管理员角色表数据
        /// </summary>
        /// <param name="id">用户管理员角色表主键</param>
        /// <returns>根据主键返回数据</returns>
        public virtual OperationResult GetUserAdminRoleById(int id)
        {
            // The try covers only the query; an exception is logged and execution drops to the
            // Error result after the catch.
            try
            {
                UserAdminRole data = new UserAdminRole();
                // The empty instance made above is replaced at once. FirstOrDefault yields null
                // when no row has this id, so an OK result can carry null data and callers must
                // check the data, not just the status.
                data = UserAdminRole.Where(s => s.Id == id).FirstOrDefault();
                return new OperationResult(OperationResultType.OK, "ok", data);
            }
            catch (Exception err)
            {
                Logger.Debug("GetUserAdminRoleById" + err.ToString());
            }
            // Reached only when the query threw, since the try block always returns on success.
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 通过userid获取管理员角色
        /// </summary>
        public virtual OperationResult GetUserAdminRoleByUserId(int id)
        {
            try
            {
                List<UserAdminRole> data = new List<UserAdminRole>();
                // Collects every role link for the user; an id with no links gives an empty list
                // with OK status, not an error.
                data = UserAdminRole.Where(s => s.UserId == id).ToList();
                return new OperationResult(OperationResultType.OK, "ok", data);
            }
            catch (Exception err)
            {
                Logger.Debug("GetUserAdminRoleByUserId" + err.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 根据主键批量删除用户管理员角色表对象
        /// </summary>
        /// <param name="ids">用户管理员角色表主键</param>
        /// <returns>删除操作执行的结果</returns>
        public virtual OperationResult DeleteUserAdminRole(List<int> ids)
        {
            try
            {
                // Success means the repository reports a positive row count. A count of zero ends
                // in the same failure result as an exception.
                int rows = UserAdminRoleRepository.Delete(ids, true);
                if (rows > 0)
                {
                    return new OperationResult(OperationResultType.OK, "删除成功", rows);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("DeleteUserAdminRole:" + err.ToString());
            }

            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        /// <summary>
        /// 根据主键删除一个用户管理员角色表对象
        /// </summary>
        /// <param name="id">用户管理员角色表主键</param>
        /// <returns>删除操作执行的结果</returns>
        public virtual OperationResult DeleteUserAdminRole(int id)
        {
            try
            {
                // The GetByKey result goes straight to Delete without a null check. A missing id
                // ends in the failure result, whether Delete returns zero or throws.
                UserAdminRole model = UserAdminRoleRepository.GetByKey(id);
                int rows = UserAdminRoleRepository.Delete(model, true);
                if (rows > 0)
                {
                    return new OperationResult(OperationResultType.OK, "删除成功", rows);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("DeleteUserAdminRole:" + err.ToString());
            }

            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        /// <summary>
        /// 业务逻辑插入用户管理员角色表对象
        /// </summary>
        /// <param name="model">用户管理员角色表表实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult InsertUserAdminRole(UserAdminRole model)
        {
            // Not wrapped in try, so repository exceptions propagate. Success needs a positive row
            // count, and neither result carries data; the message is the status's description.
            var rows = UserAdminRoleRepository.Insert(model, true);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.OK, OperationResultType.OK.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据主键更新用户管理员角色表对象
        /// </summary>
        /// <param name="model">用户管理员角色表实体</param>
        /// <returns>更新操作执行的结果</returns>
        public virtual OperationResult UpdateUserAdminRole(UserAdminRole model)
        {
            // Same contract as the insert: a positive count gives OK, zero gives Error, and
            // exceptions are not caught.
            var rows = UserAdminRoleRepository.Update(model, true);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.OK, OperationResultType.OK.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual OperationResult GetAdminList()
        {
            try
            {
                List<Admin> list = new List<Admin>();
                // Loads the whole admin set into memory with no filter or paging.
                list = Admins.ToList();
                return new OperationResult(OperationResultType.OK, "ok", list);
            }
            catch (Exception err)
            {
                Logger.Debug("GetAdminList" + err.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        public virtual OperationResult GetRoleList()
        {
            try
            {
                List<Role> list = new List<Role>();
                // Loads every role without filter or paging; failures are logged and become an
                // Error result.
                list = Roles.ToList();
                return new OperationResult(OperationResultType.OK, "ok", list);
            }
            catch (Exception err)
            {
                Logger.Debug("GetRoleList" + err.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 得到后台权限
        /// </summary>
        public virtual OperationResult GetPowerList()
        {
            try
            {
                List<ZCPower> data = new List<ZCPower>();
                // Returns all power rows unpaged; an empty table gives an empty list with OK
                // status.
                data = ZCPower.ToList();
                return new OperationResult(OperationResultType.OK, "ok", data);
            }
            catch (Exception err)
            {
                Logger.Debug("GetPowerList" + err.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
          
        }

        /// <summary>
        /// 得到礼品列表
        /// </summary>
        public virtual OperationResult GetGoodList(int id, int size, string name)
        {
            try
            {
                List<Goods> data = new List<Goods>();


                // Null or empty name lists every good with a positive Id, newest Id first.
                // Otherwise only goods whose GoodName contains name are kept, ordered by AddTime
                // descending. The two branches therefore sort by different fields. id is passed as
                // the page index and size as the page size, so id=2, size=10 asks for the second
                // page of ten.
                if (string.IsNullOrEmpty(name))
                {
                    data = Good.Where(s => s.Id > 0).OrderByDescending(a => a.Id).ToPagedList(id, size);
                }
                else
                {
                    data = Good.Where(s => s.GoodName.Contains(name)).OrderByDescending(a => a.AddTime).ToPagedList(id, size);
                }

                // data holds only the requested page, not the full match set.
                return new OperationResult(OperationResultType.OK, "ok", data);
            }
            catch (Exception err)
            {
                Logger.Debug("GetGoodList" + err.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 批量删除礼品列表
        /// </summary>
        public virtual OperationResult DeleteGoodList(List<int> ids)
        {
            try
            {
                // Uses the same count rule as the other bulk deletes: a positive row count is
                // returned as data with OK; zero or an exception gives the failure result.
                int rows = GoodRepository.Delete(ids, true);
                if (rows > 0)
                {
                    return new OperationResult(OperationResultType.OK, "删除成功", rows);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("DeleteGoodList:" + err.ToString());
            }

            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        /// <summary>
        /// 删除礼品列表
        /// </summary>
        public virtual OperationResult DeleteGood(int id)
        {
            try
            {
                // The model is not checked for null before Delete, so an unknown id ends in the
                // failure result through either a zero count or an exception.
                var model = GoodRepository.GetByKey(id);
                int rows = GoodRepository.Delete(model, true);
                if (rows > 0)
                {
                    return new OperationResult(OperationResultType.OK, "删除成功", rows);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("DeleteGood:" + err.ToString());
            }

            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        /// <summary>
        /// 业务逻辑插入礼品对象
        /// </summary>
        /// <param name="model">礼品实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult InsertGood(Goods model)
        {

            // Exceptions are not caught here; a positive row count is the only way to get OK.
            var rows = GoodRepository.Insert(model, true);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.OK, OperationResultType.OK.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新礼品列表
        /// </summary>
        /// <param name="model">礼品实体</param>
        /// <returns>更新操作执行的结果</returns>
        public virtual OperationResult UpdateGood(Goods model)
        {
            // A zero count, for example when no row matches the model, gives Error; exceptions
            // propagate.
            var rows = GoodRepository.Update(model, true);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.OK, OperationResultType.OK.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 获取礼品列表
        /// </summary>
        /// <param name="key">礼品主键</param>
        /// <returns>根据主键返回礼品的实体对象</returns>
        public virtual OperationResult GetGoodById(int key)
        {
            try
            {
                Goods model = GoodRepository.GetByKey(key);
                // A missing good gives NoChanger rather than Error.
                if (model != null)
                {
                    return new OperationResult(OperationResultType.OK, OperationResultType.OK.ToDescription(), model);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("GetGoodById:" + err.ToString());
            }

            // NoChanger covers both a missing row and a logged exception, so callers cannot tell
            // the two apart from the status.
            return new OperationResult(OperationResultType.NoChanger, OperationResultType.NoChanger.ToDescription());
        }

         /// <summary>
        /// 得到礼品类型列表
        /// </summary>
        public virtual OperationResult GetGoodTypeList()
        {
            try
            {
                List<GoodType> data = new List<GoodType>();
                // Unpaged list of every good type; the overload below adds paging and a name
                // filter.
                data = GoodType.ToList();
                return new OperationResult(OperationResultType.OK, "ok", data);
            }
            catch (Exception err)
            {
                Logger.Debug("GetGoodTypeList" + err.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        
        /// <summary>
        /// 得到礼品类型列表
        /// </summary>
        public virtual OperationResult GetGoodTypeList(int id, int size, string name)
        {
            try
            {
                List<GoodType> data = new List<GoodType>();


                // Mirrors the goods list: no name means all types with positive Id, ordered by Id
                // descending. A name filters on GoodTypeName and orders by AddTime descending, and
                // id and size choose the page.
                if (string.IsNullOrEmpty(name))
                {
                    data = GoodType.Where(s => s.Id > 0).OrderByDescending(a => a.Id).ToPagedList(id, size);
                }
                else
                {
                    data = GoodType.Where(s => s.GoodTypeName.Contains(name)).OrderByDescending(a => a.AddTime).ToPagedList(id, size);
                }

                return new OperationResult(OperationResultType.OK, "ok", data);
            }
            catch (Exception err)
            {
                Logger.Debug("GetGoodTypeList" + err.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 得到商品类型
        /// </summary>
        /// <param name="key">礼品类型主键</param>
        /// <returns>根据主键返回礼品类型的实体对象</returns>
        public virtual OperationResult GetGoodTypeById(int key)
        {
            try
            {
                // A null model skips the OK return and falls through to NoChanger, as an exception
                // does after being logged.
                GoodType model = GoodTypeRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.OK, OperationResultType.OK.ToDescription(), model);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("GetGoodTypeById:" + err.ToString());
            }

            return new OperationResult(OperationResultType.NoChanger, OperationResultType.NoChanger.ToDescription());
        }


         /// <summary>
        /// 业务逻辑插入礼品类型对象
        /// </summary>
        /// <param name="model">礼品类型实体</param>
        /// <returns>执行结果</returns>
        public virtual OperationResult InsertGoodType(GoodType model)
        {

            // Like the other inserts, this has no try block, and only a positive row count yields
            // OK.
            var rows = GoodTypeRepository.Insert(model, true);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.OK, OperationResultType.OK.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新礼品类型
        /// </summary>
        /// <param name="model">礼品类型实体</param>
        /// <returns>更新操作执行的结果</returns>
        public virtual OperationResult UpdateGoodType(GoodType model)
        {
            // OK only when the repository reports rows changed; exceptions reach the caller.
            var rows = GoodTypeRepository.Update(model, true);
            if (rows > 0)
            {
                return new OperationResult(OperationResultType.OK, OperationResultType.OK.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 批量删除礼品类型
        /// </summary>
        public virtual OperationResult DeleteGoodTypeList(List<int> ids)
        {
            try
            {
                // The deleted-row count is returned as data on success, so callers can compare it
                // with ids.Count.
                int rows = GoodTypeRepository.Delete(ids, true);
                if (rows > 0)
                {
                    return new OperationResult(OperationResultType.OK, "删除成功", rows);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("DeleteGoodTypeList:" + err.ToString());
            }

            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        /// <summary>
        /// 删除礼品类型
        /// </summary>
        public virtual OperationResult DeleteGoodType(int id)
        {
            try
            {
                // The lookup result goes to Delete without a null check; an unknown id ends in the
                // failure result by either path.
                var model = GoodTypeRepository.GetByKey(id);
                int rows = GoodTypeRepository.Delete(model, true);
                if (rows > 0)
                {
                    return new OperationResult(OperationResultType.OK, "删除成功", rows);
                }
            }
            catch (Exception err)
            {
                Logger.Debug("DeleteGoodType:" + err.ToString());
            }

            return new OperationResult(OperationResultType.Error, "删除失败");
        }
    }

}
