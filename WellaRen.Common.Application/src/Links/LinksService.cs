/*
 * Reads friend links and partners from the repository, mapping each Models.Links to OutputLinks
 * with AutoMapper. Partners can be read as a list or one by id.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.Links.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Links
{
    /// <summary>
    /// 友情链接与合作伙伴：仓储返回的 Models.Links 映射为 OutputLinks。
    /// </summary>
    public class LinksService : ILinksService
    {
        private ILinksRespository _links;

        public LinksService(ILinksRespository links)
        {
            this._links = links;
        }

        /// <summary>
        /// Registers the map, maps every element and materialises the result with ToList.
        /// </summary>
        public List<OutputLinks> GetFriendLinks()
        {
            Mapper.CreateMap<Models.Links, OutputLinks>();
            return _links.GetFriendLinks().Select(Mapper.Map<Models.Links, OutputLinks>).ToList();
        }

        public List<OutputLinks> GetPartners()
        {
            Mapper.CreateMap<Models.Links, OutputLinks>();
            return _links.GetPartners().Select(Mapper.Map<Models.Links, OutputLinks>).ToList();
        }

        /// <summary>
        /// The single partner the repository returns for this id is mapped to one OutputLinks.
        /// </summary>
        public OutputLinks GetPartnersById(int id)
        {
            Mapper.CreateMap<Models.Links, OutputLinks>();
            return Mapper.Map<Models.Links, OutputLinks>(_links.GetPartnersById(id));
        }
    }
}
