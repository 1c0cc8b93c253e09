/*
 * Declares the contract for a site service that handles navigation entries, links, home images,
 * app home images and SEO records. Activation and deletion members mostly come in pairs: one
 * overload takes a single key and the other takes a list of keys. The methods ending in Act take a
 * model object. Nearly every member returns OperationResult; the exceptions are GetSeoById and
 * GelAllSeos, which return SEO data directly.
 */
using System;
using System.Collections.Generic;
using System.Web;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Site.Models.Background;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IUISiteService
    {
        /// <summary>
        /// This overload pages and filters by name. The parameterless overload with the same name
        /// takes neither, so each implementation decides what it returns.
        /// </summary>
        OperationResult GetAllNavigationList(int pageIndex, int pageSize, string name);

        OperationResult GetParentNavigationList();

        OperationResult GetAllNavigationList();

        OperationResult GetNavigationItemById(int key);

        /// <summary>
        /// A single bool is applied to the whole key list, so one call cannot enable some keys and
        /// disable others.
        /// </summary>
        OperationResult NavigationActivate(List<int> keys, bool isenbale);

        OperationResult NavigationActivate(int key, bool isenbale);

        OperationResult DeleteNavigation(int key);

        OperationResult DeleteNavigation(List<int> keys);

        OperationResult NavigationAct(NavigationModel model);

        /// <summary>
        /// pid is nullable, so an implementation has to define what it returns when no parent key
        /// is given.
        /// </summary>
        OperationResult GetSonNavigationList(int? pid);

        OperationResult LinkActivate(List<int> keys, bool isenbale);

        OperationResult LinkActivate(int key, bool isenbale);

        OperationResult LinkAct(LinkModel model);

        OperationResult DeleteLink(int key);

        OperationResult DeleteLink(List<int> keys);

        OperationResult GetLinkItemById(int id);

        /// <summary>
        /// 获取友链列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetLinks(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 获取合作电商
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetHeZuoLinkList(int pageIndex, int pageSize, string name);

        OperationResult HomeImageAct(HomeImageModel model);

        OperationResult DeleteHomeImage(int key);

        OperationResult DeleteHomeImage(List<int> keys);

        OperationResult GetHomeImageItemById(int id);

        OperationResult GetHomeImages(int pageIndex, int pageSize, string name, int terminal);

        /// <summary>
        /// This needs its own name: an overload of GetHomeImages with place as the fourth int would
        /// have the same signature as the terminal overload, and C# would not compile it.
        /// </summary>
        OperationResult GetHomeImagesByPlace(int pageIndex, int pageSize, string name, int place);

        OperationResult GetHomeImages(int pageIndex, int pageSize, string name, int terminal, int place);

        OperationResult GetHomeImages(int pageIndex, int pageSize, string name);

        OperationResult GetHomeImageItem();

        OperationResult GetHomeImageItem(int terminal);

        OperationResult HomeImageActivate(List<int> keys, bool isenbale);

        OperationResult HomeImageActivate(int key, bool isenbale);

        /// <summary>
        /// 获取Seo列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <param name="Location"></param>
        /// <returns></returns>
        OperationResult GetSeoList(int pageIndex, int pagesize, string name, int Location);

        OperationResult AddSeo(SEO model);

        /// <summary>
        /// Unlike the other lookups, this returns the entity itself, so callers get no result
        /// status from it.
        /// </summary>
        SEO GetSeoById(int Id);

        OperationResult DelSeo(int Id);

        /// <summary>
        /// This bulk delete takes an int array, while the other bulk deletes take List&lt;int&gt;.
        /// </summary>
        OperationResult DelSeo(int[] Ids);

        OperationResult SeoEdit(List<int> Keys, bool isenbale);

        /// <summary>
        /// C# binds default values into the calling code, so callers that omit arguments get false
        /// and 1 fixed when they are compiled.
        /// </summary>
        IList<SEO> GelAllSeos(bool IsDeleted = false, int Location = 1);

        OperationResult AppHomeImageAct(AppHomeImagesModel model);

        OperationResult DeleteAppHomeImage(int key);

        OperationResult DeleteAppHomeImage(List<int> keys);

        OperationResult GetAppHomeImageItemById(int id);

        OperationResult GetAppHomeImagesByPlace(int pageIndex, int pageSize, string name, int place);

        OperationResult GetAppHomeImages(int pageIndex, int pageSize, string name);

        /// <summary>
        /// The parameter list is the same as GetAppHomeImagesByPlace's, so only the method name
        /// tells the two apart.
        /// </summary>
        OperationResult GetAppHomeImages(int pageIndex, int pageSize, string name, int place);

        OperationResult GetAppHomeImageItem();

        OperationResult AppHomeImageActivate(List<int> keys, bool isenbale);

        OperationResult AppHomeImageActivate(int key, bool isenbale);
    }
}
