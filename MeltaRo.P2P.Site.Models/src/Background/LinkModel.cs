/*
 * Carries a link's form fields, with the requesting IP, to the service that saves the link.
 */
namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 友情/合作链接的添加/编辑模型
    /// </summary>
    public class LinkModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// IsFirst is a plain flag, and nothing here limits how many links set it.
        /// </summary>
        public bool IsFirst { get; set; }
        public string HBContent { get; set; }
        public int Type { get; set; }
        public string Ip { get; set; }
    }
}
