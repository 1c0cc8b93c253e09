/*
 * Declares MessageCore reads by type id. It returns one record when a mode id is also given,
 * otherwise a list.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by MessageCoreRespository.
    /// </summary>
    public interface IMessageCoreRespository : IDependency
    {
        MessageCore GetMessageCoreListByTypeIdAndModeId(int TypeId, int ModeId);
        List<MessageCore> GetMessageCoreListByTypeId(int TypeId);
    }
}
