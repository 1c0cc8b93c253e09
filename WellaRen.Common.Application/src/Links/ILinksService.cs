/*
 * Declares reads of friend links and of partners, both as lists, plus a single partner lookup by
 * id.
 */
using WellaRen.Common.Application.Links.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Links
{
    public interface ILinksService : WellaRen.Common.Test.IDependency
    {
        List<OutputLinks> GetFriendLinks();
        List<OutputLinks> GetPartners();
        OutputLinks GetPartnersById(int id);
    }
}
