using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Settings;

namespace MeltaRo.P2P.Data.Repositories.Settings
{
    /// <summary>
    /// 提示语仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IStandardPromptRepository))]
    public class StandardPromptRepository : EFRepositoryBase<Data.Model.Settings.StandardPrompt, int>, IStandardPromptRepository
    {
    }
}
