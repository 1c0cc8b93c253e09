/*
 * Carries the fields of a back-office module form to ModuleAct.
 */
namespace MeltaRo.P2P.Site.Models.Background.Account
{
    /// <summary>
    /// 添加/编辑后台模块的模型；ParentId 为 null 或 0 时为顶级模块
    /// </summary>
    public class ModuleModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Sort is a string here, unlike the int Sort of the other models.
        /// </summary>
        public string Sort { get; set; }
        public int? ParentId { get; set; }
        public bool IsDeleted { get; set; }
    }
}
