/*
 * Reads footer links from the repository as Models.FootPage and maps each to OutputFootPage with
 * AutoMapper. It offers a full list and a list filtered by an id.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.FootPage.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.FootPage
{
    /// <summary>
    /// 页脚链接：仓储返回的 Models.FootPage 映射为 OutputFootPage。
    /// </summary>
    public class FootPageService : IFootPageService
    {
        private IFootPageRespository _footPage;

        public FootPageService(IFootPageRespository footPage)
        {
            this._footPage = footPage;
        }

        public List<OutputFootPage> GetAllFootPage()
        {
            Mapper.CreateMap<Models.FootPage, OutputFootPage>();
            return _footPage.GetAllFootPage().Select(Mapper.Map<Models.FootPage, OutputFootPage>).ToList();
        }

        /// <summary>
        /// The id goes to the repository's sort-based query. Each result is then mapped and
        /// collected as in GetAllFootPage.
        /// </summary>
        public List<OutputFootPage> GetAllFootPageBySort(int id)
        {
            Mapper.CreateMap<Models.FootPage, OutputFootPage>();
            return _footPage.GetAllFootPageBySort(id).Select(Mapper.Map<Models.FootPage, OutputFootPage>).ToList();
        }
    }
}
