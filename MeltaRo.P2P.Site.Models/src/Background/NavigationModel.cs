/*
 * Carries a front-site navigation item's form fields. Inheriting RequestBase adds the shared
 * request fields, including OperationTime.
 */
using MeltaRo.P2P.Site.Models.Web.Request;

namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 前台导航菜单的添加/编辑模型；OperationTime 作为添加时间保存
    /// </summary>
    public class NavigationModel : RequestBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// Unlike ModuleModel, Sort here is an int.
        /// </summary>
        public int Sort { get; set; }
        public int? ParentId { get; set; }
        public bool IsDeleted { get; set; }
    }
}
