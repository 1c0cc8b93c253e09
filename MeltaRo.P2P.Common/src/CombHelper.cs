/*
 * Builds time-ordered Guids and reports the client address; the two methods share no state.
 */
using System;
using System.Web;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// COMB 有序 Guid 与客户端 IP
    /// </summary>
    public static class CombHelper
    {
        /// <summary>
        /// 生成 COMB Guid：后 6 个字节为当前时间，按时间先后排序，减少索引碎片
        /// </summary>
        public static Guid NewComb()
        {
            byte[] bytes = Guid.NewGuid().ToByteArray();
            DateTime now = DateTime.Now;
            byte[] days = BitConverter.GetBytes((now - new DateTime(1900, 1, 1)).Days);
            // Counts since midnight in steps of about 3.33 ms; at noon that is 43,200,000 /
            // 3.333333 ≈ 12,960,001, which fits in the four bytes copied below.
            byte[] msecs = BitConverter.GetBytes((long)(now.TimeOfDay.TotalMilliseconds / 3.333333));
            // Reversing the BitConverter bytes puts the high byte first, so the copies below take
            // the low two day bytes and the low four tick bytes in big-endian order.
            Array.Reverse(days);
            Array.Reverse(msecs);
            Array.Copy(days, days.Length - 2, bytes, bytes.Length - 6, 2);
            Array.Copy(msecs, msecs.Length - 4, bytes, bytes.Length - 4, 4);
            return new Guid(bytes);
        }

        /// <summary>
        /// 当前请求的客户端 IP；不在请求中时为本机 127.0.0.1
        /// </summary>
        public static string GetIP()
        {
            var context = HttpContext.Current;
            string ip = context == null ? null : context.Request.UserHostAddress;
            return string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip;
        }
    }
}
