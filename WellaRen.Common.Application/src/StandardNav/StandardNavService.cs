/*
 * Lists the navigation entries of one type from IStandardNavRepository, copying each into
 * OutputStandardNav after registering that map.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.StandardNav.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.StandardNav
{
    /// <summary>
    /// 导航菜单：按菜单类型读取。
    /// </summary>
    public class StandardNavService : IStandardNavService
    {
        private IStandardNavRepository _nav;

        public StandardNavService(IStandardNavRepository nav)
        {
            this._nav = nav;
        }

        public List<OutputStandardNav> GetAllNavByType(int id)
        {
            Mapper.CreateMap<Models.StandardNav, OutputStandardNav>();
            // id is handed to the repository's by-type lookup, and ToList maps every returned
            // entry before the list is returned.
            return _nav.GetAllNavByType(id).Select(Mapper.Map<Models.StandardNav, OutputStandardNav>).ToList();
        }
    }
}
