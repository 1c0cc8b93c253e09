/*
 * Abstract base that gives core services a unit of work, set by MEF importing when composed,
 * otherwise left null.
 */
using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Core.Services
{
    public abstract class CoreServiceBase
    {
        /// <summary>
        /// 工作单元 注册到Iservice层
       /// </summary>
       [Import]
       public IUnitOfWork UnitOfWork { get; set; }

    }
}
