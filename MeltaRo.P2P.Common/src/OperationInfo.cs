namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 操作人信息，写操作日志时转为日志实体
    /// </summary>
    public class OperationInfo
    {
        /// <summary>
        /// 操作人Id
        /// </summary>
        public int OperationUser { get; set; }

        /// <summary>
        /// 操作人登录名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 真实姓名
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName { get; set; }

        /// <summary>
        /// 操作人ip
        /// </summary>
        public string Ip { get; set; }
    }

    /// <summary>
    /// 操作人类型，可直接赋给 OperationInfo.OperationUser
    /// </summary>
    public static class OperationUserType
    {
        /// <summary>
        /// 后台系统操作，记在 Id 为 1 的管理员名下
        /// </summary>
        public const int BackUser = 1;
    }
}
