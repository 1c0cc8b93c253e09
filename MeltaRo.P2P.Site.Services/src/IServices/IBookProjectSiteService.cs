using System.Collections.Generic;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IBookProjectSiteService
    {
        /// <summary>
        /// 获取所有的预约信息
        /// </summary>
        OperationResult GetUserBookProject(bool isBook = false);

        /// <summary>
        /// 获取所有的预约信息(通过项目id)
        /// </summary>
        /// <param name="pid">项目id</param>
        OperationResult GetUserBookProject(int pid, bool isBook = false);

        /// <summary>
        /// 获取所有的预约信息
        /// </summary>
        /// <param name="pageIndex">页码-1</param>
        /// <param name="pagesize">每页信息数量</param>
        OperationResult GetUserBookProject(int pageIndex, int pagesize);

        /// <summary>
        ///  根据用户Id获取预约信息
        /// </summary>
        OperationResult GetUserBookProjectById(int userId, int pageIndex, int pagesize, bool isBook = false);

        /// <summary>
        /// 根据用户id获取预约的投资项目
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <param name="isbook">true：查询已预约投资项目，false：查询所有预约投资项目</param>
        OperationResult GetBookProjectByUserId(int userId, bool isbook = false);

        /// <summary>
        /// 根据用户id获取预约的投资项目列表
        /// </summary>
        /// <param name="userIdList">用户Id列表</param>
        /// <param name="isbook">true：查询已预约投资项目，false：查询所有预约投资项目</param>
        OperationResult GetBookProjectByUserId(List<int> userIdList, bool isbook = false);

        /// <summary>
        /// 新增预约
        /// </summary>
        OperationResult InsertBookProject(BookProject bookProject);
    }
}
