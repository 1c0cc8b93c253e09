/*
 * Gives callers read and update access to message settings, message types, message modes, and
 * email and SMS configuration, each through a repository that MEF injects into a protected
 * property. The public IQueryable properties pass each repository's Entities through unchanged,
 * and most lookup methods query through them. Every method wraps its repository call in a try
 * block and returns an OperationResult: Success, with the data attached for reads, when something
 * is found or updated. Otherwise it returns QueryNull. An empty result, a zero update count and a
 * caught exception all end in that same QueryNull, and the exception is only written to
 * Logger.Debug. Composition must fill the imports before any member is used, or the repository
 * properties are still null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Core.IServices;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.IServices.Message;
using MeltaRo.P2P.Data.Model.Message;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Settings.Message;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Core.Services
{
    public class MessageCoreService : CoreServiceBase, ICoreServiceBase, IMessageCoreService
    {
        /// <summary>
        /// Set by MEF composition through the non-public setter; it stays null until the container
        /// has satisfied this import.
        /// </summary>
        [Import]
        protected IMessageTypesRepository MessageTypesRepository
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the repository's query without running it, so each enumeration goes back to the
        /// store, and callers can add filters before it executes.
        /// </summary>
        public IQueryable<MessageTypes> MessageTypes
        {
            get
            {
                return MessageTypesRepository.Entities;
            }
        }

        /// <summary>
        /// Backs the MessageCore property and the read and update methods for message settings
        /// below.
        /// </summary>
        [Import]
        protected IMessageCoreRepository MessageCoreRepository
        {
            get;
            set;
        }

        public IQueryable<MessageCore> MessageCore
        {
            get
            {
                return MessageCoreRepository.Entities;
            }
        }

        /// <summary>
        /// Injected by MEF, like the other repositories; GetMessageMode reads from it.
        /// </summary>
        [Import]
        protected IMessageModeRepository MessageModeRepository
        {
            get;
            set;
        }

        public IQueryable<MessageMode> MessageMode
        {
            get
            {
                return MessageModeRepository.Entities;
            }
        }

        /// <summary>
        /// Injected by MEF; the email configuration lookup and update go through it.
        /// </summary>
        [Import]
        protected IEmailConfigurationRepository EmailConfigurationRepository
        {
            get;
            set;
        }

        public IQueryable<EmailConfiguration> EmailConfiguration
        {
            get
            {
                return EmailConfigurationRepository.Entities;
            }
        }

        /// <summary>
        /// Injected by MEF; the SMS configuration lookup and update go through it.
        /// </summary>
        [Import]
        protected ISMSConfigurationRepository SMSConfigurationRepository
        {
            get;
            set;
        }

        public IQueryable<SMSConfiguration> SMSConfiguration
        {
            get
            {
                return SMSConfigurationRepository.Entities;
            }
        }

        /// <summary>
        /// Returns one message setting matching both ids, or QueryNull when none matches.
        /// FirstOrDefault with no ordering means that, if several rows share the same type and
        /// mode, which one comes back is not fixed.
        /// </summary>
        public OperationResult GetMessageCoreByTypeIdAndModeId(int typeId, int modeId)
        {
            try
            {
                //获取指定信息类型及指定信息模式
                var MessageCoreList = MessageCore.FirstOrDefault(m => m.ModeId == modeId && m.TypeId == typeId);
                // Null here means no row matched, so control falls through to the shared QueryNull
                // return.
                if (MessageCoreList != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), MessageCoreList);
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging, so callers see the same QueryNull as a
                // plain miss.
                Logger.Debug("GetMessageCoreByTypeIdAndModeId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Filters to one type and any mode in modeIds. For example, typeId 3 and modeIds {1, 2}
        /// return every row whose TypeId is 3 and whose ModeId is 1 or 2. An empty modeIds list
        /// matches nothing and yields QueryNull.
        /// </summary>
        public OperationResult GetMessageCoreByTypeIdAndModeIds(int typeId, List<int?> modeIds)
        {
            try
            {
                //获取指定信息类型及指定信息模式
                List<MessageCore> MessageCorelist = MessageCore.Where(m => modeIds.Contains(m.ModeId) && m.TypeId == typeId).ToList();
                // Only a non-empty list counts as success; an empty list gives QueryNull rather
                // than Success with no items.
                if (MessageCorelist.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), MessageCorelist);
                }
            }
            catch (Exception ex)
            {

                Logger.Debug("GetMessageCoreByTypeIdAndModeIds" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Loads every message setting into memory with no filter; a table with no rows gives
        /// QueryNull.
        /// </summary>
        public OperationResult GetMessageCoreList()
        {
            try
            {
                //获取消息设置列表
                var MessageCoreList = MessageCore.ToList();
                if (MessageCoreList.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), MessageCoreList);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetMessageCoreList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Reads the repository's Entities directly, the same source the MessageTypes property
        /// exposes.
        /// </summary>
        public OperationResult GetMessageTypeList()
        {
            try
            {
                //获取消息类型列表
                var MessageCoreList = MessageTypesRepository.Entities.ToList();
                if (MessageCoreList.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), MessageCoreList);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetMessageTypeList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Returns all message modes as a list, or QueryNull when the table is empty or the query
        /// throws.
        /// </summary>
        public OperationResult GetMessageMode()
        {
            try
            {
                //获取消息模式
                var MessageModeList = MessageModeRepository.Entities.ToList();
                if (MessageModeList.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), MessageModeList);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetMessageMode" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }




        /// <summary>
        /// Saves the whole model through the repository's Update, not just an enable flag, so every
        /// field on the passed entity is written.
        /// </summary>
        public OperationResult UpdateIsEnable(MessageCore model)
        {
            try
            {
                //更新实体
                int IsSuccess = MessageCoreRepository.Update(model);
                // Treats a positive count from Update as success. Zero counts as a failure but is
                // reported as QueryNull, the same code the read methods use for a miss.
                if (IsSuccess > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateIsEnable" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Looks up a single message setting by key. The local variable shadows the MessageCore
        /// property, so inside this method the name means the fetched entity.
        /// </summary>
        public OperationResult GetMessageCoreById(int id)
        {
            try
            {
                //通过MessageCoreId获取消息设置
                var MessageCore = MessageCoreRepository.GetByKey(id);
                if (MessageCore != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), MessageCore);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetMessageCoreById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Looks up by key through GetByKey rather than the IQueryable property; null gives
        /// QueryNull.
        /// </summary>
        public OperationResult GetMessageTypeById(int id)
        {
            try
            {
                //通过MessageTypeId获取消息类型
                var MessageType = MessageTypesRepository.GetByKey(id);
                if (MessageType != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), MessageType);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetMessageTypeById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Makes the same repository Update call as UpdateIsEnable, with the same rule that a count
        /// above zero is success.
        /// </summary>
        public OperationResult UpdateMessageCore(MessageCore model)
        {
            try
            {
                //更新实体
                int IsSuccess = MessageCoreRepository.Update(model);
                if (IsSuccess > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateMessageCore" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// The local EmailConfiguration hides the property of the same name for the rest of this
        /// method.
        /// </summary>
        public OperationResult GetEmailConfigurationById(int id)
        {
            try
            {
                //通过EmailConfigurationId获取邮件设置
                var EmailConfiguration = EmailConfigurationRepository.GetByKey(id);
                if (EmailConfiguration != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), EmailConfiguration);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetEmailConfigurationById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Success carries no data; a count of zero or a caught exception both return QueryNull.
        /// </summary>
        public OperationResult UpdateEmailConfiguration(EmailConfiguration model)
        {
            try
            {
                //更新实体
                int IsSuccess = EmailConfigurationRepository.Update(model);
                if (IsSuccess > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateEmailConfiguration" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// The local SMSConfiguration hides the property of the same name; a null key lookup gives
        /// QueryNull.
        /// </summary>
        public OperationResult GetSMSConfigurationById(int id)
        {
            try
            {
                //通过SMSConfigurationId获取短信设置
                var SMSConfiguration = SMSConfigurationRepository.GetByKey(id);
                if (SMSConfiguration != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), SMSConfiguration);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSMSConfigurationById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// Follows the same pattern as the other updates: a count above zero is Success, and
        /// anything else, including an exception, is QueryNull.
        /// </summary>
        public OperationResult UpdateSMSConfiguration(SMSConfiguration model)
        {
            try
            {
                //更新实体
                int IsSuccess = SMSConfigurationRepository.Update(model);
                if (IsSuccess > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateSMSConfiguration" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }
    }
}
