/*
 * Declares quit-out records keyed by project id, with operations to read one, insert one, and
 * update with a modify list.
 */
using WellaRen.Common.Application.QuitOut.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.QuitOut
{
    public interface IQuitOutService : WellaRen.Common.Test.IDependency
    {
        OutputQuitOut GetQuitOutByProjectId(int id);
        bool InsertQuitOut(InputQuitOut qo);
        bool UpdateQuit(InputQuitOut qo, List<string> modify);
    }
}
