using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by BasicSettingsRespository.
    /// </summary>
    public interface IBasicSettingsRespository : IDependency
    {
    }
}
