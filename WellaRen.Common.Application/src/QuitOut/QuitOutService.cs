/*
 * Reads and writes a project's quit-out plan through IQuitOutRespository. Values are copied
 * between InputQuitOut, Models.QuitOut and OutputQuitOut by property name after each type pair is
 * registered with the static Mapper.
 */
using AutoMapper;
using System.Collections.Generic;
using WellaRen.Common.Application.QuitOut.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.QuitOut
{
    /// <summary>
    /// 项目退出方案：方案在 DTO 与 Models.QuitOut 之间映射后交给仓储。
    /// </summary>
    public class QuitOutService : IQuitOutService
    {
        private IQuitOutRespository _quitOut;

        public QuitOutService(IQuitOutRespository quitOut)
        {
            this._quitOut = quitOut;
        }

        public OutputQuitOut GetQuitOutByProjectId(int id)
        {
            Mapper.CreateMap<Models.QuitOut, OutputQuitOut>();
            // The id is passed as is, and the repository decides how it matches.
            return Mapper.Map<Models.QuitOut, OutputQuitOut>(_quitOut.GetQuitOutByProjectId(id));
        }

        public bool InsertQuitOut(InputQuitOut qo)
        {
            Mapper.CreateMap<InputQuitOut, Models.QuitOut>();
            return _quitOut.InsertQuitOut(Mapper.Map<InputQuitOut, Models.QuitOut>(qo));
        }

        public bool UpdateQuit(InputQuitOut qo, List<string> modify)
        {
            Mapper.CreateMap<InputQuitOut, Models.QuitOut>();
            // modify is handed to the repository unchanged with the mapped plan, and the
            // repository decides which fields it updates.
            return _quitOut.UpdateQuit(Mapper.Map<InputQuitOut, Models.QuitOut>(qo), modify);
        }
    }
}
