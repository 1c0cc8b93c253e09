/*
 * Gives the site layer access to personal booking queries and booking inserts as the MEF export
 * for IBookProjectSiteService. Each method forwards its arguments unchanged to the
 * BookProjectCoreService method of the same name and returns that method's OperationResult. The
 * isBook and isbook flags default to false, which the parameter comments describe as querying all
 * bookings rather than only booked ones.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// 个人预约的相关业务逻辑实现类
    /// </summary>
    [Export(typeof(IBookProjectSiteService))]
    internal class BookProjectSiteService : BookProjectCoreService, IBookProjectSiteService
    {
        /// <summary>
        /// 获取所有的预约信息
        /// </summary>
        public OperationResult GetUserBookProject(bool isBook = false)
        {
            // The base prefix is required because this method has the same name and signature as
            // the base method; without it the call would resolve to this method and recurse.
            return base.GetUserBookProject(isBook);
        }

        /// <summary>
        /// 获取所有的预约信息(通过项目id)
        /// </summary>
        /// <param name="pid">项目id</param>
        public OperationResult GetUserBookProject(int pid, bool isBook = false)
        {
            // The project id and flag go straight to the base filter.
            return base.GetUserBookProject(pid, isBook);
        }

        /// <summary>
        /// 获取所有的预约信息
        /// </summary>
        /// <param name="pageIndex">页码-1</param>
        /// <param name="pagesize">每页信息数量</param>
        public OperationResult GetUserBookProject(int pageIndex, int pagesize)
        {
            // Page index and page size are passed through without any range checks.
            return base.GetUserBookProject(pageIndex, pagesize);
        }

        /// <summary>
        ///  根据用户Id获取预约信息
        /// </summary>
        public OperationResult GetUserBookProjectById(int userId, int pageIndex, int pagesize, bool isBook = false)
        {
            // The user id, paging values and flag are forwarded unchanged.
            return base.GetUserBookProjectById(userId, pageIndex, pagesize, isBook);
        }

        /// <summary>
        /// 根据用户id获取预约的投资项目
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <param name="isbook">true：查询已预约投资项目，false：查询所有预约投资项目</param>
        public OperationResult GetBookProjectByUserId(int userId, bool isbook = false)
        {
            return base.GetBookProjectByUserId(userId, isbook);
        }

        /// <summary>
        /// 根据用户id获取预约的投资项目列表
        /// </summary>
        /// <param name="userIdList">用户Id列表</param>
        /// <param name="isbook">true：查询已预约投资项目，false：查询所有预约投资项目</param>
        public virtual OperationResult GetBookProjectByUserId(List<int> userIdList, bool isbook = false)
        {
            // This method is virtual, so a subclass can replace it, while this version still
            // reaches the BookProjectCoreService method.
            return base.GetBookProjectByUserId(userIdList, isbook);
        }


        /// <summary>
        /// 新增预约
        /// </summary>
        public virtual OperationResult InsertBookProject(BookProject bookProject)
        {
            // The booking entity goes to the base insert unchecked, so a null argument is handled
            // by the base.
            return base.InsertBookProject(bookProject);
        }
    }
}
