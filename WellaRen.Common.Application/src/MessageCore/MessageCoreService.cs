/*
 * Reads message templates from the repository, either one by type and sending mode or all of one
 * type, and maps them to OutputMessageCore. The enums RuleType and FeeType supply the ints. For
 * example, (int)RuleType.Messaging and (int)FeeType.Free are both 1.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.MessageCore.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.MessageCore
{
    /// <summary>
    /// 消息模板：按类型（RuleType）与发送方式（FeeType）读取。
    /// </summary>
    public class MessageCoreService : IMessageCoreService
    {
        private IMessageCoreRespository _messageCore;

        public MessageCoreService(IMessageCoreRespository messageCore)
        {
            this._messageCore = messageCore;
        }

        /// <summary>
        /// The repository method has List in its name, but its result is mapped as a single
        /// Models.MessageCore.
        /// </summary>
        public OutputMessageCore GetMessageCoreByTypeIdAndModeId(int typeId, int modeId)
        {
            Mapper.CreateMap<Models.MessageCore, OutputMessageCore>();
            return Mapper.Map<Models.MessageCore, OutputMessageCore>(_messageCore.GetMessageCoreListByTypeIdAndModeId(typeId, modeId));
        }

        /// <summary>
        /// Maps every template of the given type into a list.
        /// </summary>
        public List<OutputMessageCore> GetMessageCoreByTypeId(int typeId)
        {
            Mapper.CreateMap<Models.MessageCore, OutputMessageCore>();
            return _messageCore.GetMessageCoreListByTypeId(typeId).Select(Mapper.Map<Models.MessageCore, OutputMessageCore>).ToList();
        }
    }
}
