/*
 * Declares one parameterless read that returns the index base number settings as
 * OutputSetIndexBaseNumber.
 */
using WellaRen.Common.Application.SetIndexBaseNumber.Dto;

namespace WellaRen.Common.Application.SetIndexBaseNumber
{
   public interface ISetIndexBaseNumberService : WellaRen.Common.Test.IDependency
    {
        OutputSetIndexBaseNumber GetBaseNumber();
    }
}
