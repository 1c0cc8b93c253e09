/*
 * Declares reads of landing pages as OutputFootPage lists, either the parameterless full read or
 * one taking an integer id.
 */
using WellaRen.Common.Application.FootPage.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.FootPage
{
    public interface IFootPageService : IDependency
    {
        /// <summary>
        /// 获取所有落地页
        /// </summary>
        /// <returns>所有落地页列表</returns>
        List<OutputFootPage> GetAllFootPage();

        List<OutputFootPage> GetAllFootPageBySort(int id);
    }
}
