/*
 * Carries one bank's editable fields, plus the requesting IP, from the bank add/edit form.
 */
namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 银行管理的添加/编辑模型
    /// </summary>
    public class BankModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public bool IsEnbale { get; set; }
        /// <summary>
        /// Rate is a double, not a decimal.
        /// </summary>
        public double Rate { get; set; }
        public int Sort { get; set; }
        public string Ip { get; set; }
    }
}
