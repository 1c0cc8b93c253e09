using System.Collections.Generic;
using MeltaRo.P2P.Data.Model.Admins;

namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 每个页面共用的数据（布局页的菜单）
    /// </summary>
    public class GlobalModel
    {
        /// <summary>
        /// 一级菜单模块
        /// </summary>
        public List<Module> ParentModules { get; set; }
    }
}
