/*
 * Exposes the Auth and AuthLogin entity sets as queryables for subclasses, drawn straight from two
 * repositories that MEF composition assigns through the protected [Import] properties. Composition
 * must run before Auths or AuthLogins is read, or the null repository is dereferenced.
 */
using System.ComponentModel.Composition;
using System.Linq;

using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.Model.Auths;
using MeltaRo.P2P.Data.IServices.Auths;
     

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    ///     授权核心业务模块
    /// </summary>
    public abstract class AuthsCoreService : CoreServiceBase, IAuthsCoreService
    {
        #region 构造函数

        /// <summary>
        ///     构造函数
        /// </summary>
        protected AuthsCoreService() { }

        #endregion

        #region 仓储层依赖

        /// <summary>
        /// Backing field filled by MEF through the AuthRepository setter; Auths reads its Entities
        /// on every access.
        /// </summary>
        IAuthRepository authRepository;
        /// <summary>
        ///     授权仓储
        /// </summary>
        [Import]
        protected IAuthRepository AuthRepository { get { return authRepository; } set { authRepository = value; } }

        /// <summary>
        /// Backing field filled by MEF through the AuthLoginRepository setter; AuthLogins reads its
        /// Entities on every access.
        /// </summary>
        IAuthLoginRepository authLoginRepository;
        /// <summary>
        ///     授权登录仓储
        /// </summary>
        [Import]
        protected IAuthLoginRepository AuthLoginRepository { get { return authLoginRepository; } set { authLoginRepository = value; } }

        #endregion

        #region I核心服务接口

        #region 实体导航属性

        /// <summary>
        ///     授权
        /// </summary>
        public IQueryable<Auth> Auths { get { return AuthRepository.Entities; } }

        /// <summary>
        ///     授权登录
        /// </summary>
        public IQueryable<AuthLogin> AuthLogins { get { return AuthLoginRepository.Entities; } }

        #endregion

        #endregion
    }
}
