using WellaRen.Common.Application.BookProject.Dto;
using WellaRen.Common.Application.ZCProjects.Dto;

namespace WellaRen.Common.Background.Models
{
    /// <summary>
    /// 会员的一条项目预约（认购）记录及其项目
    /// </summary>
    public class BookProjectAndProject
    {
        /// <summary>
        /// 预约记录
        /// </summary>
        public OutputBookProject BookProject { get; set; }

        /// <summary>
        /// 预约的项目
        /// </summary>
        public OutputZCProjects Projects { get; set; }
    }
}
