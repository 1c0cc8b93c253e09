namespace MeltaRo.P2P.Common.Extensions
{
    /// <summary>
    /// 要更新的属性：属性名与新值，由 SetValue 按名称写入实体
    /// </summary>
    public class UpdateProperty
    {
        /// <summary>
        /// 属性名（区分大小写）
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 新值
        /// </summary>
        public object Value { get; set; }
    }
}
