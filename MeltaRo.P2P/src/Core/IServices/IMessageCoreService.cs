/*
 * Reads and updates message cores, message types and modes, plus the email and SMS configuration
 * records, with every result wrapped in an OperationResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.Message;
using MeltaRo.P2P.Data.Model.Settings.Message;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IMessageCoreService
    {
        OperationResult GetMessageCoreByTypeIdAndModeId(int typeId, int modeId);

        /// <summary>
        /// Does the same lookup as the single-mode overload but across several mode ids, and the
        /// list may hold null entries because it is typed int?.
        /// </summary>
        OperationResult GetMessageCoreByTypeIdAndModeIds(int typeId, List<int?> modeIds);

        OperationResult GetMessageCoreList();

        OperationResult GetMessageTypeList();

        OperationResult GetMessageMode();

        /// <summary>
        /// Takes a whole MessageCore, as UpdateMessageCore does.
        /// </summary>
        OperationResult UpdateIsEnable(MessageCore model);

        OperationResult GetMessageCoreById(int id);

        OperationResult GetMessageTypeById(int id);

        OperationResult UpdateMessageCore(MessageCore model);

        OperationResult GetEmailConfigurationById(int id);

        OperationResult UpdateEmailConfiguration(EmailConfiguration model);

        OperationResult GetSMSConfigurationById(int id);

        OperationResult UpdateSMSConfiguration(SMSConfiguration model);
    }
}
