/*
 * Manages Authentication records through an imported repository and records each write in the
 * operation log through a second imported repository. Reads use GetByKey or the Authentications
 * query and return a QueryNull or Error result when they fail. Writes call Insert, Update or
 * Delete on the repository, then build an OperationLog from the caller's OperationInfo. The
 * description depends on whether the affected-row count is positive, and the log is inserted
 * before Success or Error is returned. The property-list update loads the entity, applies the
 * changes and then calls the entity overload of UpdateAuthentication, so both update paths share
 * the same write and logging steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.IServices.Authentications;
using MeltaRo.P2P.Data.Model.Authentications;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Core.IServices;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 实名认证次数设置
    /// </summary>
    public abstract class AuthenticationCoreService : CoreServiceBase, ICoreServiceBase, IAuthenticationCoreService
    {
        /// <summary>
        /// These properties are filled by MEF composition, so every method here depends on the
        /// container having composed the instance first.
        /// </summary>
        [Import]
        protected IAuthenticationRepository AuthenticationRepository { get; set; }
        [Import]
        protected IOperationLogRepository OperationLogRepository { get; set; }

        /// <summary>
        /// 实名认证次数设置列表
        /// </summary>
        public IQueryable<Authentication> Authentications
        {
            // Exposes the repository's queryable set, so filters and paging built on it run only
            // when the query is enumerated.
            get { return AuthenticationRepository.Entities; }
        }


        /// <summary>
        /// 根据Id获取实名认证次数设置
        /// </summary>
        /// <param name="key">实名认证次数设置Id</param>
        /// <returns>返回实名认证次数设置实体</returns>
        public virtual OperationResult GetAuthenticationById(int key)
        {
            try
            {
                // A null result from the key lookup skips the success branch and falls through to
                // QueryNull, just as an exception does.
                var entity = AuthenticationRepository.GetByKey(key);
                if (entity != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), entity);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAuthenticationById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 获取实名认证次数设置列表
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="pagesize">每页大小</param>
        /// <param name="name">查询条件</param>
        /// <returns>返回分页列表</returns>
        public virtual OperationResult GetAuthenticationList(int page, int pagesize, string name)
        {
            try
            {
                var entities = new List<Authentication>();
                #region 根据查询条件
                // A null or empty name returns every record sorted by AddDate, newest first; any
                // other text uses the in-memory search below.
                if (string.IsNullOrEmpty(name))
                {
                    entities = Authentications.OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                else
                {
                    // AsEnumerable loads all records and filters them in memory. A record matches
                    // when its AddDate, formatted as "yy-MM-dd HH:mm:ss", contains the text, or
                    // when its non-null Name does. For example, "12:30" matches records added at
                    // that minute on any day. This branch sorts by Id instead of AddDate.
                    entities = Authentications.AsEnumerable().Where(s => s.AddDate.ToString("yy-MM-dd HH:mm:ss").Contains(name) || (s.Name != null && s.Name.Contains(name))).OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                }
                #endregion

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), entities);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAuthenticationList:" + ex.ToString());
            }
            // Any failure comes back as Error with a fixed message, not as QueryNull.
            return new OperationResult(OperationResultType.Error, "查询失败");
        }


        /// <summary>
        /// 添加实名认证次数设置
        /// </summary>
        /// <param name="model">实名认证次数设置信息</param>
        /// <param name="OperationInfo">操作日志信息</param>
        /// <returns>返回操作信息</returns>
        public virtual OperationResult InsertAuthentication(Authentication model, OperationInfo operation)
        {

            // No try surrounds the insert, so a repository exception reaches the caller without
            // any log being written.
            int result = AuthenticationRepository.Insert(model, true);

            #region 记录日志
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.ValidRegingters;
            log.Category = OperationLogEnum.ValidRegingters;
            log.RoleName = "无";
            // Both outcomes insert a log row before returning, so failed inserts leave a record as
            // well.
            if (result > 0)
            {
                log.Description = "插入InsertAuthentication成功";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "插入InsertAuthentication失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            #endregion


        }


        /// <summary>
        /// 更新实名认证次数设置
        /// </summary>
        /// <param name="model">实名认证次数设置信息</param>
        /// <param name="OperationInfo">操作日志信息</param>
        /// <returns>返回操作信息</returns>
        public virtual OperationResult UpdateAuthentication(Authentication model, OperationInfo operation)
        {


            // The whole entity is passed to the repository, and the returned count decides
            // success, as it does for insert.
            int result = AuthenticationRepository.Update(model, true);

            #region 记录日志
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.ValidRegingters;
            log.Category = OperationLogEnum.ValidRegingters;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "UpdateAuthentication成功";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "UpdateAuthentication失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            #endregion


        }

        /// <summary>
        /// 根据Id更新实名认证次数设置指定属性
        /// </summary>
        /// <param name="key">实名认证次数设置Id</param>
        /// <param name="keyValue">要更新的属性和值</param>
        /// <param name="OperationInfo">操作日志信息</param>
        /// <returns>返回操作信息</returns>
        public virtual OperationResult UpdateAuthentication(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {

            try
            {
                // Single throws when no row has this id, or when several do; the catch then
                // returns an Error result.
                var model = Authentications.Single(s => s.Id == id);
                if (model != null)
                {
                    // The listed property values are applied to the loaded entity, and the result
                    // goes to the entity overload, which performs the write and records the log.
                    var m = model.SetValue(propertys);
                    return UpdateAuthentication(m, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateAuthentication:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());

        }

        /// <summary>
        /// 根据Id删除实名认证次数设置
        /// </summary>
        /// <param name="model">实名认证次数设置实体</param>
        /// <param name="OperationInfo">操作日志信息</param>
        /// <returns>返回操作信息</returns>
        public virtual OperationResult DeleteAuthentication(Authentication model, OperationInfo operation)
        {


            // The entity is deleted directly, and the returned count picks the log description and
            // the result type.
            int result = AuthenticationRepository.Delete(model, true);

            #region 记录日志
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.ValidRegingters;
            log.Category = OperationLogEnum.ValidRegingters;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "DeleteAuthentication成功";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "DeleteAuthentication失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            #endregion


        }

        /// <summary>
        /// All ids are deleted in one repository call and one log row covers the whole list; the
        /// result is Success whenever the returned count is above zero.
        /// </summary>
        public virtual OperationResult DeleteAuthentication(List<int> ids, OperationInfo operation)
        {


            int result = AuthenticationRepository.Delete(ids, true);

            #region 记录日志
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.ValidRegingters;
            log.Category = OperationLogEnum.ValidRegingters;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "DeleteAuthentication成功";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "DeleteAuthentication失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            #endregion


        }


    }
}
