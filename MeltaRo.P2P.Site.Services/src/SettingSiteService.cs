/*
 * Gives the site layer access to platform settings by deriving from SettingCoreService and
 * exposing its operations through ISettingSiteService. Only SettingAct adds logic of its own: it
 * hashes a supplied password, attributes the change to a fixed platform operator and chooses
 * update or insert from the Id. The remaining methods forward their arguments to base class
 * members, mostly of the same name, with GetSetWebInfoList fixing the paging values itself. Each
 * method returns an OperationResult, so callers read success or failure from that object.
 */
using System.ComponentModel.Composition;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Settings;
using MeltaRo.P2P.Site.IServices;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// The MEF Export attribute registers this class under the ISettingSiteService contract, so
    /// consumers obtain it through composition even though the class itself is internal.
    /// </summary>
    [Export(typeof(ISettingSiteService))]
    internal class SettingSiteService : SettingCoreService, ISettingSiteService
    {
        public OperationResult SettingAct(BasicSettings model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                // Every call is recorded as operator 1, with the platform system name as both user
                // name and real name and the IP from CombHelper.GetIP, whoever actually triggers
                // it.
                var op = new OperationInfo() { OperationUser = 1, Ip = CombHelper.GetIP(), UserName = "平台系统", RealName = "平台系统" };
                // A null or empty Pwd is left as it is, while a non-empty one is replaced by its
                // MD5 string; the model is changed in place, so the caller's object holds the hash
                // afterwards.
                if (!string.IsNullOrEmpty(model.Pwd)) model.Pwd = EncryptionHelper.StringToMD5(model.Pwd);
                // An Id of zero or below counts as a new record: Id 0 goes to InsertBasicSettings,
                // while Id 5 goes to UpdateBasicSettings.
                if (model.Id > 0)
                {
                    return base.UpdateBasicSettings(model, op);
                }
                else
                {
                    return base.InsertBasicSettings(model, op);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed argument check on a null model, is logged at
                // Debug level and falls through to the ParamError result below instead of
                // propagating.
                Logger.Debug("SettingAct:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParamError, OperationResultType.ParamError.ToDescription(), "操作失败");
        }



        /// <summary>
        /// Forwards to GetSettingById, a base member whose name differs from this one.
        /// </summary>
        public OperationResult GetSettingItemById(int key)
        {
            OperationResult R = base.GetSettingById(key);
            return R;
        }

        public OperationResult GetSysSettingList(Expression<Func<SysSetting, bool>> where, int pageIndex, int pageSize)
        {
            return base.GetSysSettingList(where, pageIndex, pageSize);
        }

        /// <summary>
        /// This overload sends a list of individual property changes for the given id, while the
        /// next one sends a whole SysSetting model; both pass isSave through unchanged.
        /// </summary>
        public OperationResult UpdateSysSetting(int id, List<UpdateProperty> propertys, bool isSave = true)
        {
            return base.UpdateSysSetting(id, propertys, isSave);
        }

        public OperationResult UpdateSysSetting(SysSetting model, bool isSave = true)
        {
            return base.UpdateSysSetting(model, isSave);
        }

        public OperationResult AddSysSetting(SysSetting model, bool isSave = true)
        {
            return base.AddSysSetting(model, isSave);
        }

        public OperationResult DelSysSetting(int id, bool isSave = true)
        {
            return base.DelSysSetting(id, isSave);
        }

        /// <summary>
        /// Deletes several records in one call; the overload above does the same for a single id.
        /// </summary>
        public OperationResult DelSysSetting(IEnumerable<int> ids, bool isSave = true)
        {
            return base.DelSysSetting(ids, isSave);
        }

        public OperationResult GetSysSettingById(int id)
        {
            return base.GetSysSettingById(id);
        }

        /// <summary>
        /// Asks the base list for page 1 with a page size of 1, so only the first web-info entry is
        /// requested.
        /// </summary>
        public OperationResult GetSetWebInfoList()
        {
            return base.GetSetWebInfoList(pageIndex: 1, pagesize: 1);
        }

        public OperationResult UpdateSetWebInfo(SetWebInfo m)
        {
            return base.UpdateSetWebInfo(m);
        }


        public OperationResult GetStandardNavList(int pageIndex, int pageSize, string name = "")
        {
            return base.GetStandardNavList(pageIndex, pageSize, name);
        }

        public OperationResult StandardNavInsert(StandardNav model)
        {
            return base.StandardNavInsert(model);
        }

        public OperationResult StandardNavUpdate(StandardNav model)
        {
            return base.StandardNavUpdate(model);
        }

        public OperationResult GetStandardNavById(int id)
        {
            return base.GetStandardNavById(id);
        }

        public OperationResult GetStandardAgrementById(int id)
        {
            return base.GetStandardAgrementById(id);
        }

        public OperationResult StandardAgrementInsert(StandardAgrement model)
        {
            return base.StandardAgrementInsert(model);
        }

        public OperationResult StandardAgrementUpdate(StandardAgrement model)
        {
            return base.StandardAgrementUpdate(model);
        }

        /// <summary>
        /// Unlike the other list methods here, paging defaults to page 1 with 15 items when the
        /// caller omits it.
        /// </summary>
        public OperationResult GetStandardAgrementList(int pageIndex = 1, int pageSize = 15, string name = "")
        {
            return base.GetStandardAgrementList(pageIndex, pageSize, name);
        }

        public OperationResult GetStandardPromptList(int pageIndex, int pageSize, string name = "")
        {
            return base.GetStandardPromptList(pageIndex, pageSize, name);
        }

        public OperationResult StandardPromptInsert(StandardPrompt model)
        {
            return base.StandardPromptInsert(model);
        }

        public OperationResult StandardPromptUpdate(StandardPrompt model)
        {
            return base.StandardPromptUpdate(model);
        }

        public OperationResult GetStandardPromptById(int id)
        {
            return base.GetStandardPromptById(id);
        }
        public OperationResult StandardPromptDelete(int id)
        {
            return base.StandardPromptDelete(id);
        }

        public OperationResult GetStandardOnlineCustomerList(int pageIndex, int pageSize, string name = "")
        {
            return base.GetStandardOnlineCustomerList(pageIndex, pageSize, name);
        }

        public OperationResult StandardOnlineCustomerInsert(StandardOnlineCustomer model)
        {
            return base.StandardOnlineCustomerInsert(model);
        }

        public OperationResult StandardOnlineCustomerUpdate(StandardOnlineCustomer model)
        {
            return base.StandardOnlineCustomerUpdate(model);
        }

        public OperationResult GetStandardOnlineCustomerById(int id)
        {
            return base.GetStandardOnlineCustomerById(id);
        }

        public OperationResult OnlineCustomerDelete(int id)
        {
            return base.OnlineCustomerDelete(id);
        }

        public OperationResult GetStandardPayList(int pageIndex, int pageSize, string name = "")
        {
            return base.GetStandardPayList(pageIndex, pageSize, name);
        }

        public OperationResult StandardPayInsert(StandardPay model)
        {
            return base.StandardPayInsert(model);
        }

        public OperationResult StandardPayUpdate(StandardPay model)
        {
            return base.StandardPayUpdate(model);
        }

        public OperationResult GetStandardPayById(int id)
        {
            return base.GetStandardPayById(id);
        }

        /// <summary>
        /// As with the other Standard groups, payment records are passed to base calls that take no
        /// OperationInfo, unlike the basic settings handled by SettingAct.
        /// </summary>
        public OperationResult StandardPayDelete(int id)
        {
            return base.StandardPayDelete(id);
        }

    }
}
