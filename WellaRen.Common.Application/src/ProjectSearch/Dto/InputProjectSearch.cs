using System;

namespace WellaRen.Common.Application.ProjectSearch.Dto
{
    /// <summary>
    /// Input shape for Models.ProjectSearch, copied to and from it by property name.
    /// </summary>
    public class InputProjectSearch
    {
        public int Id { get; set; }
        public string SerachKey { get; set; }
    }
}
