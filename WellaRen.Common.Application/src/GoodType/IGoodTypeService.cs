/*
 * Declares a single parameterless read that returns the good types as an OutputGoodType list.
 */
using WellaRen.Common.Application.GoodType.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.GoodType
{
    public interface IGoodTypeService : IDependency
    {
        List<OutputGoodType> GetAllGoodTypes();
    }
}
