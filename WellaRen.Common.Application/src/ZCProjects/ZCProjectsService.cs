/*
 * Adapts the project repository to DTOs. Most read methods fetch Models.ZCProjects from the
 * injected IZCProjectsRespository, register a map on AutoMapper's static Mapper, map each entity
 * to an output DTO and, in some methods, overwrite ProjectProgressRate or ProjectSingleMoney with
 * computed values. Write methods map input DTOs back to entities before handing them to the
 * repository, and the count, delete and statistics methods pass straight through. The repository
 * is the only state, set once in the constructor. Since CreateMap runs right before each Map, no
 * method depends on another being called first to configure mapping.
 */
using AutoMapper;
using WellaRen.Common.IRepository;
using System;
using System.Collections.Generic;
using WellaRen.Common.Test;
using WellaRen.Common.Application.ZCProjects.Dto;
using WellaRen.Common.Models;
using WellaRen.Common.Test.FrameEnum;

namespace WellaRen.Common.Application.ZCProjects
{
    /// <summary>
    /// Holds no state besides the repository, so any two instances behave alike when given the same
    /// repository.
    /// </summary>
    public class ZCProjectsService : IZCProjectsService
    {
        /// <summary>
        /// Assigned only in the constructor; every method in the class delegates to it.
        /// </summary>
        private IZCProjectsRespository _zcProjects;
        public ZCProjectsService(IZCProjectsRespository zcProjects)
        {
            this._zcProjects = zcProjects;
        }

        /// <summary>
        /// Plain mapping with no computed fields, so ProjectProgressRate keeps whatever the mapper
        /// gives it.
        /// </summary>
        public List<OutputZCProjects> GetHotProjects()
        {
            List<Models.ZCProjects> listProject = _zcProjects.GetHotProjects();
            List<OutputZCProjects> listDtoProject = new List<OutputZCProjects>();
            OutputZCProjects dtoProject;

            // An empty repository list yields an empty DTO list, not null.
            foreach (var item in listProject)
            {
                // CreateMap runs on every iteration before Map, so mapping works without startup
                // configuration; the static Mapper is shared across the process.
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                dtoProject = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);
                listDtoProject.Add(dtoProject);
            }
            return listDtoProject;
        }

        /// <summary>
        /// Unlike the other list reads, this one derives progress from three money sources per
        /// project.
        /// </summary>
        public List<OutputZCProjects> GetProductProjects(EnumProjectStatus status)
        {
            List<Models.ZCProjects> listProject = _zcProjects.GetProductProjects(status);
            List<OutputZCProjects> listDtoProject = new List<OutputZCProjects>();
            OutputZCProjects dtoProject;

            foreach (var item in listProject)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                dtoProject = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);
                // Lifted multiplication: bossMoney is null whenever a nullable operand is null.
                decimal? bossMoney = item.BossNum * item.ProjectSingleMoney;
                double currentProjectMoney = Convert.ToDouble(item.ProjectInvestor) + Convert.ToDouble(item.ProjectMoney) + Convert.ToDouble(bossMoney);
                // Percentage of ProjectPreSetMoney to one decimal, e.g. 30000 current over 80000
                // preset gives 37.5. Division is in double, so a zero preset yields Infinity, or
                // NaN if current is also 0, instead of throwing.
                dtoProject.ProjectProgressRate = Math.Round(Convert.ToDouble(currentProjectMoney) / Convert.ToDouble(item.ProjectPreSetMoney) * 100, 1); 

                listDtoProject.Add(dtoProject);
            }
            return listDtoProject;
        }

        public List<OutputZCProjectsAndOpenShopPlan> GetSuccessProjects(EnumProjectStatus type)
        {
            List<Models.ZCProjects> listProject = _zcProjects.GetSuccessProjects(type);
            List<OutputZCProjectsAndOpenShopPlan> listDtoProject = new List<OutputZCProjectsAndOpenShopPlan>();
            OutputZCProjectsAndOpenShopPlan dtoProject;

            foreach (var item in listProject)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjectsAndOpenShopPlan>();
                dtoProject = Mapper.Map<Models.ZCProjects, OutputZCProjectsAndOpenShopPlan>(item);
                // Progress is set to 100 instead of being computed, so these DTOs never show a
                // partial rate.
                dtoProject.ProjectProgressRate = 100;
                listDtoProject.Add(dtoProject);
            }
            return listDtoProject;
        }

        public List<OutputZCProjectsAndOpenShopPlan> GetProjectsStatusList(List<int> list)
        {
            List<Models.ZCProjects> listProject = _zcProjects.GetProjectsStatusList(list);
            List<OutputZCProjectsAndOpenShopPlan> listDtoProject = new List<OutputZCProjectsAndOpenShopPlan>();
            OutputZCProjectsAndOpenShopPlan dtoProject;

            foreach (var item in listProject)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjectsAndOpenShopPlan>();
                dtoProject = Mapper.Map<Models.ZCProjects, OutputZCProjectsAndOpenShopPlan>(item);
                // Same fixed 100 as GetSuccessProjects, whatever statuses are passed in list.
                dtoProject.ProjectProgressRate = 100;
                listDtoProject.Add(dtoProject);
            }
            return listDtoProject;
        }

        /// <summary>
        /// Plain mapping like GetHotProjects, with the status type forwarded to the repository.
        /// </summary>
        public List<OutputZCProjects> GetPreHeatProjects(EnumProjectStatus type)
        {
            List<Models.ZCProjects> listProject = _zcProjects.GetPreHeatProjects(type);
            List<OutputZCProjects> listDtoProject = new List<OutputZCProjects>();
            OutputZCProjects dtoProject;

            foreach (var item in listProject)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                dtoProject = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);
                listDtoProject.Add(dtoProject);
            }
            return listDtoProject;
        }

        public List<OutputZCProjects> GetProjectsByConditions(string name, int sort, string industryName, string initiateName, EnumProjectStatus type, int pageIndex, int pageSize, out int count)
        {
            // count is assigned by the repository through out; the filters and paging values are
            // forwarded unchanged.
            var listProjects = _zcProjects.GetProjectsByConditions(name, sort, industryName, initiateName, type, pageIndex, pageSize, out count);
            List<OutputZCProjects> list = new List<OutputZCProjects>();
            OutputZCProjects projects;
            foreach (Models.ZCProjects item in listProjects)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                projects = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);

                // Ended projects are set to 100; other statuses use ProjectMoney alone over
                // ProjectPreSetMoney, e.g. 25000 of 100000 gives 25.0, whereas GetProductProjects
                // also adds investor and boss money.
                if (type == EnumProjectStatus.Ended)
                {
                    projects.ProjectProgressRate = 100;
                }
                else
                {
                    projects.ProjectProgressRate = Math.Round(Convert.ToDouble(item.ProjectMoney) / Convert.ToDouble(item.ProjectPreSetMoney) * 100, 1);
                }

                list.Add(projects);
            }

            return list;
        }


        /// <summary>
        /// Same as the previous overload, with an extra category argument forwarded to the
        /// repository.
        /// </summary>
        public List<OutputZCProjects> GetProjectsByConditions(string name, int sort, string industryName, string initiateName, EnumProjectStatus type, int category, int pageIndex, int pageSize, out int count)
        {
            var listProjects = _zcProjects.GetProjectsByConditions(name, sort, industryName, initiateName, type, category, pageIndex, pageSize, out count);
            List<OutputZCProjects> list = new List<OutputZCProjects>();
            OutputZCProjects projects;
            foreach (Models.ZCProjects item in listProjects)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                projects = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);
                // Same Ended rule and ProjectMoney-only rate as the overload above.
                if (type == EnumProjectStatus.Ended)
                {
                    projects.ProjectProgressRate = 100;
                }
                else
                {
                    projects.ProjectProgressRate = Math.Round(Convert.ToDouble(item.ProjectMoney) / Convert.ToDouble(item.ProjectPreSetMoney) * 100, 1);
                }
                list.Add(projects);
            }

            return list;
        }


        /// <summary>
        /// Maps the input DTO to an entity and returns the repository's int result unchanged.
        /// </summary>
        public int PublishProject(InputZCProjects zcProject)
        {
            //进行对象数据映射
            Mapper.CreateMap<InputZCProjects, Models.ZCProjects>();
            Models.ZCProjects item = Mapper.Map<InputZCProjects, Models.ZCProjects>(zcProject);
            int output = _zcProjects.PublishProject(item);
            return output;
        }

        public int GetSuccessProjectCount(EnumProjectStatus status)
        {
            int count = _zcProjects.GetSuccessProjectCount(status);
            return count;
        }

        public int GetDividendProjectCount(EnumProjectType type)
        {
            int count = _zcProjects.GetDividendProjectCount(type);
            return count;
        }

        /// <summary>
        /// 修改项目信息
        /// </summary>
        /// <param name="input">项目信息对象</param>
        /// <param name="updateList">需要修改对象属性：为null时代表修改全部</param>
        /// <returns>是否修改成功</returns>
        public bool UpdateProject(InputZCProjects input, List<string> updateList)
        {
            //进行对象数据映射
            Mapper.CreateMap<InputZCProjects, Models.ZCProjects>();
            // updateList is forwarded untouched, so what a null list means is decided in the
            // repository.
            Models.ZCProjects item = Mapper.Map<InputZCProjects, Models.ZCProjects>(input);

            bool flag = _zcProjects.UpdateProject(item, updateList);
            return flag;
        }


        public OutputZCProjects GetProjectById(int id)
        {
            // The entity is mapped as returned, with no per-field adjustments and no check on the
            // result.
            Models.ZCProjects projects = _zcProjects.GetProjectById(id);
            Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
            OutputZCProjects output = Mapper.Map<Models.ZCProjects, OutputZCProjects>(projects);
            return output;
        }

        public List<OutputZCProjects> GetMyProject(int uID, int status, int pageIndex, int pageSize, out int count)
        {
            List<Models.ZCProjects> projects = null;
            List<OutputZCProjects> dtoProject = new List<OutputZCProjects>();
            // status 0 drops the status filter and keeps all of the user's projects; any other
            // value also requires ProjectStatus to match, e.g. status 2 keeps only that user's
            // projects with ProjectStatus 2.
            if (status == 0)
                projects = _zcProjects.GetMyProject(m => m.UserId == uID, pageIndex, pageSize, out count);
            else
                projects = _zcProjects.GetMyProject(m => m.UserId == uID && m.ProjectStatus == status, pageIndex, pageSize, out count);
            foreach (var item in projects)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                OutputZCProjects output = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);
                dtoProject.Add(output);
            }
            return dtoProject;
        }

        public List<OutputZCProjects> GetMyCheckStatusProject(int uID, int status, int pageIndex, int pageSize, out int count)
        {
            List<Models.ZCProjects> projects = null;
            List<OutputZCProjects> dtoProject = new List<OutputZCProjects>();
            // Unlike GetMyProject, 0 is not special here: status 0 filters for ProjectStatus equal
            // to 0.
            projects = _zcProjects.GetMyProject(m => m.UserId == uID && m.ProjectStatus == status, pageIndex, pageSize, out count);
            foreach (var item in projects)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                OutputZCProjects output = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);
                dtoProject.Add(output);
            }
            return dtoProject;
        }


        public List<OutputZCProjects> GetMyAttentionProject(int uId, int status, int pageIndex, int pageSize, out int count)
        {
            // uId and status go to a dedicated repository query, and the entities are mapped with
            // no adjustments.
            List<Models.ZCProjects> projects = _zcProjects.GetMyAttentionProject(uId, status, pageIndex, pageSize, out count);
            List<OutputZCProjects> dtoProject = new List<OutputZCProjects>();
            foreach (var item in projects)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                OutputZCProjects output = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);
                dtoProject.Add(output);
            }
            return dtoProject;
        }

        public List<OutputZCProjects> GetMyAttentionCheckStatusProject(int uId, int status, int pageIndex, int pageSize, out int count)
        {
            List<Models.ZCProjects> projects = _zcProjects.GetMyAttentionCheckStatusProject(uId, status, pageIndex, pageSize, out count);
            List<OutputZCProjects> dtoProject = new List<OutputZCProjects>();
            foreach (var item in projects)
            {
                Mapper.CreateMap<Models.ZCProjects, OutputZCProjects>();
                OutputZCProjects output = Mapper.Map<Models.ZCProjects, OutputZCProjects>(item);
                // Overwrites the mapped value with ProjectPreSetMoney / ProjectAmount / 10000
                // rounded to 3 places, e.g. 1000000 over 50 gives 2.000. The division runs in the
                // properties' own type before Convert.ToDecimal.
                output.ProjectSingleMoney = decimal.Round(Convert.ToDecimal(item.ProjectPreSetMoney / item.ProjectAmount / 10000), 3);
                dtoProject.Add(output);
            }
            return dtoProject;
        }



        /// <summary>
        /// Pass-through to the repository with no mapping.
        /// </summary>
        public int GetProjectCountByUserId(int id)
        {
            return _zcProjects.GetProjectCountByUserId(id);
        }

        /// <summary>
        /// Returns the repository's bool for deleting the project with this id.
        /// </summary>
        public bool Del(int id)
        {
            return this._zcProjects.Del(id);
        }

        /// <summary>
        /// 网站项目统计
        /// </summary>
        /// <returns>项目总额</returns>
        public int SetIndexCount()
        {
            // Returns an int, while IBookProjectService.SetIndexCount returns a long.
            return this._zcProjects.SetIndexCount();
        }

        /// <summary>
        /// 网站众筹项目统计
        /// </summary>
        /// <returns>已筹金额</returns>
        public long SetIndexCountSuccess()
        {
            // Returns a long from the repository unchanged, unlike SetIndexCount's int.
            return this._zcProjects.SetIndexCountSuccess();
        }

        /// <summary>
        /// 获取总项目数
        /// </summary>
        /// <returns>新增众筹项目数</returns>
        public int GetAllProjectCount()
        {
            // Pass-through to the repository; no filter argument is taken.
            return this._zcProjects.GetAllProjectCount();
        }
    }
}
