/*
 * Declares queries and one insert for BookProject records, with each call reporting its outcome
 * inside an OperationResult rather than a typed return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.Zc;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IBookProjectCoreService
    {
        /// <summary>
        /// 获取所有订阅成功的项目
        /// </summary>
        OperationResult GetUserBookProject(bool isBook = false);

        /// <summary>
        /// Narrows the lookup by pid, and isBook defaults to false, so a caller that omits it
        /// passes the same flag value as the overload without pid.
        /// </summary>
        OperationResult GetUserBookProject(int pid, bool isBook = false);

        /// <summary>
        /// This paged variant takes no isBook flag at all.
        /// </summary>
        OperationResult GetUserBookProject(int pageIndex, int pagesize);

        /// <summary>
        /// GetUserBookProjectById
        /// </summary>
        OperationResult GetUserBookProjectById(int userId, int pageIndex, int pagesize, bool isBook = false);

        /// <summary>
        /// 根据用户Id 查询用户订阅
        /// </summary>
        OperationResult GetBookProjectByUserId(int userId, bool isbook = false);

        /// <summary>
        /// 根据用户ID集合查询
        /// </summary>
        OperationResult GetBookProjectByUserId(List<int> userIdList, bool isbook=false);

        OperationResult InsertBookProject(BookProject bookProject);
    }
}
