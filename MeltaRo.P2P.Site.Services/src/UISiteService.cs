using System;
using System.Collections.Generic;
using MeltaRo.P2P.Site.IServices;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Site.Models.Background;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Core.Services;
using System.Web;

namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// Exported to MEF under IUISiteService, so callers get this internal class through
    /// composition; all storage work comes from the inherited UICoreService methods.
    /// </summary>
    [Export(typeof(IUISiteService))]
    class UISiteService : UICoreService, IUISiteService
    {
        #region 站点导航
        /// <summary>
        /// Paged navigation list filtered by name; a pass-through to the inherited query, which
        /// builds the OperationResult itself.
        /// </summary>
        public OperationResult GetAllNavigationList(int pageIndex, int pageSize, string name)
        {
            var result = GetNavigationList(pageIndex, pageSize, name);

            return result;
        }

        /// <summary>
        /// Pass-through to the inherited GetParentNavigations; no filtering or paging is added
        /// here.
        /// </summary>
        public OperationResult GetParentNavigationList()
        {
            var result = GetParentNavigations();

            return result;
        }

        /// <summary>
        /// Unpaged overload, forwarding to the parameterless inherited GetNavigationList.
        /// </summary>
        public OperationResult GetAllNavigationList()
        {
            var result = GetNavigationList();

            return result;
        }

        public OperationResult GetNavigationItemById(int key)
        {
            var result = GetNavigationById(key);

            return result;
        }

        /// <summary>
        /// Applies the single-key overload to each key in turn. The per-key OperationResult is not
        /// inspected, so Success comes back once the loop finishes without an exception, even if
        /// some keys reported Error.
        /// </summary>
        public OperationResult NavigationActivate(List<int> keys, bool isenbale)
        {

            try
            {
                var declare = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                declare.RoleName = "--";
                // A null keys list throws here, inside the try, and ends as the Error result. An
                // exception part-way through leaves the earlier keys already updated.
                foreach (var key in keys)
                {
                    NavigationActivate(key, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception e)
            {
                // Logged at Debug level only; control then falls through to the Error result after
                // the catch.
                Logger.Debug("批量NavigationActivate出错:" + e.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");


        }
        /// <summary>
        /// Toggles one navigation entry through the inherited partial update. isenbale is written
        /// unchanged into IsDeleted, so true marks the entry deleted and false restores it.
        /// </summary>
        public OperationResult NavigationActivate(int key, bool isenbale)
        {
            try
            {
                var declare = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                declare.RoleName = "--";

                // The list names the columns to change, e.g. key 7 with false gives
                // [IsDeleted=false, Id=7], which goes to UpdateNavigation together with the key.
                var properties = new List<UpdateProperty>();

                properties.Add(new UpdateProperty
                {
                    Name = "IsDeleted",
                    Value = isenbale
                });
                properties.Add(new UpdateProperty
                {
                    Name = "Id",
                    Value = key,
                });

                // The inherited update's result is returned as is; only an exception leads to the
                // Error result below.
                var result = UpdateNavigation(key, properties, declare);
                return result;
            }
            catch (Exception e)
            {
                Logger.Debug("单个NavigationActivate出错:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        public OperationResult DeleteNavigation(int key)
        {
            // Key 0 is rejected before any lookup; negative keys are not checked here and go on to
            // the child check.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            // A parent that still has children is refused with NotEmptyDataSet rather than Error,
            // so callers can tell that case apart; its children must be removed or moved first.
            if (ExistChildNavigations(key))
            {
                return new OperationResult(OperationResultType.NotEmptyDataSet, OperationResultType.NotEmptyDataSet.ToDescription(), "存在子栏目");
            }
            var declare = new OperationInfo
            {
                OperationUser = 1,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            // Only Id is set on this stub. Called with (Navigation, OperationInfo), the next line
            // binds to the inherited delete, not to this class's int overload.
            var model = new Navigation
            {
                Id = key
            };
            var result = DeleteNavigation(model, declare);

            return result;
        }

        public OperationResult DeleteNavigation(List<int> keys)
        {
            // An empty list returns Error. A null list throws out of the method, since there is no
            // try block here.
            if (keys.Count == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var ks = new List<int>();
            // Keys that still have children are dropped silently, e.g. for [3, 4] where 3 has
            // children only [4] is passed on, and the result says nothing about 3.
            foreach (var key in keys)
            {
                if (!ExistChildNavigations(key))
                {
                    ks.Add(key);
                }
            }

            var declare = new OperationInfo
            {
                OperationUser = 1,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            // Called with (List<int>, OperationInfo), this binds to the inherited batch delete
            // rather than recursing into this method.
            var result = DeleteNavigation(ks, declare);

            return result;
        }

        /// <summary>
        /// Save for a navigation entry: copies the view model onto a new Navigation, then updates
        /// when Id is positive and inserts when it is 0 or negative. Any exception, including one
        /// raised by the argument check, is logged and mapped to Error.
        /// </summary>
        public OperationResult NavigationAct(NavigationModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                var item = new Navigation();
                item.Icon = model.Icon;
                // AddDate takes the model's OperationTime on updates as well as inserts.
                item.AddDate = model.OperationTime;
                item.IsDeleted = model.IsDeleted;
                // Both null and 0 are stored as null, e.g. ParentId 0 yields a top-level entry
                // while ParentId 5 is kept as 5.
                item.ParentId = null;
                if (model.ParentId != null && model.ParentId != 0)
                {
                    item.ParentId = model.ParentId;
                }
                item.Name = model.Name;
                item.Url = model.Url;
                item.Sort = model.Sort;
                var operationInfo = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };

                // Id is copied onto the entity only on this branch, so inserts go in with the
                // entity's default Id.
                if (model.Id > 0)
                {
                    item.Id = model.Id;
                    var editResult = UpdateNavigation(item, operationInfo);
                    return editResult;
                }
                var AddResult = InsertNavigation(item, operationInfo);
                return AddResult;
            }
            catch (Exception e)
            {
                Logger.Debug("NavigationAct:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        public OperationResult GetSonNavigationList(int? pid)
        {
            try
            {
                // pid may be null and is passed through unchanged; exceptions from the query are
                // logged and mapped to Error.
                var result = GetSonNavigations(pid);
                return result;
            }
            catch (Exception e)
            {
                Logger.Debug("GetSonNavigationList:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }
        #endregion

        #region 链接
        /// <summary>
        /// Same loop as the navigation batch toggle: each key goes through the single-key
        /// LinkActivate, and per-key results are not checked, so Success is returned unless an
        /// exception escapes the loop.
        /// </summary>
        public OperationResult LinkActivate(List<int> keys, bool isenbale)
        {

            try
            {
                var declare = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                declare.RoleName = "--";
                foreach (var key in keys)
                {
                    LinkActivate(key, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception e)
            {
                Logger.Debug("批量LinkActivate出错:" + e.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");


        }
        /// <summary>
        /// Unlike the navigation and image toggles, this writes the flag into IsFirst, not
        /// IsDeleted, e.g. key 9 with true sends [IsFirst=true, Id=9] to the inherited UpdateLink.
        /// </summary>
        public OperationResult LinkActivate(int key, bool isenbale)
        {
            try
            {
                var declare = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                declare.RoleName = "--";

                var properties = new List<UpdateProperty>();

                properties.Add(new UpdateProperty
                {
                    Name = "IsFirst",
                    Value = isenbale
                });
                properties.Add(new UpdateProperty
                {
                    Name = "Id",
                    Value = key,
                });

                var result = UpdateLink(key, properties, declare);
                return result;
            }
            catch (Exception e)
            {
                Logger.Debug("单个HomeImageActivate出错:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        /// <summary>
        /// Save for a link. A positive Id updates and anything else inserts, and Type 2 links get a
        /// generated content URL built from their Id.
        /// </summary>
        public OperationResult LinkAct(LinkModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                var item = new Links();
                item.Id = model.Id;
                item.Name = model.Name;
                item.Img = model.Img;
                item.Url = model.Url;
                item.IsFirst = model.IsFirst;
                item.HBContent = model.HBContent;
                item.Type = model.Type;
                // Forced to false on both insert and update, so saving a link also clears a
                // deleted flag.
                item.IsDeleted = false;

                // The IP comes from the model here, while the link delete and toggle paths use
                // 127.0.0.1.
                var operationInfo = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = model.Ip,
                    UserName = "平台系统",
                    RealName = "平台系统"
                };

                if (model.Id > 0)
                {
                    // On update, a Type 2 link whose IsFirst is false has its Url replaced, e.g.
                    // Id 12 gives /Information/Contents/12.html. When IsFirst is true, the
                    // submitted Url is kept.
                    if (!model.IsFirst)
                    {
                        if (model.Type == 2)
                        {
                            //系统文章
                            item.Url = "/Information/Contents/" + item.Id + ".html";
                        }
                    }
                    var editResult = UpdateLink(item, operationInfo);
                    return editResult;
                }

                // A new Type 2 link has no Id until the row exists. It is inserted first, the Url
                // is then rebuilt from item.Id as it stands after InsertLink, and a second
                // UpdateLink saves it. The caller sees the update's result.
                if (model.Type == 2)
                {
                    var AddResult = InsertLink(item, operationInfo);
                    if (AddResult.ResultType == OperationResultType.Success)
                    {
                        //系统文章
                        item.Url = "/Information/Contents/" + item.Id + ".html";
                        var editResult = UpdateLink(item, operationInfo);
                        return editResult;
                    }
                }
                // Links of other types are inserted once with the submitted Url.
                var h_AddResult = InsertLink(item, operationInfo);
                return h_AddResult;
            }
            catch (Exception e)
            {
                Logger.Debug("LinkAct:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        public OperationResult DeleteLink(int key)
        {
            // Key 0 returns Error without touching the store; no RoleName is set on this operator
            // info, unlike the image deletes.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var declare = new OperationInfo
            {
                OperationUser = 1,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            var model = new Links
            {
                Id = key
            };
            var result = DeleteLink(model, declare);

            return result;
        }

        public OperationResult DeleteLink(List<int> keys)
        {

            // The whole list goes to the inherited delete without any per-key filtering; an empty
            // list returns Error and a null list throws.
            if (keys.Count == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var declare = new OperationInfo
            {
                OperationUser = 1,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            var result = DeleteLink(keys, declare);

            return result;
        }

        public OperationResult GetLinkItemById(int id)
        {
            var result = GetLinkById(id);

            return result;
        }
        /// <summary>
        /// 获取友链列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetLinks(int pageIndex, int pageSize, string name)
        {
            // Link type 1 selects this list; GetHeZuoLinkList runs the same paged query with type
            // 2.
            var result = GetLinkList(pageIndex, pageSize, name, 1);

            return result;
        }

        /// <summary>
        /// 获取合作电商
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetHeZuoLinkList(int pageIndex, int pageSize, string name)
        {
            // Same query as GetLinks with link type 2.
            var result = GetLinkList(pageIndex, pageSize, name, 2);

            return result;
        }
        #endregion

        #region 轮播图片
        /// <summary>
        /// Save for a web carousel image: copies the model (Terminal goes into TerminalNum), then
        /// updates when Id is positive and inserts otherwise; exceptions are logged and mapped to
        /// Error.
        /// </summary>
        public OperationResult HomeImageAct(HomeImageModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                var item = new HomeImages();
                item.Id = model.Id;
                item.Name = model.Name;
                item.Img = model.Img;
                item.Url = model.Url;
                item.Title = model.Title;
                item.Content = model.Content;
                item.TerminalNum = model.Terminal;
                item.BackColor = model.BackColor;
                item.IsDeleted = model.IsDeleted;
                item.Place = model.Place;

                var operationInfo = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = model.Ip,
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                // RoleName is set to "--" on each write path in the carousel regions, as on the
                // navigation toggles.
                operationInfo.RoleName = "--";

                if (model.Id > 0)
                {
                    item.Id = model.Id;
                    var editResult = UpdateHomeImage(item, operationInfo);
                    return editResult;
                }
                var AddResult = InsertHomeImage(item, operationInfo);
                return AddResult;
            }
            catch (Exception e)
            {
                Logger.Debug("HomeImageAct:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        public OperationResult DeleteHomeImage(int key)
        {
            // Key 0 returns Error; other keys are deleted through a HomeImages stub carrying only
            // the Id.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var declare = new OperationInfo
            {
                OperationUser = 1,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            declare.RoleName = "--";
            var model = new HomeImages
            {
                Id = key
            };
            var result = DeleteHomeImage(model, declare);

            return result;
        }

        public OperationResult DeleteHomeImage(List<int> keys)
        {

            // An empty list returns Error; otherwise the full list goes to the inherited batch
            // delete unchanged.
            if (keys.Count == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var declare = new OperationInfo
            {
                OperationUser = 1,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            declare.RoleName = "--";
            var result = DeleteHomeImage(keys, declare);

            return result;
        }

        public OperationResult GetHomeImageItemById(int id)
        {
            var result = GetHomeImageById(id);

            return result;
        }

        /// <summary>
        /// The four list overloads forward different filters: terminal here, place, both, or
        /// neither. Each returns the inherited query's result unchanged.
        /// </summary>
        public OperationResult GetHomeImages(int pageIndex, int pageSize, string name, int terminal)
        {
            var result = GetHomeImageList(pageIndex, pageSize, name, terminal);

            return result;
        }

        public OperationResult GetHomeImagesByPlace(int pageIndex, int pageSize, string name, int place)
        {
            // Place goes to a separately named inherited query, because GetHomeImages(int, int,
            // string, int) already takes terminal as its fourth argument and C# cannot overload on
            // parameter meaning.
            var result = GetHomeImageListByPlace(pageIndex, pageSize, name, place);

            return result;
        }


        public OperationResult GetHomeImages(int pageIndex, int pageSize, string name, int terminal,int place)
        {
            var result = GetHomeImageList(pageIndex, pageSize, name, terminal, place);

            return result;
        }

        public OperationResult GetHomeImages(int pageIndex, int pageSize, string name)
        {
            var result = GetHomeImageList(pageIndex, pageSize, name);

            return result;
        }

        public OperationResult GetHomeImageItem()
        {
            // Forwards to the inherited GetHomeImageShow; the overload below passes a terminal
            // through to it.
            var result = GetHomeImageShow();

            return result;
        }
        public OperationResult GetHomeImageItem(int terminal)
        {
            var result = GetHomeImageShow(terminal);

            return result;
        }

        /// <summary>
        /// Batch toggle for web images. It loops over the single-key overload, and a per-key Error
        /// does not change the Success it returns.
        /// </summary>
        public OperationResult HomeImageActivate(List<int> keys, bool isenbale)
        {

            try
            {
                var declare = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                declare.RoleName = "--";
                foreach (var key in keys)
                {
                    HomeImageActivate(key, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception e)
            {
                Logger.Debug("批量HomeImageActivate出错:" + e.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");


        }
        /// <summary>
        /// Writes isenbale into IsDeleted, so true marks the image deleted, e.g. key 4 with true
        /// sends [IsDeleted=true, Id=4] to UpdateHomeImage.
        /// </summary>
        public OperationResult HomeImageActivate(int key, bool isenbale)
        {
            try
            {
                var declare = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                declare.RoleName = "--";

                var properties = new List<UpdateProperty>();

                properties.Add(new UpdateProperty
                {
                    Name = "IsDeleted",
                    Value = isenbale
                });
                properties.Add(new UpdateProperty
                {
                    Name = "Id",
                    Value = key,
                });

                var result = UpdateHomeImage(key, properties, declare);
                return result;
            }
            catch (Exception e)
            {
                Logger.Debug("单个HomeImageActivate出错:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }
        #endregion

        #region SEO管理
        /// <summary>
        /// 获取Seo列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <param name="Location"></param>
        /// <returns></returns>
        public OperationResult GetSeoList(int pageIndex, int pagesize, string name, int Location)
        {
            // base. is required here: unqualified, the call would bind to this very method, whose
            // signature matches, and recurse until the stack overflows. The same holds for each
            // SEO wrapper below.
            var result = base.GetSeoList(pageIndex, pagesize, name, Location);
            return result;
        }

        public OperationResult AddSeo(SEO model)
        {
            var result = base.AddSeo(model);
            return result;
        }

        public SEO GetSeoById(int Id)
        {
            var result = base.GetSeoById(Id);
            return result;
        }

        public OperationResult DelSeo(int Id)
        {
            var result = base.DelSeo(Id);
            return result;
        }

        public OperationResult DelSeo(int[] Ids)
        {
            var result = base.DelSeo(Ids);
            return result;
        }

        /// <summary>
        /// Passes all keys and the flag to one inherited call, instead of looping the way the other
        /// regions' batch toggles do.
        /// </summary>
        public OperationResult SeoEdit(List<int> Keys, bool isenbale)
        {
            var result = base.SeoEdit(Keys, isenbale);
            return result;
        }

        public IList<SEO> GelAllSeos(bool IsDeleted = false, int Location = 1)
        {
            // The cache key All-SEO does not include IsDeleted or Location, so the list cached
            // first is returned for any arguments until it expires. AddSeo, DelSeo and SeoEdit in
            // this class do not remove the entry.
            if (System.Web.HttpRuntime.Cache["All-SEO"] == null)
            {
                // Stored with no dependency, no absolute expiry and a 10-minute sliding window, so
                // the base query reruns only after the entry has gone 10 minutes unread. Callers
                // share the same list instance.
                System.Web.HttpRuntime.Cache.Insert("All-SEO", base.GelAllSeos(IsDeleted, Location), null,
                System.Web.Caching.Cache.NoAbsoluteExpiration,
                TimeSpan.FromMinutes(10));
            }
            // The as-cast yields null if the entry holds anything other than an IList<SEO>.
            return System.Web.HttpRuntime.Cache["All-SEO"] as IList<SEO>;
        }
        #endregion

        #region app轮播图片
        /// <summary>
        /// Same save pattern as HomeImageAct for AppHomeImages, without a terminal value; a
        /// positive Id updates and anything else inserts.
        /// </summary>
        public OperationResult AppHomeImageAct(AppHomeImagesModel model)
        {
            try
            {
                PublicHelper.CheckArgument(model, "model");
                var item = new AppHomeImages();
                item.Id = model.Id;
                item.Name = model.Name;
                item.Img = model.Img;
                item.Url = model.Url;
                item.Title = model.Title;
                item.Content = model.Content;
                item.BackColor = model.BackColor;
                item.IsDeleted = model.IsDeleted;
                item.Place = model.Place;

                var operationInfo = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = model.Ip,
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                operationInfo.RoleName = "--";

                if (model.Id > 0)
                {
                    item.Id = model.Id;
                    var editResult = UpdateAppHomeImage(item, operationInfo);
                    return editResult;
                }
                var AddResult = InsertAppHomeImage(item, operationInfo);
                return AddResult;
            }
            catch (Exception e)
            {
                Logger.Debug("AppHomeImageAct:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        public OperationResult DeleteAppHomeImage(int key)
        {
            // Key 0 returns Error; other keys go to the inherited delete as an Id-only stub with
            // RoleName "--".
            if (key == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var declare = new OperationInfo
            {
                OperationUser = 1,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            declare.RoleName = "--";
            var model = new AppHomeImages
            {
                Id = key
            };
            var result = DeleteAppHomeImage(model, declare);

            return result;
        }

        public OperationResult DeleteAppHomeImage(List<int> keys)
        {

            // An empty list returns Error; otherwise the list is passed on unfiltered.
            if (keys.Count == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            var declare = new OperationInfo
            {
                OperationUser = 1,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            declare.RoleName = "--";
            var result = DeleteAppHomeImage(keys, declare);

            return result;
        }

        public OperationResult GetAppHomeImageItemById(int id)
        {
            var result = GetAppHomeImageById(id);

            return result;
        }


        /// <summary>
        /// Place filtering has two entry points in this region: this method and the four-argument
        /// GetAppHomeImages, which forward to different inherited queries
        /// (GetAppHomeImageListByPlace and GetAppHomeImageList).
        /// </summary>
        public OperationResult GetAppHomeImagesByPlace(int pageIndex, int pageSize, string name, int place)
        {
            var result = GetAppHomeImageListByPlace(pageIndex, pageSize, name, place);

            return result;
        }

        public OperationResult GetAppHomeImages(int pageIndex, int pageSize, string name)
        {
            var result = GetAppHomeImageList(pageIndex, pageSize, name);

            return result;
        }

        public OperationResult GetAppHomeImages(int pageIndex, int pageSize, string name,int place)
        {
            var result = GetAppHomeImageList(pageIndex, pageSize, name, place);

            return result;
        }
        public OperationResult GetAppHomeImageItem()
        {
            // Forwards to the inherited GetAppHomeImageShow; unlike the web region, there is no
            // terminal overload.
            var result = GetAppHomeImageShow();

            return result;
        }

        /// <summary>
        /// Loops over the single-key toggle without checking its results, so Success comes back
        /// unless a call throws, in which case keys handled before it stay updated.
        /// </summary>
        public OperationResult AppHomeImageActivate(List<int> keys, bool isenbale)
        {

            try
            {
                var declare = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                declare.RoleName = "--";
                foreach (var key in keys)
                {
                    AppHomeImageActivate(key, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception e)
            {
                Logger.Debug("批量AppHomeImageActivate出错:" + e.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        /// <summary>
        /// Writes the flag into the app image's IsDeleted, e.g. key 2 with false sends
        /// [IsDeleted=false, Id=2] to the inherited UpdateAppHomeImage.
        /// </summary>
        public OperationResult AppHomeImageActivate(int key, bool isenbale)
        {
            try
            {
                var declare = new OperationInfo
                {
                    OperationUser = 1,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                declare.RoleName = "--";

                var properties = new List<UpdateProperty>();

                properties.Add(new UpdateProperty
                {
                    Name = "IsDeleted",
                    Value = isenbale
                });
                properties.Add(new UpdateProperty
                {
                    Name = "Id",
                    Value = key,
                });

                var result = UpdateAppHomeImage(key, properties, declare);
                return result;
            }
            catch (Exception e)
            {
                Logger.Debug("单个AppHomeImageActivate出错:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }
        #endregion
    }
}
