using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 众筹项目仓储
    /// </summary>
    public partial interface IZCProjectsRepository : IBaseRepository<Data.Model.Zc.ZCProjects, int>
    {
        /// <summary>
        /// 插入实体并提交，返回带有生成主键的实体；失败时为 null
        /// </summary>
        Data.Model.Zc.ZCProjects InsertOutId(Data.Model.Zc.ZCProjects entity);
    }
}
