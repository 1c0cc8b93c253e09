using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by SeoRespository.
    /// </summary>
    public interface ISeoRespository : IDependency
    {
    }
}
