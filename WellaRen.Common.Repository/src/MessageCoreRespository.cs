/*
 * Repository for message core data keyed by a message type id and a mode id: one method returns a
 * single entry for a type and mode pair, the other returns every entry of a type.
 */
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class MessageCoreRespository : Repository<MessageCore>, IMessageCoreRespository, IDependency
    {
        /// <summary>
        /// 根据消息类型ID和方式ID查找消息核心数据
        /// </summary>
        /// <param name="TypeId"></param>
        /// <param name="ModeId"></param>
        /// <returns></returns>
        public MessageCore GetMessageCoreListByTypeIdAndModeId(int TypeId, int ModeId)
        {
            // No ordering is applied, so if several rows share this type and mode, this code does
            // not fix which one FirstOrDefault returns; null when none match.
            MessageCore messageCore = GetQuery().Where(m => m.TypeId == TypeId && m.ModeId == ModeId).FirstOrDefault();
            return messageCore;
        }

        /// <summary>
        /// 根据消息类型ID查找消息核心数据
        /// </summary>
        /// <param name="TypeId"></param>
        /// <returns></returns>
        public List<MessageCore> GetMessageCoreListByTypeId(int TypeId)
        {
            List<MessageCore> messageCore = GetQuery().Where(m => m.TypeId == TypeId).ToList();
            return messageCore;
        }
    }
}
