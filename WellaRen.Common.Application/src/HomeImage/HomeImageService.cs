using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using WellaRen.Common.Application.HomeImage.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.HomeImage
{
    /// <summary>
    /// 首页图片：直接读取，或经应用程序缓存读取。
    /// </summary>
    public class HomeImageService : IHomeImageService
    {
        private IHomeImageRespository _appHomeImage;

        public HomeImageService(IHomeImageRespository appHomeImage)
        {
            this._appHomeImage = appHomeImage;
        }

        public List<OutputHomeImage> GetAllHomeImage()
        {
            Mapper.CreateMap<Models.HomeImage, OutputHomeImage>();
            return _appHomeImage.GetAllHomeImage().Select(Mapper.Map<Models.HomeImage, OutputHomeImage>).ToList();
        }

        /// <summary>
        /// The list read by GetAllHomeImage, kept in the application's memory cache for 30 minutes, so a
        /// changed image shows once the entry expires.
        /// </summary>
        public List<OutputHomeImage> GetHomeImagesListByCache()
        {
            List<OutputHomeImage> list = MemoryCache.Default["HomeImagesList"] as List<OutputHomeImage>;
            if (list == null)
            {
                list = GetAllHomeImage();
                MemoryCache.Default.Set("HomeImagesList", list, DateTimeOffset.Now.AddMinutes(30));
            }
            return list;
        }
    }
}
