using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Contents;
using MeltaRo.P2P.Site.Models.Background.Contents;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IContentsSiteService
    {
        /// <summary>
        /// 使用分页方式读取某一分类下的所有内容的具体信息（带辨别状态过滤）
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="Total"></param>
        /// <returns></returns>
        OperationResult GetContentPageDate(Expression<Func<Content, bool>> where, int pageIndex, int pageSize, out int Total);

        /// <summary>
        /// 添加分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult CategoryAdd(CategoryModel model);

        /// <summary>
        /// 获取文章分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult CategorySearch(CategoryModel model);

        /// <summary>
        /// 文章分类列表
        /// </summary>
        /// <returns></returns>
        OperationResult CategoryList();

        /// <summary>
        /// Paging and name filtering are left entirely to ContentCategorylist; its result is
        /// returned as it stands.
        /// </summary>
        OperationResult CategorySearch(int page, string name, int pagesize);

        /// <summary>
        /// 通过Id获取文章分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult CategorysearchbyId(CategoryModel model);

        /// <summary>
        /// 删除文章分类
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        OperationResult CategoryDelete(List<int> ids);

        /// <summary>
        /// 修改文章分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult CategoryEdit(CategoryModel model);

        /// <summary>
        /// 批量启用或者屏蔽文章分类
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="isenbale"></param>
        /// <returns></returns>
        OperationResult CategoryEdit(List<int> ids, bool isenbale);

        /// <summary>
        /// This overload differs only by the int parameter, which goes to Status instead of
        /// IsDeleted. A literal bool or int argument decides which overload runs.
        /// </summary>
        OperationResult CategoryEdit(List<int> ids, int isenbale);

        /// <summary>
        /// 启用或禁用内容
        /// </summary>
        /// <param name="key">编号</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns></returns>
        OperationResult ContentsActivate(Guid key, bool isenbale);

        /// <summary>
        /// 分页搜索内容
        /// </summary>
        /// <param name="page"></param>
        /// <param name="name"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        OperationResult ContentsSearch(int page, string name, int pagesize, ContensModel model);

        /// <summary>
        /// 分页搜索内容
        /// </summary>
        /// <param name="page"></param>
        /// <param name="name"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        OperationResult ContentsSearch(int page, int terminal, string name, int pagesize, ContensModel model);

        /// <summary>
        /// 获取指定ID的一个内容编辑
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult ContentsSearchById(Guid id);

        /// <summary>
        /// 根据分类Id获取内容列表
        /// </summary>
        /// <param name="CagegoryId"></param>
        /// <returns></returns>
        OperationResult GetContentsBycategoryID(int CagegoryId);

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="CagegoryId"></param>
        /// <returns></returns>
        OperationResult GetContents(int pageIndex, int pageSize, string name, int CagegoryId);

        /// <summary>
        /// 添加内容
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult ContentsAdd(ContensModel model);

        /// <summary>
        /// 删除内容
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        OperationResult ContentDelete(Guid ID);

        OperationResult ContentDelete(List<Guid> Keys);

        /// <summary>
        /// 修改内容
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult ContentEdit(ContensModel model);

        /// <summary>
        /// 批量启用或禁用内容
        /// </summary>
        /// <param name="Key">编号</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns></returns>
        OperationResult ContentEdit(Guid Key, int isenbale);

        /// <summary>
        /// The batch form sets Status and CheckStatus by property list instead of loading each
        /// entity. Keys must not be empty, and only the last key's result is reported.
        /// </summary>
        OperationResult ContentEdit(List<Guid> Keys, int isenbale);

        /// <summary>
        /// This one method serves both create and edit: a non-empty Id updates the record, while
        /// Guid.Empty inserts a new one.
        /// </summary>
        OperationResult ContentAct(ContensModel model);

        /// <summary>
        /// 修改文章分类（启用或禁用）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        OperationResult CategoryStatusEdit(int id, int status);
    }
}
