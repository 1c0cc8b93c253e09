/*
 * Pairs an Id with a Content string using auto-implemented properties.
 */
namespace MeltaRo.P2P.Site.Models
{
    public class UEditorModel
    {
        public string Id { get; set; }
        public string Content { get; set; }
    }
}
