using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using WellaRen.Common.Test.FrameEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 众筹项目Respository
    /// </summary>
    public class ZCProjectsRespository : Repository<ZCProjects>, IZCProjectsRespository, IDependency
    {
        /// <summary>
        /// 热门项目：众包中（融资中，即融资列表的项目预热）的项目，支持人数多者在前
        /// </summary>
        public List<ZCProjects> GetHotProjects()
        {
            int status = (int)EnumProjectStatus.项目预热;
            return GetList(m => m.ProjectStatus == status).OrderByDescending(m => m.ProjectBoosters).ToList();
        }

        public List<ZCProjects> GetProductProjects(EnumProjectStatus status)
        {
            return GetProjectsByStatus(status);
        }

        public List<ZCProjects> GetSuccessProjects(EnumProjectStatus status)
        {
            return GetProjectsByStatus(status);
        }

        public List<ZCProjects> GetPreHeatProjects(EnumProjectStatus status)
        {
            return GetProjectsByStatus(status);
        }

        /// <summary>
        /// 查询状态在列表中的项目，新上线的在前
        /// </summary>
        public List<ZCProjects> GetProjectsStatusList(List<int> list)
        {
            return GetList(m => m.ProjectStatus.HasValue && list.Contains(m.ProjectStatus.Value)).OrderByDescending(m => m.ProjectOnlineTime).ToList();
        }

        /// <summary>
        /// 按项目名、行业名、发起人和状态分页查询；sort: 2 已筹金额, 3 支持人数, 4 完成比例, 其他 上线时间(均为倒序)
        /// </summary>
        public List<ZCProjects> GetProjectsByConditions(string name, int sort, string industryName, string initiateName, EnumProjectStatus type, int pageIndex, int pageSize, out int count)
        {
            return GetPage(Search(GetQuery(), name, industryName, initiateName, type), sort, pageIndex, pageSize, out count);
        }

        public List<ZCProjects> GetProjectsByConditions(string name, int sort, string industryName, string initiateName, EnumProjectStatus type, int category, int pageIndex, int pageSize, out int count)
        {
            return GetPage(Search(GetQuery().Where(m => m.Category == category), name, industryName, initiateName, type), sort, pageIndex, pageSize, out count);
        }

        /// <summary>
        /// 发布项目，返回新项目的id，失败时返回0
        /// </summary>
        public int PublishProject(ZCProjects project)
        {
            ZCProjects added = AddEntityOutId(project);
            return added == null ? 0 : added.id;
        }

        public int GetSuccessProjectCount(EnumProjectStatus status)
        {
            int s = (int)status;
            return Count(m => m.ProjectStatus == s);
        }

        public int GetDividendProjectCount(EnumProjectType type)
        {
            int category = (int)type;
            return Count(m => m.Category == category);
        }

        /// <summary>
        /// updateList为null时修改全部字段
        /// </summary>
        public bool UpdateProject(ZCProjects project, List<string> updateList)
        {
            return updateList == null ? UpdateEntity(project) : UpdateEntity(project, updateList);
        }

        public ZCProjects GetProjectById(int id)
        {
            return SingleOrDefault(m => m.id == id);
        }

        public List<ZCProjects> GetMyProject(Expression<Func<ZCProjects, bool>> where, int pageIndex, int pageSize, out int count)
        {
            return GetPageDataByDateTimeOrder(where, m => m.AddTime, pageIndex, pageSize, out count).ToList();
        }

        /// <summary>
        /// 我关注的项目；status为0时不按状态筛选
        /// </summary>
        public List<ZCProjects> GetMyAttentionProject(int uId, int status, int pageIndex, int pageSize, out int count)
        {
            IQueryable<FollowProject> follows = dbcontext.Set<FollowProject>();
            return GetMyProject(m => follows.Any(f => f.UserId == uId && f.ProjectId == m.id) && (status == 0 || m.ProjectStatus == status), pageIndex, pageSize, out count);
        }

        /// <summary>
        /// 我关注的项目中审核状态为status的项目
        /// </summary>
        public List<ZCProjects> GetMyAttentionCheckStatusProject(int uId, int status, int pageIndex, int pageSize, out int count)
        {
            IQueryable<FollowProject> follows = dbcontext.Set<FollowProject>();
            return GetMyProject(m => follows.Any(f => f.UserId == uId && f.ProjectId == m.id) && m.ProjectCheckStatus == status, pageIndex, pageSize, out count);
        }

        public int GetProjectCountByUserId(int id)
        {
            return Count(m => m.UserId == id);
        }

        public bool Del(int id)
        {
            return DeleteEntity(m => m.id == id);
        }

        /// <summary>
        /// 网站项目统计：项目总数
        /// </summary>
        public int SetIndexCount()
        {
            return Count();
        }

        /// <summary>
        /// 众包成功(及之后状态)项目的已筹金额合计
        /// </summary>
        public long SetIndexCountSuccess()
        {
            int success = (int)EnumProjectStatus.众包成功;
            return Convert.ToInt64(GetList(m => m.ProjectStatus >= success).Sum(m => m.ProjectMoney) ?? 0);
        }

        public int GetAllProjectCount()
        {
            return Count();
        }

        private List<ZCProjects> GetProjectsByStatus(EnumProjectStatus status)
        {
            int s = (int)status;
            return GetList(m => m.ProjectStatus == s).OrderByDescending(m => m.ProjectOnlineTime).ToList();
        }

        private IQueryable<ZCProjects> Search(IQueryable<ZCProjects> query, string name, string industryName, string initiateName, EnumProjectStatus type)
        {
            int status = (int)type;
            query = query.Where(m => m.ProjectStatus == status);
            if (!string.IsNullOrEmpty(name))
                query = query.Where(m => m.ProjectName.Contains(name));
            if (!string.IsNullOrEmpty(industryName))
            {
                IQueryable<ZCIndustry> industries = dbcontext.Set<ZCIndustry>();
                query = query.Where(m => industries.Any(i => i.Id == m.ProjectType && i.IndustryTypeName == industryName));
            }
            if (!string.IsNullOrEmpty(initiateName))
            {
                IQueryable<Users> users = dbcontext.Set<Users>();
                query = query.Where(m => users.Any(u => u.Id == m.UserId && (u.Name.Contains(initiateName) || u.NickName.Contains(initiateName))));
            }
            return query;
        }

        private List<ZCProjects> GetPage(IQueryable<ZCProjects> query, int sort, int pageIndex, int pageSize, out int count)
        {
            count = query.Count();
            switch (sort)
            {
                case 2: query = query.OrderByDescending(m => m.ProjectMoney); break;
                case 3: query = query.OrderByDescending(m => m.ProjectBoosters); break;
                case 4: query = query.OrderByDescending(m => m.ProjectMoney / m.ProjectPreSetMoney); break;
                default: query = query.OrderByDescending(m => m.ProjectOnlineTime); break;
            }
            return query.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }
    }
}
