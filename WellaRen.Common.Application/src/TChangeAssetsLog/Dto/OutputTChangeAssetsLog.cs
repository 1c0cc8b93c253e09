/*
 * Filled from Models.TChangeAssetsLog by TChangeAssetsLogService.GetChangeAssetsLogs, one instance
 * per log row of the requested page; its properties match InputTChangeAssetsLog one for one.
 */
using System;

namespace WellaRen.Common.Application.TChangeAssetsLog.Dto
{
    /// <summary>
    /// Output shape for Models.TChangeAssetsLog, copied to and from it by property name.
    /// </summary>
    public class OutputTChangeAssetsLog
    {
        public Guid Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int Category { get; set; }
        /// <summary>
        /// Amounts are decimals, so they keep their base-10 digits without binary rounding.
        /// </summary>
        public decimal Initialvalues { get; set; }
        public decimal AfterChangeValue { get; set; }
        public decimal ChageValue { get; set; }
        public int Status { get; set; }
        public string Description { get; set; }
        public string OperationRole { get; set; }
        public int OperationUserId { get; set; }
        public string OperationUserName { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime AddDate { get; set; }
    }
}
