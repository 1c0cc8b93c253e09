using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Settings
{
    /// <summary>
    /// 提示语仓储
    /// </summary>
    public partial interface IStandardPromptRepository : IBaseRepository<Data.Model.Settings.StandardPrompt, int>
    {    }
}
