/*
 * Declares message lookups keyed by type id. One returns a single record for a type and mode pair;
 * the other returns a list for a type alone.
 */
using WellaRen.Common.Application.MessageCore.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.MessageCore
{
   public interface IMessageCoreService : WellaRen.Common.Test.IDependency
    {
          OutputMessageCore GetMessageCoreByTypeIdAndModeId(int typeId, int modeId);

        List<OutputMessageCore> GetMessageCoreByTypeId(int typeId);
    }
}
