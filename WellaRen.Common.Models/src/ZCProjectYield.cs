namespace WellaRen.Common.Models
{
    /// <summary>
    /// 项目收益. Nothing reads a column of it yet, so only the key is mapped.
    /// </summary>
    public partial class ZCProjectYield
    {
        public int Id { get; set; }
    }
}
