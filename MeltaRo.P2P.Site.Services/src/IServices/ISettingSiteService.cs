/*
 * Declares the site-level contract for maintaining system settings: basic settings, SysSetting
 * rows, site info, and the standard navigation, agreement, prompt, online customer and pay
 * records. Every member reports through OperationResult rather than returning entities directly.
 * Most record kinds follow the same set of members: a paged list with an optional name filter, an
 * insert, an update and a get by id. Deletion is declared only for SysSetting rows, prompts,
 * online customers and pay entries.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Settings;

namespace MeltaRo.P2P.Site.IServices
{
    public interface ISettingSiteService
    {
        OperationResult SettingAct(BasicSettings model);

        OperationResult GetSettingItemById(int key);

        /// <summary>
        /// Filters SysSetting rows with a caller-supplied expression before paging, unlike the
        /// other list members, which take only a name.
        /// </summary>
        OperationResult GetSysSettingList(Expression<Func<SysSetting, bool>> where, int pageIndex, int pageSize);

        /// <summary>
        /// The isSave flag defaults to true and is shared by the SysSetting update, add and delete
        /// members. The propertys list names the fields to change on the row with the given id.
        /// </summary>
        OperationResult UpdateSysSetting(int id, List<UpdateProperty> propertys, bool isSave = true);

        OperationResult UpdateSysSetting(SysSetting model, bool isSave = true);

        OperationResult AddSysSetting(SysSetting model, bool isSave = true);

        OperationResult DelSysSetting(int id, bool isSave = true);

        OperationResult DelSysSetting(IEnumerable<int> ids, bool isSave = true);

        OperationResult GetSysSettingById(int id);

        OperationResult GetSetWebInfoList();

        OperationResult UpdateSetWebInfo(SetWebInfo m);

        OperationResult GetStandardNavList(int pageIndex, int pageSize, string name = "");

        OperationResult StandardNavInsert(StandardNav model);

        OperationResult StandardNavUpdate(StandardNav model);

        OperationResult GetStandardNavById(int id);

        OperationResult GetStandardAgrementById(int id);

        OperationResult StandardAgrementInsert(StandardAgrement model);

        OperationResult StandardAgrementUpdate(StandardAgrement model);

        /// <summary>
        /// Unlike the other standard lists, this one defaults to page 1 with 15 rows.
        /// </summary>
        OperationResult GetStandardAgrementList(int pageIndex = 1, int pageSize = 15, string name = "");

        OperationResult GetStandardPromptList(int pageIndex, int pageSize, string name = "");

        OperationResult StandardPromptInsert(StandardPrompt model);

        OperationResult StandardPromptUpdate(StandardPrompt model);

        OperationResult GetStandardPromptById(int id);

        OperationResult StandardPromptDelete(int id);

        OperationResult GetStandardOnlineCustomerList(int pageIndex, int pageSize, string name = "");

        OperationResult StandardOnlineCustomerInsert(StandardOnlineCustomer model);

        OperationResult StandardOnlineCustomerUpdate(StandardOnlineCustomer model);

        OperationResult GetStandardOnlineCustomerById(int id);

        OperationResult OnlineCustomerDelete(int id);

        OperationResult GetStandardPayList(int pageIndex, int pageSize, string name = "");

        OperationResult StandardPayInsert(StandardPay model);

        OperationResult StandardPayUpdate(StandardPay model);

        OperationResult GetStandardPayById(int id);

        OperationResult StandardPayDelete(int id);
    }
}
