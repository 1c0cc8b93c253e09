using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Site.Models.Web.Request;

namespace MeltaRo.P2P.Site.Models.Background.Account
{
    /// <summary>
    /// 添加/编辑管理员的模型；Id 大于 0 时为编辑
    /// </summary>
    public class AdminModel : RequestBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string RealName { get; set; }
        /// <summary>
        /// This is plain text; AdminAct replaces it with the EncryptionHelper.StringToMD5 output
        /// before saving.
        /// </summary>
        public string Password { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// AdminAct copies Status and StatusNum onto the admin separately.
        /// </summary>
        public AdminStatusEnum Status { get; set; }
        public int StatusNum { get; set; }

        /// <summary>
        /// 操作人 IP
        /// </summary>
        public string Ip { get; set; }
    }
}
