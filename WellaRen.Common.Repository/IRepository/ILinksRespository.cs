/*
 * Declares Links reads: friend links and partners as lists, and one partner by int id.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by LinksRespository.
    /// </summary>
    public interface ILinksRespository : IDependency
    {
        List<Links> GetFriendLinks();
        List<Links> GetPartners();
        Links GetPartnersById(int id);
    }
}
