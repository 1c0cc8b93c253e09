/*
 * Declares two parameterless reads of the home images, both returning an OutputAppHomeImage list.
 */
using WellaRen.Common.Application.AppHomeImage.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.AppHomeImage
{
    public interface IAppHomeImageService : IDependency
    {
        /// <summary>
        /// 获取所有图片
        /// </summary>
        /// <returns>所有图片列表</returns>
        List<OutputAppHomeImage> GetAllAppHomeImage();
        /// <summary>
        /// Same return type as GetAllAppHomeImage and also takes no arguments.
        /// </summary>
        List<OutputAppHomeImage> GetAppHomeImagesListByCache();
    }
}
