/*
 * Records a search by copying InputProjectSearch into Models.ProjectSearch by property name, after
 * registering that map, and returns the repository's insert result.
 */
using AutoMapper;
using WellaRen.Common.Application.ProjectSearch.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ProjectSearch
{
    /// <summary>
    /// 项目搜索记录。
    /// </summary>
    public class ProjectSearchService : IProjectSearchService
    {
        private IProjectSearchRespository _search;

        public ProjectSearchService(IProjectSearchRespository search)
        {
            this._search = search;
        }

        public bool InsertSearch(InputProjectSearch ps)
        {
            Mapper.CreateMap<InputProjectSearch, Models.ProjectSearch>();
            // SerachKey is copied only to a model property with the same name.
            return _search.InsertSearch(Mapper.Map<InputProjectSearch, Models.ProjectSearch>(ps));
        }
    }
}
