/*
 * Declares two parameterless reads of home image lists. GetHomeImagesListByCache is the variant
 * whose name points to a cache.
 */
using WellaRen.Common.Application.HomeImage.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.HomeImage
{
    public interface IHomeImageService : WellaRen.Common.Test.IDependency
    {
        List<OutputHomeImage> GetAllHomeImage();

        List<OutputHomeImage> GetHomeImagesListByCache();
    }
}
