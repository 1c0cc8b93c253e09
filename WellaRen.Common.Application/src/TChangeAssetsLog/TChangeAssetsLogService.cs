/*
 * Reads and writes funds-change log entries through the injected repository. It converts
 * Models.TChangeAssetsLog to OutputTChangeAssetsLog on the way out and InputTChangeAssetsLog to
 * the model on the way in. Both methods register their type pair on AutoMapper's static Mapper
 * just before mapping.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ChangeAssetsLog.Dto;
using WellaRen.Common.Application.TChangeAssetsLog.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.TChangeAssetsLog
{
    /// <summary>
    /// 资金变动日志：日志在 DTO 与 Models.TChangeAssetsLog 之间映射，分页与总数原样传出。
    /// </summary>
    public class TChangeAssetsLogService : ITChangeAssetsLogService
    {
        private ITChangeAssetsLogRespository _changeAssetsLog;

        public TChangeAssetsLogService(ITChangeAssetsLogRespository changeAssetsLog)
        {
            this._changeAssetsLog = changeAssetsLog;
        }

        public List<OutputTChangeAssetsLog> GetChangeAssetsLogs(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, int category, out int count)
        {
            Mapper.CreateMap<Models.TChangeAssetsLog, OutputTChangeAssetsLog>();
            // The repository call writes count, and the value passes straight back to the caller;
            // uId, the page values, the date range and category go through unchanged.
            return _changeAssetsLog.GetChangeAssetsLogs(uId, pageIndex, pageSize, start, end, category, out count).Select(Mapper.Map<Models.TChangeAssetsLog, OutputTChangeAssetsLog>).ToList();
        }

        public bool InsertChangeAssetsLog(InputTChangeAssetsLog changeLog)
        {
            Mapper.CreateMap<InputTChangeAssetsLog, Models.TChangeAssetsLog>();
            return _changeAssetsLog.InsertChangeAssetsLog(Mapper.Map<InputTChangeAssetsLog, Models.TChangeAssetsLog>(changeLog));
        }
    }
}
