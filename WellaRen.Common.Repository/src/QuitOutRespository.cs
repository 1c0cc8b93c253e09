/*
 * Reads, inserts and partially updates QuitOut rows tied to a project, each method forwarding to
 * one inherited Repository helper and returning its result.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Repository
{
    public class QuitOutRespository : Repository<QuitOut>, IQuitOutRespository, IDependency
    {
        public QuitOut GetQuitOutByProjectId(int id)
        {
            // Matches on ProjectId, so id is a project key rather than the QuitOut record's own
            // key.
            return FirstOrDefault(m => m.ProjectId == id);
        }


        public bool InsertQuitOut(QuitOut qo)
        {
            return AddEntity(qo);
        }

        /// <summary>
        /// Forwards the entity and the modify list of names unchanged to UpdateEntity.
        /// </summary>
        public bool UpdateQuit(QuitOut qo, List<string> modify)
        {
            return UpdateEntity(qo, modify);
        }
    }
}
