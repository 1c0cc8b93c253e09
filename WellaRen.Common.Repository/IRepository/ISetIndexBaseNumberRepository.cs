/*
 * Declares one parameterless read returning a single SetIndexBaseNumber record.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by SetIndexBaseNumberRepository.
    /// </summary>
    public interface ISetIndexBaseNumberRepository : IDependency
    {
        SetIndexBaseNumber GetBaseNumber();
    }
}
