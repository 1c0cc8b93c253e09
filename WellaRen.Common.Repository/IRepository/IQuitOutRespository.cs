/*
 * Declares QuitOut access by project id: read one, insert, and update with a list of strings named
 * modify.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by QuitOutRespository.
    /// </summary>
    public interface IQuitOutRespository : IDependency
    {
        QuitOut GetQuitOutByProjectId(int id);
        bool InsertQuitOut(QuitOut qo);
        bool UpdateQuit(QuitOut qo, List<string> modify);
    }
}
