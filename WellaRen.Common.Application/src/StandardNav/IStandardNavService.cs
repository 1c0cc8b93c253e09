/*
 * Declares one read, the navigation entries for the type given by an int id.
 */
using WellaRen.Common.Application.StandardNav.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.StandardNav
{
   public interface IStandardNavService : WellaRen.Common.Test.IDependency
    {
        List<OutputStandardNav> GetAllNavByType(int id);
    }
}
