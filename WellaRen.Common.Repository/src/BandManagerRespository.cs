/*
 * Looks up bank entries and treats rows whose IsEnbale flag is false as the usable ones. It
 * resolves one entry's name by Id and lists all usable entries ordered by CutName.
 */
namespace WellaRen.Common.Repository
{
    using WellaRen.Common.IRepository;

    using WellaRen.Common.RepositoryBase;

    using WellaRen.Common.Test;

    using System.Collections.Generic;

    using System.Linq;

    /// <summary>
    /// 实现IBandManagerRespository仓储
    /// </summary>
    public class BandManagerRespository : Repository<WellaRen.Common.Models.BandManager>,IBandManagerRespository, IDependency
    {
        public string GetBandName(int bandId)
        {
            // Only Name is projected. An Id that is missing or has IsEnbale true yields an empty
            // string, not null.
            var bandManager = this.GetQuery().Where(n => n.Id == bandId && n.IsEnbale == false).Select(n => new { Name = n.Name }).SingleOrDefault();
            if (bandManager == null)
            {
                return string.Empty;
            }
            return bandManager.Name;
        }

        /// <summary>
        /// 获取支持的银行列表
        /// </summary>
        /// <returns></returns>
        public List<Models.BandManager> GatAllBankList()
        {
            return this.GetList(n => n.IsEnbale == false).OrderBy(n => n.CutName).ToList();
        }
    }
}
