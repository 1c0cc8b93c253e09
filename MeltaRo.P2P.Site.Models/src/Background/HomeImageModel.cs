/*
 * Defines two carousel-image form models, one for the website and one for the app. They share
 * every field except Terminal, which only the website model has.
 */
namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 网站轮播图的添加/编辑模型；Terminal 保存为 TerminalNum
    /// </summary>
    public class HomeImageModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int Terminal { get; set; }
        /// <summary>
        /// BackColor is free text, and nothing in this type checks its format.
        /// </summary>
        public string BackColor { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Place is an int position code whose values this type does not define.
        /// </summary>
        public int Place { get; set; }
        public string Ip { get; set; }
    }

    /// <summary>
    /// App 轮播图的添加/编辑模型（没有终端字段）
    /// </summary>
    public class AppHomeImagesModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string BackColor { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Keep these fields in step with HomeImageModel when a column is added to both forms.
        /// </summary>
        public int Place { get; set; }
        public string Ip { get; set; }
    }
}
