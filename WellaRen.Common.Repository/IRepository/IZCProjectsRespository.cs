using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using WellaRen.Common.Test.FrameEnum;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 众筹项目仓储接口(ZCProjectsRespository)
    /// </summary>
    public interface IZCProjectsRespository : IDependency
    {
        List<ZCProjects> GetHotProjects();
        List<ZCProjects> GetProductProjects(EnumProjectStatus status);
        List<ZCProjects> GetSuccessProjects(EnumProjectStatus status);
        List<ZCProjects> GetProjectsStatusList(List<int> list);
        List<ZCProjects> GetPreHeatProjects(EnumProjectStatus status);
        List<ZCProjects> GetProjectsByConditions(string name, int sort, string industryName, string initiateName, EnumProjectStatus type, int pageIndex, int pageSize, out int count);
        List<ZCProjects> GetProjectsByConditions(string name, int sort, string industryName, string initiateName, EnumProjectStatus type, int category, int pageIndex, int pageSize, out int count);
        int PublishProject(ZCProjects project);
        int GetSuccessProjectCount(EnumProjectStatus status);
        int GetDividendProjectCount(EnumProjectType type);
        bool UpdateProject(ZCProjects project, List<string> updateList);
        ZCProjects GetProjectById(int id);
        List<ZCProjects> GetMyProject(Expression<Func<ZCProjects, bool>> where, int pageIndex, int pageSize, out int count);
        List<ZCProjects> GetMyAttentionProject(int uId, int status, int pageIndex, int pageSize, out int count);
        List<ZCProjects> GetMyAttentionCheckStatusProject(int uId, int status, int pageIndex, int pageSize, out int count);
        int GetProjectCountByUserId(int id);
        bool Del(int id);
        int SetIndexCount();
        long SetIndexCountSuccess();
        int GetAllProjectCount();
    }
}
