using System.Collections.Generic;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Message;
using MeltaRo.P2P.Data.Model.Settings.Message;
using MeltaRo.P2P.Site.IServices;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// Exported under IMessageSiteService. Every method forwards its arguments to
    /// MessageCoreService unchanged and returns the base result as it stands, so validation and
    /// messages come from the base class.
    /// </summary>
    [Export(typeof(IMessageSiteService))]
    class MessageSiteService : MessageCoreService, IMessageSiteService
    {
        /// <summary>
        /// 根据类型、方式获取内容
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="modeId"></param>
        /// <returns></returns>
        public OperationResult GetMessageCoreByTypeIdAndModeId(int typeId, int modeId)
        {
            // Looks up the template for one message type and one delivery mode (email, SMS and so
            // on).
            return base.GetMessageCoreByTypeIdAndModeId(typeId, modeId);
        }

        /// <summary>
        /// 根据类型、方式获取内容
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="modeIds"></param>
        /// <returns></returns>
        public OperationResult GetMessageCoreByTypeIdAndModeIds(int typeId, List<int?> modeIds)
        {
            // The mode ids are nullable, so the list can include null entries; how a null entry
            // matches is decided by the base query.
            return base.GetMessageCoreByTypeIdAndModeIds(typeId, modeIds);
        }

        /// <summary>
        /// 获取消息类型列表
        /// </summary>
        /// <returns></returns>
        public OperationResult GetMessageTypeList()
        {
            return base.GetMessageTypeList();
        }

        /// <summary>
        /// 获取消息方式列表
        /// </summary>
        /// <returns></returns>
        public OperationResult GetMessageMode()
        {
            return base.GetMessageMode();
        }

        /// <summary>
        /// 获取消息模板列表
        /// </summary>
        /// <returns></returns>
        public OperationResult GetMessageCoreList()
        {
            return base.GetMessageCoreList();
        }
        /// <summary>
        /// 更改启用状态
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UpdateIsEnable(MessageCore model)
        {
            // The whole model is passed in, and the base method decides which field holds the new
            // enabled state.
            return base.UpdateIsEnable(model);
        }

        /// <summary>
        /// 根据id获取消息模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetMessageCoreById(int id)
        {
            return base.GetMessageCoreById(id);
        }

        /// <summary>
        /// 根据id获取消息类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetMessageTypeById(int id)
        {
            return base.GetMessageTypeById(id);
        }

        /// <summary>
        /// 编辑消息模板
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UpdateMessageCore(MessageCore model)
        {
            // Edits a template; the email and SMS settings are saved separately through the
            // configuration methods below.
            return base.UpdateMessageCore(model);
        }

        /// <summary>
        /// 根据Id读取邮件配置信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetEmailConfigurationById(int id)
        {
            return base.GetEmailConfigurationById(id);
        }

        /// <summary>
        /// 编辑邮件配置信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UpdateEmailConfiguration(EmailConfiguration model)
        {
            // Saves the email configuration record as given, with no checks here.
            return base.UpdateEmailConfiguration(model);
        }

        /// <summary>
        /// 根据Id读取短信配置信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetSMSConfigurationById(int id)
        {
            return base.GetSMSConfigurationById(id);
        }

        /// <summary>
        /// 编辑短信配置信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UpdateSMSConfiguration(SMSConfiguration model)
        {
            // Saves the SMS configuration record as given, with no checks here.
            return base.UpdateSMSConfiguration(model);
        }
        
    }
}
