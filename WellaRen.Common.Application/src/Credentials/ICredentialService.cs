using WellaRen.Common.Application.Credentials.Dto;
using WellaRen.Common.Test;

namespace WellaRen.Common.Application.Credentials
{
    /// <summary>
    /// 证件信息接口
    /// </summary>
    public interface ICredentialService : IDependency
    {
        /// <summary>
        /// 根据项目Id获取证件信息
        /// </summary>
        /// <param name="id">项目id</param>
        /// <returns>证件列表</returns>
        OutputCredential GetCredentialByProId(int id);
    }
}
