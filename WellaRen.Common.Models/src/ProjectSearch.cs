/*
 * Stores one search key string per row, identified by Id.
 */
namespace WellaRen.Common.Models
{
    public partial class ProjectSearch
    {
        public int Id { get; set; }
        public string SerachKey { get; set; }
    }
}
