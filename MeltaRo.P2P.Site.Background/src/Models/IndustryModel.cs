namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 项目分类列表的一行
    /// </summary>
    public class IndustryModel
    {
        public int Id { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string IndustryTypeName { get; set; }

        /// <summary>
        /// 上级分类名称
        /// </summary>
        public string FName { get; set; }
    }
}
