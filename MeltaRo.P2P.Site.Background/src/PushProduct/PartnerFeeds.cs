using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PushProduct
{
    /// <summary>
    /// 中诺接口的应答：status 0 正常，data 为数据
    /// </summary>
    public class ZNResult
    {
        public int status { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// data is a string, so the JSON it carries needs a second deserialization into the target
        /// type.
        /// </summary>
        public string data { get; set; }
    }

    /// <summary>
    /// 中诺项目列表的一项
    /// </summary>
    public class ZNProjectList
    {
        public string pid { get; set; }
        public string detailUrl { get; set; }
        /// <summary>
        /// 剩余天数
        /// </summary>
        public int? leftDays { get; set; }
        /// <summary>
        /// 募集金额
        /// </summary>
        public long amounted { get; set; }
        /// <summary>
        /// 进度（百分比）
        /// </summary>
        public float progress { get; set; }
    }

    /// <summary>
    /// 中诺项目详情
    /// </summary>
    public class ProjectDetail
    {
        public string pid { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public string img { get; set; }
        /// <summary>
        /// 所属行业
        /// </summary>
        public int? type { get; set; }
        public int? leftDays { get; set; }
        public long amount { get; set; }
        public long amounted { get; set; }
        public float progress { get; set; }
        public DateTime? startTime { get; set; }
        /// <summary>
        /// endTime is not nullable. If the field is missing it stays DateTime.MinValue, while a
        /// missing startTime stays null.
        /// </summary>
        public DateTime endTime { get; set; }
        /// <summary>
        /// 项目状态
        /// </summary>
        public int complete { get; set; }
        public List<Detail> detail { get; set; }
        public string detailUrl { get; set; }
    }

    /// <summary>
    /// 中诺项目详情中的图文
    /// </summary>
    public class Detail
    {
        public string title { get; set; }
        public string content { get; set; }
        public string image { get; set; }
    }

    /// <summary>
    /// 众筹之家认购通知的应答
    /// </summary>
    public class ZCZJResult
    {
        /// <summary>
        /// amount stays a string, so it is passed back exactly as given, with no number formatting.
        /// </summary>
        public ZCZJResult(string projectid, string amount, bool isfull, string msg)
        {
            this.projectid = projectid;
            this.amount = amount;
            this.isfull = isfull;
            this.msg = msg;
        }

        public string projectid { get; set; }
        /// <summary>
        /// 项目已认购的总金额
        /// </summary>
        public string amount { get; set; }
        /// <summary>
        /// 项目是否已认满
        /// </summary>
        public bool isfull { get; set; }
        public string msg { get; set; }

        /// <summary>
        /// 签名：数据与密钥连在一起的 MD5（32 位小写）
        /// </summary>
        public static string GenSign(string data, string key)
        {
            // The key is appended straight to the data with no separator, and the result is hashed
            // as UTF-8.
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(data + key));
                // Each of the 16 hash bytes becomes two lowercase hex digits, for 32 characters.
                // For example, 0x0A gives "0a".
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }
    }
}
