using System;
using System.Configuration;
using System.Net;
using System.Text;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Zc;
using Newtonsoft.Json;

namespace PushProduct
{
    /// <summary>
    /// 把项目推送到合作平台：PushData 推送到 PushProductUrl，PushCsaiData 推送到财探（PushCsaiUrl），
    /// 以 JSON 提交，平台的应答即推送结果
    /// </summary>
    public static class PushProjects
    {
        /// <summary>
        /// 由项目生成推送数据
        /// </summary>
        /// <param name="data">项目</param>
        /// <param name="author">发布人（项目所有人的真实姓名）</param>
        public static PushModel GetModel(ZCProjects data, string author)
        {
            // Null amounts become 0. amounted adds ProjectInvestor and ProjectMoney; for example,
            // 3000 + 2000 = 5000.
            return new PushModel
            {
                pid = data.Id.ToString(),
                name = data.ProjectName,
                author = author,
                type = data.ProjectType,
                summary = data.ProjectOneWord,
                img = data.ProjectShowImage,
                amount = data.ProjectPreSetMoney ?? 0,
                amounted = (data.ProjectInvestor ?? 0) + (data.ProjectMoney ?? 0),
                singleMoney = data.ProjectSingleMoney ?? 0,
                raiseDays = data.ProjectRaiseDay,
                startTime = data.ProjectOnlineTime,
                status = data.ProjectStatus,
                url = DetailUrl(data.Id)
            };
        }

        /// <summary>
        /// 推送项目，返回平台的应答；无法送达时 code 为 -1
        /// </summary>
        public static PushResult PushData(PushModel model)
        {
            // Any failure is logged with the pid and turned into code -1 rather than thrown. This
            // covers network errors, an error HTTP status or an unreadable answer.
            try
            {
                return Post<PushResult>(ConfigHelper.GetAppSettings("PushProductUrl"), model);
            }
            catch (Exception e)
            {
                Logger.Debug("PushProjects.PushData 推送失败 " + model.pid + " " + e);
                return new PushResult { code = -1, reason = "推送失败：" + e.Message };
            }
        }

        /// <summary>
        /// 由项目生成推送到财探的数据
        /// </summary>
        /// <param name="data">项目</param>
        /// <param name="author">发布人（项目所有人的真实姓名）</param>
        public static CsaiModel GetCsaiModel(ZCProjects data, string author)
        {
            return new CsaiModel
            {
                projectId = data.Id.ToString(),
                title = data.ProjectName,
                author = author,
                description = data.ProjectOneWord,
                image = data.ProjectShowImage,
                targetAmount = data.ProjectPreSetMoney ?? 0,
                raisedAmount = (data.ProjectInvestor ?? 0) + (data.ProjectMoney ?? 0),
                onlineTime = data.ProjectOnlineTime,
                raiseDays = data.ProjectRaiseDay,
                status = data.ProjectStatus,
                link = DetailUrl(data.Id)
            };
        }

        /// <summary>
        /// 推送项目到财探，返回平台的应答；无法送达时 code 为 -1
        /// </summary>
        public static PushCsaiResult PushCsaiData(CsaiModel model)
        {
            try
            {
                // This has the same failure handling as PushData, keyed by projectId.
                return Post<PushCsaiResult>(ConfigHelper.GetAppSettings("PushCsaiUrl"), model);
            }
            catch (Exception e)
            {
                Logger.Debug("PushProjects.PushCsaiData 推送失败 " + model.projectId + " " + e);
                return new PushCsaiResult { code = -1, msg = "推送失败：" + e.Message };
            }
        }

        /// <summary>
        /// 前台的项目详情页地址
        /// </summary>
        private static string DetailUrl(int id)
        {
            // DomainFrontPath is joined with no separator, so it must end with "/". For example,
            // "prefix/" with id 12 gives "prefix/Product/ProjectDetail/12.html". A missing setting
            // concatenates as empty, which gives a relative path.
            return ConfigurationManager.AppSettings["DomainFrontPath"] + "Product/ProjectDetail/" + id + ".html";
        }

        private static T Post<T>(string url, object model)
        {
            using (var client = new WebClient())
            {
                // UTF-8 covers both the request body and the decoding of the answer.
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                // UploadString sends a POST and throws WebException for an error status; the
                // callers turn that into -1.
                string answer = client.UploadString(url, JsonConvert.SerializeObject(model));
                return JsonConvert.DeserializeObject<T>(answer);
            }
        }
    }
}
