namespace MeltaRo.P2P.Common.WithdrawHelp
{
    #region 绑定验证值
    /// <summary>
    /// 绑定验证值
    /// </summary>
    public enum PinMt
    {
        /// <summary>
        ///没有主账户
        /// </summary>
        NOMAINACCT = 1,

        /// <summary>
        /// 已经有主账户
        /// </summary>
        HASMAINACCT = 2,

        /// <summary>
        /// 包含密码参数
        /// </summary>
        ECRYPTPWD = 3,
    }
    #endregion

  

    
}
