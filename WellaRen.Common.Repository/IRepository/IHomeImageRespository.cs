/*
 * Declares one parameterless read that returns every HomeImage record as a list.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by HomeImageRespository.
    /// </summary>
    public interface IHomeImageRespository : IDependency
    {
        List<HomeImage> GetAllHomeImage();
    }
}
