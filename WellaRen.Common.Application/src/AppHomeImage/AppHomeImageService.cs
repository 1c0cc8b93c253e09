using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using WellaRen.Common.Application.AppHomeImage.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.AppHomeImage
{
    /// <summary>
    /// App 首页图片：直接读取，或经应用程序缓存读取。
    /// </summary>
    public class AppHomeImageService : IAppHomeImageService
    {
        private IAppHomeImageRespository _appHomeImage;

        public AppHomeImageService(IAppHomeImageRespository appHomeImage)
        {
            this._appHomeImage = appHomeImage;
        }

        public List<OutputAppHomeImage> GetAllAppHomeImage()
        {
            Mapper.CreateMap<Models.AppHomeImage, OutputAppHomeImage>();
            return _appHomeImage.GetAllAppHomeImage().Select(Mapper.Map<Models.AppHomeImage, OutputAppHomeImage>).ToList();
        }

        /// <summary>
        /// The list read by GetAllAppHomeImage, kept in the application's memory cache for 30 minutes, so a
        /// changed image shows once the entry expires.
        /// </summary>
        public List<OutputAppHomeImage> GetAppHomeImagesListByCache()
        {
            List<OutputAppHomeImage> list = MemoryCache.Default["AppHomeImagesList"] as List<OutputAppHomeImage>;
            if (list == null)
            {
                list = GetAllAppHomeImage();
                MemoryCache.Default.Set("AppHomeImagesList", list, DateTimeOffset.Now.AddMinutes(30));
            }
            return list;
        }
    }
}
