using System.Collections.Generic;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Message;
using MeltaRo.P2P.Data.Model.Settings.Message;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IMessageSiteService
    {
        /// <summary>
        /// 根据类型、方式获取内容
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="modeId"></param>
        /// <returns></returns>
        OperationResult GetMessageCoreByTypeIdAndModeId(int typeId, int modeId);

        /// <summary>
        /// 根据类型、方式获取内容
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="modeIds"></param>
        /// <returns></returns>
        OperationResult GetMessageCoreByTypeIdAndModeIds(int typeId, List<int?> modeIds);

        /// <summary>
        /// 获取消息类型列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetMessageTypeList();

        /// <summary>
        /// 获取消息方式列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetMessageMode();

        /// <summary>
        /// 获取消息模板列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetMessageCoreList();

        /// <summary>
        /// 更改启用状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateIsEnable(MessageCore model);

        /// <summary>
        /// 根据id获取消息模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetMessageCoreById(int id);

        /// <summary>
        /// 根据id获取消息类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetMessageTypeById(int id);

        /// <summary>
        /// 编辑消息模板
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateMessageCore(MessageCore model);

        /// <summary>
        /// 根据Id读取邮件配置信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetEmailConfigurationById(int id);

        /// <summary>
        /// 编辑邮件配置信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateEmailConfiguration(EmailConfiguration model);

        /// <summary>
        /// 根据Id读取短信配置信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetSMSConfigurationById(int id);

        /// <summary>
        /// 编辑短信配置信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateSMSConfiguration(SMSConfiguration model);
    }
}
