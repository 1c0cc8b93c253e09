/*
 * Declares content and content-category operations: paged and filtered listings, lookups, inserts,
 * full and partial updates, and deletes. Content rows are keyed by Guid while categories are keyed
 * by int. Most writes take an OperationInfo alongside the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Contents;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IContentCoreService
    {
        /// <summary>
        /// The filter is an expression tree, and the total row count comes back through the out
        /// parameter, separate from the page held in the result.
        /// </summary>
        OperationResult GetContentPageDate(Expression<Func<Content, bool>> where, int pageIndex, int pageSize, out int Total);

        /// <summary>
        /// Here page comes first and pagesize last, whereas GetContentList puts pageSize straight
        /// after pageIndex.
        /// </summary>
        OperationResult GetContensList(int page, string name, int pagesize);

        /// <summary>
        /// Same as the previous overload, with an added terminal filter value.
        /// </summary>
        OperationResult GetContensList(int page, int terminal, string name, int pagesize);

        OperationResult GetContensByID(Guid id);

        /// <summary>
        /// Filters by CategoryId besides name, while GetContentsByCategoryId filters by CategoryId
        /// without paging.
        /// </summary>
        OperationResult GetContentList(int pageIndex, int pageSize, string name, int CategoryId);

        OperationResult GetContentsByCategoryId(int CategoryId);

        /// <summary>
        /// 插入单条
        /// </summary>
        OperationResult InsertContent(Content model, OperationInfo operation);

        /// <summary>
        /// 修改
        /// </summary>
        OperationResult UpdateContents(Guid id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 修改
        /// </summary>
        OperationResult UpdateContent(Content model, OperationInfo operation);

        /// <summary>
        /// 修改
        /// </summary>
        OperationResult UpdateContent(Guid id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 真实删除多条
        /// </summary>
        OperationResult DeleteContent(List<Guid> ids, OperationInfo operation);

        /// <summary>
        /// 真实删除单条
        /// </summary>
        OperationResult DeleteContent(Guid ID, OperationInfo operation);

        /// <summary>
        /// This is the one member that returns a bare string instead of an OperationResult.
        /// </summary>
        string GetCategoryTitle(int id);

        OperationResult GetCategoryList(int id);

        /// <summary>
        /// This paged category listing places name between page and pagesize, the same order
        /// GetContensList uses.
        /// </summary>
        OperationResult ContentCategorylist(int page, string name, int pagesize);

        /// <summary>
        /// 插入单条
        /// </summary>
        OperationResult InsertContentCategory(ContentCategory model, OperationInfo operation);

        /// <summary>
        /// 修改
        /// </summary>
        OperationResult UpdateContentCategory(ContentCategory model, OperationInfo operation);

        /// <summary>
        /// 修改
        /// </summary>
        OperationResult UpdateContentCategory(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 真实删除单条
        /// </summary>
        OperationResult DeleteContentCategory(ContentCategory model, OperationInfo operation);

        /// <summary>
        /// 真实删除多条
        /// </summary>
        OperationResult DeleteContentCategory(List<int> ids, OperationInfo operation);

        /// <summary>
        /// 真实删除单条
        /// </summary>
        OperationResult DeleteContentCategory(int ID, OperationInfo operation);

        /// <summary>
        /// Sets a category's status through an int flag and, unlike the other category writes,
        /// takes no OperationInfo.
        /// </summary>
        OperationResult CategoryStatusEdit(int id, int isDel);
    }
}
