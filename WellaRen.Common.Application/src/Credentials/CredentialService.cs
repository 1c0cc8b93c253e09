/*
 * Reads the credential record for one project from the credential repository and maps it to
 * OutputCredential with AutoMapper, registering the map right before it is used.
 */
using AutoMapper;
using WellaRen.Common.Application.Credentials.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Credentials
{
    /// <summary>
    /// 项目证件：按项目Id读取。
    /// </summary>
    public class CredentialService : ICredentialService
    {
        private ICredentialRespository _credential;

        public CredentialService(ICredentialRespository credential)
        {
            this._credential = credential;
        }

        /// <summary>
        /// Map needs a registered map for this type pair, so CreateMap runs first on every call.
        /// </summary>
        public OutputCredential GetCredentialByProId(int id)
        {
            Mapper.CreateMap<Models.Credential, OutputCredential>();
            return Mapper.Map<Models.Credential, OutputCredential>(_credential.GetCredentialByProId(id));
        }
    }
}
