/*
 * Serves content items and content categories to the site layer on top of the inherited
 * ContentCoreService members, and declares no fields of its own. Many methods pass their arguments
 * straight to a base method and return its OperationResult. Others copy a CategoryModel into a new
 * ContentCategory entity, query base.ContentCategorys with LINQ, or build UpdateProperty
 * name/value lists for field-level updates, then rewrap the outcome with a Chinese status message.
 * Batch edits call a base update once per id with a fixed system OperationInfo, and ContentAct
 * picks insert or update from whether the model's Guid Id is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.Composition;

using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Contents;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models.Background.Contents;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// MEF exports this class under IContentsSiteService, so callers get it through composition;
    /// because the class is internal, code outside the assembly can only use it through that
    /// interface.
    /// </summary>
    [Export(typeof(IContentsSiteService))]
    internal class ContentsSiteService : ContentCoreService, IContentsSiteService
    {
        /// <summary>
        /// 使用分页方式读取某一分类下的所有内容的具体信息（带辨别状态过滤）
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="Total"></param>
        /// <returns></returns>
        public OperationResult GetContentPageDate(Expression<Func<Content, bool>> where, int pageIndex, int pageSize, out int Total)
        {
            // The base qualifier sends the call to the inherited ContentCoreService member of the
            // same name instead of back into this method; Total is filled by that call.
            return base.GetContentPageDate(where,pageIndex,pageSize,out Total);
        }
        /// <summary>
        /// 添加分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult CategoryAdd(CategoryModel model)
        {
            // The model is checked here, before any of its properties are read.
            PublicHelper.CheckArgument(model, "model");
            OperationInfo info = new OperationInfo();
            var CategoryModel = new ContentCategory();
            CategoryModel.Title = model.Title;
            CategoryModel.ParentId = model.ParentId;
            // AddDate comes from the server clock at insert time, not from the model.
            CategoryModel.AddDate = DateTime.Now;
            CategoryModel.Icon = model.Icon;
            CategoryModel.Sort = model.Sort;
            CategoryModel.Status = model.Status;
            CategoryModel.IsDeleted = model.IsDeleted;
            // The insert passes null instead of an OperationInfo.
            var result= base.InsertContentCategory(CategoryModel, null);
            // Returns the insert's own result to the caller.
            return result;
        }

        /// <summary>
        /// 获取文章分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult CategorySearch(CategoryModel model)
        {
            try
            {
                // A null ParentId returns every category, 0 returns top-level categories whose
                // ParentId is null, and any other value returns its direct children; for example,
                // ParentId 5 returns the rows whose ParentId is 5.
                var result = base.ContentCategorys.Where(s => model.ParentId == null ? true :
                (model.ParentId == 0 ? s.ParentId == null : s.ParentId == model.ParentId));
                if (result == null)
                {
                    return new OperationResult(OperationResultType.NoChanged, "未查到结果集");
                }
                else
                {
                    // Count() runs the filter to test for rows, and ToList() runs it again to
                    // build the list that goes in the result.
                    if (result.Count() > 0)
                    {
                        return new OperationResult(OperationResultType.Success, "", result.ToList());
                    }
                    return new OperationResult(OperationResultType.NoChanged, "未查到结果集");

                }

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 文章分类列表
        /// </summary>
        /// <returns></returns>
        public OperationResult CategoryList()
        {
            try
            {
                // No Status or IsDeleted filter is applied, so disabled categories are in the list
                // as well.
                var result = base.ContentCategorys.ToList();
                if (result.Count > 0)
                {
                    return new OperationResult(OperationResultType.Success, "", result);
                }
                else
                {
                    return new OperationResult(OperationResultType.NoChanged, "未查到结果集");

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Paging and name filtering are done by the base method, which takes its arguments in the
        /// same order as this one.
        /// </summary>
        public OperationResult CategorySearch(int page, string name, int pagesize)
        {
            var result = base.ContentCategorylist(page,name,pagesize);
            return result;
        }

        /// <summary>
        /// 通过Id获取文章分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult CategorysearchbyId(CategoryModel model)
        {
             // Matches on Id alone, and the success result carries a list rather than a single
             // entity.
             var result = base.ContentCategorys.Where(s => s.Id == model.Id);
             if (result.Count() > 0)
             {
                 return new OperationResult(OperationResultType.Success, "", result.ToList());

             }
             return new OperationResult(OperationResultType.NoChanged, "未查到结果");

        }

        /// <summary>
        /// 删除文章分类
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public OperationResult CategoryDelete(List<int> ids)
        {
            // The base message is discarded, and any result other than Success, NoChanged
            // included, is reported as Error.
            OperationResult result = base.DeleteContentCategory(ids, null);
            if (result.ResultType == OperationResultType.Success)
            {
                return new OperationResult(OperationResultType.Success, "操作成功");
            }
            else
            {
                return new OperationResult(OperationResultType.Error, "删除失败");
            }
        }

        /// <summary>
        /// 修改文章分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult CategoryEdit(CategoryModel model)
        {

            PublicHelper.CheckArgument(model, "model");
            OperationInfo info = new OperationInfo();
            var CategoryModel = new ContentCategory();
            // Id selects the row to update; the remaining fields are copied from the model just as
            // CategoryAdd does.
            CategoryModel.Id = model.Id;
            CategoryModel.Title = model.Title;
            CategoryModel.ParentId = model.ParentId;
            // AddDate is set to the current time on every edit, so after an edit it holds the edit
            // time.
            CategoryModel.AddDate = DateTime.Now;
            CategoryModel.Icon = model.Icon;
            CategoryModel.Sort = model.Sort;
            CategoryModel.Status = model.Status;
            CategoryModel.IsDeleted = model.IsDeleted;
            var result = base.UpdateContentCategory(CategoryModel, null);

            if (result.ResultType == OperationResultType.Success)
            {
                return new OperationResult(OperationResultType.Success, "修改成功");
            }
            else
            {
                // Failure here is reported as QueryNull, whereas CategoryDelete reports Error.
                return new OperationResult(OperationResultType.QueryNull, "修改失败");
            }
        }

        /// <summary>
        /// 批量启用或者屏蔽文章分类
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="isenbale"></param>
        /// <returns></returns>
        public OperationResult CategoryEdit(List<int> ids, bool isenbale)
        {
            var operationInfo = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            OperationResult result = null;
            // Each id gets its own update call, and result is overwritten every pass, so only the
            // last id decides the reply: ids [3, 7] where 3 fails and 7 succeeds returns Success.
            foreach (int id in ids)
            {
                List<MeltaRo.P2P.Common.Extensions.UpdateProperty> updateProperty = new List<Common.Extensions.UpdateProperty>();
                // IsDeleted marks a disabled category, so enabling clears it.
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "IsDeleted", Value = !isenbale });
                // The Id property is placed in the list as well as being passed as the key
                // argument.
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "Id", Value = id });
                 result = base.UpdateContentCategory(id, updateProperty, operationInfo);
            }
            if (result.ResultType == OperationResultType.Success)
            {
                return new OperationResult(OperationResultType.Success, "修改成功");
            }
            else
            {
                return new OperationResult(OperationResultType.QueryNull, "修改失败");
            }
        }
        /// <summary>
        /// This overload writes the integer Status field, while the bool overload writes IsDeleted.
        /// </summary>
        public OperationResult CategoryEdit(List<int> ids, int isenbale)
        {
            var operationInfo = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            OperationResult result=null;
            foreach (int id in ids)
            {
                List<MeltaRo.P2P.Common.Extensions.UpdateProperty> updateProperty = new List<Common.Extensions.UpdateProperty>();
                // The integer is stored exactly as given, with no range check.
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "Status", Value = isenbale });
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "Id", Value = id });
                // As in the bool overload, the last id's result decides the reply.
                result = base.UpdateContentCategory(id, updateProperty, operationInfo);
            }
            if (result.ResultType == OperationResultType.Success)
            {
                return new OperationResult(OperationResultType.Success, "修改成功");
            }
            else
            {
                return new OperationResult(OperationResultType.QueryNull, "修改失败");
            }
        }

        /// <summary>
        /// 启用或禁用内容
        /// </summary>
        /// <param name="key">编号</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns></returns>
        public OperationResult ContentsActivate(Guid key, bool isenbale)
        {
            try
            {
                // Audit info is the same fixed system operator that the batch edits use.
                var operationInfo = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                var updateProperty = new List<UpdateProperty>();
                // IsDeleted marks disabled content, so enabling clears it.
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "IsDeleted", Value = !isenbale });
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "Id", Value = key });
                // Unlike the category batch edits, this returns the base result unchanged, message
                // included.
                var result= base.UpdateContents(key, updateProperty, operationInfo);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception is logged at Debug level and swallowed, so control falls through
                // to the failure result below.
                Logger.Debug("单个ContentsActivate出错:" + ex);
            }
            // The third argument takes the slot that other calls fill with result data.
            return new OperationResult(OperationResultType.QueryNull, EnumExtensions.ToDescription(OperationResultType.QueryNull), "操作失败");
        }

        /// <summary>
        /// 分页搜索内容
        /// </summary>
        /// <param name="page"></param>
        /// <param name="name"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public OperationResult ContentsSearch(int page, string name, int pagesize, ContensModel model)
        {
            // Paging and name filtering are done by the base method.
            var result = base.GetContensList(page, name, pagesize);
            return result;
        }

        /// <summary>
        /// 分页搜索内容
        /// </summary>
        /// <param name="page"></param>
        /// <param name="name"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public OperationResult ContentsSearch(int page, int terminal, string name, int pagesize, ContensModel model)
        {
            // terminal is passed through as the second argument, between page and name.
            var result = base.GetContensList(page,terminal, name, pagesize);
            return result;
        }
        /// <summary>
        /// 获取指定ID的一个内容编辑
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult ContentsSearchById(Guid id)
        {
            // The Content entity, when found, comes back in AppendData; ContentEdit(Guid, int)
            // depends on this.
            var result = base.GetContensByID(id);
            return result;
        }
        /// <summary>
        /// 根据分类Id获取内容列表
        /// </summary>
        /// <param name="CagegoryId"></param>
        /// <returns></returns>
        public OperationResult GetContentsBycategoryID(int CagegoryId)
        {
            // Filtering by category is done entirely by the base method.
            return base.GetContentsByCategoryId(CagegoryId);
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="CagegoryId"></param>
        /// <returns></returns>
        public OperationResult GetContents(int pageIndex, int pageSize,string name, int CagegoryId)
        {
            // The base method takes pageIndex, pageSize, name and category id in that order, which
            // differs from the order GetContensList uses.
            return base.GetContentList(pageIndex, pageSize, name, CagegoryId);
        }
        /// <summary>
        /// 添加内容
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult ContentsAdd(ContensModel model)
        {
            PublicHelper.CheckArgument(model, "model");
            OperationInfo info = new OperationInfo();
            // The model is converted to a Content entity and inserted with a null OperationInfo.
            var result = base.InsertContent(model.ConvertToEntity<Content>(), null);
            return result;
        }
        /// <summary>
        /// 删除内容
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public OperationResult ContentDelete(Guid ID)
        {
            OperationInfo info = new OperationInfo();
            // Deletes one item by Guid and returns the base result unchanged.
            var result = base.DeleteContent(ID, null);
            return result;
        }
        public OperationResult ContentDelete(List<Guid> Keys)
        {
            // Bulk delete; whether it stops at a failed key is up to the base method.
            return base.DeleteContent(Keys, null);
        }

        /// <summary>
        /// 修改内容
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult ContentEdit(ContensModel model)
        {
            // Replaces the whole entity built from the model, whereas the overloads below change
            // only the fields they name.
            var result = base.UpdateContent(model.ConvertToEntity<Content>(), null);
            return result;
        }

        /// <summary>
        /// 批量启用或禁用内容
        /// </summary>
        /// <param name="Key">编号</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns></returns>
        public OperationResult ContentEdit(Guid Key, int isenbale)
        {
            var operationInfo = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
           OperationResult result = null;

           // The stored entity is loaded first, so every field other than the two statuses keeps
           // its saved value.
           var content = base.GetContensByID(Key);
           if (content.AppendData != null)
           {
               var contentModel = content.AppendData as Content;
               // Status and CheckStatus are both set to the same integer.
               contentModel.Status = isenbale;
               contentModel.CheckStatus = isenbale;
               result = base.UpdateContent(contentModel, null);
               if (result.ResultType == OperationResultType.Success)
               {
                   return new OperationResult(OperationResultType.Success, "修改成功");
               }
           }
           // Returned both when no content matches Key and when the update fails.
           return new OperationResult(OperationResultType.QueryNull, "修改失败");
        }

        public OperationResult ContentEdit(List<Guid> Keys, int isenbale)
        {
            var operationInfo = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            OperationResult result = null; 
            foreach (Guid key in Keys)
            {
                List<MeltaRo.P2P.Common.Extensions.UpdateProperty> updateProperty = new List<Common.Extensions.UpdateProperty>();
                // The same integer goes into Status and CheckStatus, as in the single-key
                // overload.
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "Status", Value = isenbale });
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "CheckStatus", Value = isenbale });
                updateProperty.Add(new MeltaRo.P2P.Common.Extensions.UpdateProperty { Name = "Id", Value = key});
                // Each key is updated on its own, and only the last key's result decides the
                // reply.
                result = base.UpdateContent(key, updateProperty, operationInfo);
            }
            if (result.ResultType == OperationResultType.Success)
            {
                return new OperationResult(OperationResultType.Success, "修改成功");
            }
            else
            {
                return new OperationResult(OperationResultType.QueryNull, "修改失败");
            }
        }
        public OperationResult ContentAct(ContensModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                // Only the listed fields are copied from the model; any other Content property
                // keeps its default in this new instance.
                var content = new Content()
                {
                    Id = model.Id,
                    Status = model.Status,
                    Title = model.Title,
                    Author = model.Author,
                    IsDeleted = model.IsDeleted,
                    ContentInfo = model.ContentInfo,
                    ContentCategoryId = model.ContentCategoryId,
                    Sort = model.Sort,
                    Img = model.Img,
                    Url = model.Url,
                    Terminal = model.Terminal,
                    KeyWords = model.KeyWords,
                    Description = model.Description,
                    SeoTitle = model.SeoTitle
                };
                // Unlike the other system OperationInfo values here, this one also sets RoleName.
                OperationInfo opt = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = "无" };
                //添加 修改

                if (model.Id != Guid.Empty)
                    //更新                    
                    return base.UpdateContent(content, opt);
                else
                {
                    // Reached when model.Id is Guid.Empty: an empty id means a new item, and any
                    // other id updates the item with that id.
                    return base.InsertContent(content, opt);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged at Debug level, a failed argument check included, and the
                // method then falls through to the QueryNull result.
                Logger.Debug("ContentAct:" + ex);
            }
            return new OperationResult(OperationResultType.QueryNull, "操作失败");

        }
        /// <summary>
        /// 修改文章分类（启用或禁用）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public OperationResult CategoryStatusEdit(int id, int status)
        {
            // The base qualifier reaches the inherited method of the same name and parameters
            // instead of calling this one.
            var result = base.CategoryStatusEdit(id, status);
            return result;
        }
    }
}
