/*
 * Declares a service contract that has no members.
 */
using System.Linq;
using MeltaRo.P2P.Data.Model.Auths;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IAuthsCoreService
    {
    }
}
