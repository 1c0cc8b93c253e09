/*
 * An MVC controller that renders information pages. Show turns a route value into either a content
 * Guid (a trailing ".html" is removed first) or a numeric category id, loads the matching content
 * or category, and writes left and top category menus, selected ids, breadcrumb titles and
 * previous/next links into ViewData and ViewBag before rendering. Every Show call also loads five
 * content items from category 33, sorted by total num, together with a map of their category
 * titles. Shown content is passed to UpdateTotalNum. The other actions load a partner link by
 * integer id, page through a category's contents, and list partners.
 */
using WellaRen.Common.Application.Content;
using WellaRen.Common.Application.Content.Dto;
using WellaRen.Common.Application.ContentCategory;
using WellaRen.Common.Application.ContentCategory.Dto;
using WellaRen.Common.Application.Links;
using WellaRen.Common.Application.Links.Dto;
using WellaRen.Common.Test;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace WellaRen.Common.Background.Controllers
{
    [CustomWEBException]
    public class InformationController : Controller
    {
        /// <summary>
        /// The controller holds two content services and two category services. _content and
        /// _contentCategory are used only for the sidebar list at the start of Show, and the other
        /// two for everything else; whether each pair is one instance depends on what the
        /// constructor receives.
        /// </summary>
        private IContentService _contentService;
        private IContentCategoryService _contentCategoryService;
        private ILinksService _linkService;
        private IContentService _content;
        private IContentCategoryService _contentCategory;
        public InformationController(IContentCategoryService contentCategory, ILinksService linkService, IContentService contentService, IContentCategoryService contentCategoryService, IContentService content)
        {
            _contentService = contentService;
            _contentCategoryService = contentCategoryService;
            _linkService = linkService;
            _content = content;
            _contentCategory = contentCategory;
        }
        

        public ActionResult Contents(string guid)
        {
            // int.Parse throws if guid is null or not an integer, so this action only works with
            // numeric ids.
            OutputLinks link = _linkService.GetPartnersById(int.Parse(guid));
            return View(link);
        }

        public ActionResult Show(string guid = "-1")
        {
            int total;
            // Asks for page 1 with size 5 of category 33, sorted by total num descending; the
            // total count is not used.
            var result = _content.GetContentsByCategoryByTotalNumDesc(33, 1, 5, out total);

            ViewData["IndustryInformation"] = result;
            Dictionary<int, string> catalogMin = new Dictionary<int, string>();

            // DistinctBy (MoreLinq) keeps the first item for each category id, so each category is
            // fetched once and its id maps to its title for the view.
            foreach (int id in result.DistinctBy(n => n.ContentCategoryId).Select(n => n.ContentCategoryId))
            {
                OutputContentCategory out1 =_contentCategory.GetCategory(id);
                catalogMin.Add(out1.Id, out1.Title);
            }
            ViewData["IndustryInformationCategory"] = catalogMin;


           

            // For example "abc.html" becomes "abc" before the Guid parse.
            if (guid.Contains("html"))
            {
                
                 guid = guid.Replace(".html", "");
            }
            Guid result1;
            // When the value is not a standard Guid string, Conv.ToGuid is tried; a result of
            // Guid.Empty sends the request to the category-id branch below.
            if (!Guid.TryParse(guid, out result1))
            {
                result1 = Conv.ToGuid(guid);
            }
            ViewBag.IsList = false;
            List<OutputContentCategory> topList = null;
            List<OutputContentCategory> leftList = null;
            OutputContent content = null;
            // Content branch: the request names one article, and this branch always returns,
            // whether or not the article is found.
            if (result1 != Guid.Empty)
            {
                content = _contentService.GetContentById(result1);
                if (content != null)
                {
                    // Neighbours are found by AddDate within the same category; false asks for the
                    // previous item and true for the next. ViewBag keys stay unset when there is
                    // no neighbour.
                    OutputContent prev = _contentService.GetContentPrevOrNext(false, content.AddDate, content.ContentCategoryId);
                    OutputContent next = _contentService.GetContentPrevOrNext(true, content.AddDate, content.ContentCategoryId);
                    if (prev != null)
                    {
                        ViewBag.prevId = prev.Id;
                        ViewBag.prevTitle = prev.Title;
                    }
                    if (next != null)
                    {
                        ViewBag.nextId = next.Id;
                        ViewBag.nextTitle = next.Title;
                    }
                }
                if (content != null)
                {
                    // topList holds the siblings of the content's category, meaning the children
                    // of its parent. If the first sibling has no parent, the category is top level
                    // and only a left menu is built. Otherwise the left menu holds the
                    // grandparent's children and the top menu holds the siblings, and both titles
                    // are prefixed with ">" for the breadcrumb.
                    int? parentId = _contentCategoryService.GetParentId(content.ContentCategoryId);
                    topList = _contentCategoryService.GetContentCategories(parentId);
                    if (topList != null && topList.Count > 0)
                    {
                        if (!topList[0].ParentId.HasValue)
                        {
                            ViewData["left"] = topList;
                            ViewBag.LeftId = content.ContentCategoryId;
                            ViewBag.LeftTile = _contentCategoryService.GetCategory(content.ContentCategoryId).Title;
                        }
                        else
                        {
                            OutputContentCategory out1 = _contentCategoryService.GetCategory(topList[0].ParentId.Value);
                            leftList = _contentCategoryService.GetContentCategories(out1.ParentId);
                            if (leftList != null && leftList.Count > 0)
                            {
                                ViewData["left"] = leftList;
                                ViewData["top"] = topList;
                                ViewBag.LeftId = out1.Id;
                                ViewBag.TopId = content.ContentCategoryId;
                                ViewBag.LeftTile = ">" + _contentCategoryService.GetCategory(out1.Id).Title;
                                ViewBag.TopTile = ">" + _contentCategoryService.GetCategory(content.ContentCategoryId).Title;
                            }
                            else
                            {
                                ViewData["top"] = topList;
                                ViewBag.LeftId =content.ContentCategoryId;
                            }
                        }
                    }
                    else
                    {
                        // A null or empty sibling list is still stored as the left menu, so the
                        // view must handle both cases.
                        ViewData["left"] = topList;
                        ViewBag.LeftId = content.ContentCategoryId;
                    } 
                    // Only content that was found is passed to UpdateTotalNum, so a miss leaves no
                    // count change.
                    _contentService.UpdateTotalNum(content);
                }
                ViewBag.IsList = false;
                // content is null here when GetContentById finds nothing.
                return (View(content));
            }
            // Category branch. int.Parse throws when guid is neither a Guid nor an integer; zero
            // and negative ids, such as the default "-1", skip to the final View(null).
            if (int.Parse(guid) > 0)
            {
                int? parentId = _contentCategoryService.GetParentId(int.Parse(guid));
                topList = _contentCategoryService.GetContentCategories(parentId);
                ViewBag.CId = guid;
                // A category with no parent is a root. Its children become the top menu, the
                // root's siblings the left menu, and the first child is preselected.
                if (!parentId.HasValue)
                {
                    leftList = _contentCategoryService.GetContentCategories(int.Parse(guid));
                    if (leftList != null && leftList.Count > 0)
                    {
                        ViewData["left"] = topList;
                        ViewData["top"] = leftList;
                        ViewBag.LeftId = guid;
                        ViewBag.TopId = leftList[0].Id;
                        ViewBag.LeftTile = ">" + _contentCategoryService.GetCategory(int.Parse(guid)).Title;
                        ViewBag.TopTile = ">" + _contentCategoryService.GetCategory(leftList[0].Id).Title;
                        ViewBag.CId = leftList[0].Id;
                        int leftTotal;
                        // One page of size 1 is enough to learn the total count. Exactly one item
                        // means it is shown directly (IsList false); 0 or 3 items leave content
                        // null with IsList true, so the view shows a list for ViewBag.CId.
                        var leftResult = _contentService.GetContentsByCategory(leftList[0].Id, 1, 1, out leftTotal);
                        if (leftTotal == 1)
                        {
                            if (leftResult[0] != null)
                            {
                                content = leftResult[0];
                                _contentService.UpdateTotalNum(leftResult[0]);
                            }
                            ViewBag.IsList = false;
                        }
                        else
                        {
                            ViewBag.IsList = true;
                        }
                        // Returning here means the single-item check below is skipped for roots
                        // that have children.
                        return View(content);
                    }
                    else
                    {
                        ViewData["left"] = topList;
                        ViewBag.LeftId = guid;

                    }
                }
                else
                {
                    // Same menu layout as the content branch, but the selected ids are the raw
                    // guid string rather than the content's category id.
                    if (topList != null && topList.Count > 0)
                    {
                        if (!topList[0].ParentId.HasValue)
                        {
                            ViewData["left"] = topList;
                            ViewBag.LeftId = guid;
                        }
                        else
                        {
                            OutputContentCategory out1 = _contentCategoryService.GetCategory(topList[0].ParentId.Value);
                            leftList = _contentCategoryService.GetContentCategories(out1.ParentId);
                            if (leftList != null && leftList.Count > 0)
                            {
                                ViewData["left"] = leftList;
                                ViewData["top"] = topList;
                                ViewBag.TopId = guid;
                                ViewBag.LeftId = out1.Id;
                                ViewBag.LeftTile = ">" + _contentCategoryService.GetCategory(out1.Id).Title;
                                ViewBag.TopTile = ">" + _contentCategoryService.GetCategory(int.Parse(guid)).Title;
                            }
                            else
                            {
                                ViewData["top"] = topList;
                                ViewBag.LeftId = guid;
                            }
                        }
                    }
                    else
                    {
                        ViewData["left"] = topList;
                        ViewBag.LeftId = guid;
                    }
                }
                int total1;
                // Same single-item check, done on the requested category itself. It is reached by
                // child categories and by roots without children.
                var categoryContents = _contentService.GetContentsByCategory(int.Parse(guid), 1, 1, out total1);
                if (total1 == 1)
                {
                    if (categoryContents[0] != null)
                    {
                        content = categoryContents[0];
                        _contentService.UpdateTotalNum(categoryContents[0]);
                    }
                    ViewBag.IsList = false;
                }
                else
                {
                    ViewBag.IsList = true;
                }
                return View(content);
            }
            return View(content);
        }

        /// <summary>
        /// page and size go straight to GetContentsByCategory; ViewBag.Count carries the full total
        /// so the view can page, and ViewBag.CId keeps the category for page links.
        /// </summary>
        public ActionResult ContentsList(int cId = 0, int page = 1, int size = 3)
        {
            int total;
            ViewBag.CId = cId;
            var result = _contentService.GetContentsByCategory(cId, page, size, out total);
            ViewBag.Count = total;
            return View(result);
        }

        public ActionResult PartnersList()
        {
            // The partners are passed in ViewData, not as the model, so the view is rendered with
            // a null model.
            ViewData["Partners"] = _linkService.GetPartners();
            return View();
        }

        public ActionResult NewbieGuide()
        {
            return View();
        }
    }
}
