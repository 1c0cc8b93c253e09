using WellaRen.Common.Application.ChangeAssetsLog.Dto;
using WellaRen.Common.Application.TChangeAssetsLog.Dto;
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Application.TChangeAssetsLog
{
    /// <summary>
    /// Service contract for the asset change log.
    /// </summary>
    public interface ITChangeAssetsLogService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 查询红币日志查询
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        List<OutputTChangeAssetsLog> GetChangeAssetsLogs(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, int category, out int count);
        /// <summary>
        /// 插入红币日志
        /// </summary>
        /// <param name="changeLog"></param>
        /// <returns></returns>
        bool InsertChangeAssetsLog(InputTChangeAssetsLog changeLog);
    }
}
