/*
 * Carries an article from ContentService to its callers and back again:
 * UpdateTotalNum(OutputContent) maps it onto a new Models.Content. Its property names must
 * therefore stay matched to the model's in both directions.
 */
using System;

namespace WellaRen.Common.Application.Content.Dto
{
    /// <summary>
    /// Output shape for Models.Content, copied to and from it by property name.
    /// </summary>
    public class OutputContent
    {
        public int CheckStatus { get; set; }
        public Guid Id { get; set; }
        public int ContentCategoryId { get; set; }
        public string Title { get; set; }
        public string ContentInfo { get; set; }
        public int Status { get; set; }
        public int Sort { get; set; }
        public int Terminal { get; set; }
        public string Url { get; set; }
        public string Img { get; set; }
        public string Author { get; set; }
        /// <summary>
        /// Raised by one in place by ContentService.UpdateTotalNum(OutputContent) before it is
        /// written back.
        /// </summary>
        public int TotalNum { get; set; }
        public string Key { get; set; }
        public string KeyWords { get; set; }
        public string Description { get; set; }
        public string SeoTitle { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
    }
}
