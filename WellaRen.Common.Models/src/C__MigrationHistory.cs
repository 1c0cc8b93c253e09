/*
 * Plain record of one migration entry: a string id, a model held as raw bytes and a product
 * version string.
 */
namespace WellaRen.Common.Models
{
    public partial class C__MigrationHistory
    {
        public string MigrationId { get; set; }
        public byte[] Model { get; set; }
        public string ProductVersion { get; set; }
    }
}
