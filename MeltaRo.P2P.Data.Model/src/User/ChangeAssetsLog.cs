/*
 * Maps TChangeAssetsLog rows to log objects keyed by a Guid from EntityBase<Guid>. The constructor
 * fills that Guid at once, so a new entry has a key before it is saved. The category is stored as
 * an int column, and an unmapped enum property reads and writes that same int, so both views
 * always agree.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.MyEnum;

namespace MeltaRo.P2P.Data.Model.User
{
    /// <summary>
    /// 资金变动日志（与会员站共用 TChangeAssetsLog 表）
    /// </summary>
    [Table("TChangeAssetsLog")]
    public class ChangeAssetsLog : EntityBase<Guid>
    {
        public ChangeAssetsLog()
        {
            // Assigning Id here means every instance gets a key from CombHelper.NewComb at
            // construction, even one that will later be filled from a database row.
            Id = CombHelper.NewComb();
        }

        public int UserId { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// [Column("Category")] binds CategoryNum to the Category column; the property name differs
        /// so the enum view below can be named Category.
        /// </summary>
        [Column("Category")]
        public int CategoryNum { get; set; }

        /// <summary>
        /// Initialvalues, AfterChangeValue and ChageValue are independent columns; the class does
        /// not compute one from the others, so any relation between them is left to the code that
        /// fills them.
        /// </summary>
        public decimal Initialvalues { get; set; }

        public decimal AfterChangeValue { get; set; }

        public decimal ChageValue { get; set; }

        public int Status { get; set; }

        public string Description { get; set; }

        public string OperationRole { get; set; }

        public int OperationUserId { get; set; }

        public string OperationUserName { get; set; }

        /// <summary>
        /// 变动类型：CategoryNum 的枚举视图，不映射到列
        /// </summary>
        [NotMapped]
        public ChangeAssetsLogCategoryEnum Category
        {
            // The cast does no range check, so a stored 3 reads as (ChangeAssetsLogCategoryEnum)3
            // even if no member has that value; queries sent to SQL have to use CategoryNum, since
            // this property has no column.
            get { return (ChangeAssetsLogCategoryEnum)CategoryNum; }
            set { CategoryNum = (int)value; }
        }
    }
}
