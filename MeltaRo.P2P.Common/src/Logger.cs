/*
 * Formats each message as a local yyyy-MM-dd HH:mm:ss timestamp, a bracketed level of DEBUG or
 * COMMENT and the text, then hands it to Trace.WriteLine through the shared private Write.
 */
using System;
using System.Diagnostics;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 日志记录：写入 System.Diagnostics.Trace，由配置文件中的跟踪侦听器决定输出位置
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// 调试与异常信息
        /// </summary>
        public static void Debug(string message)
        {
            Write("DEBUG", message);
        }

        /// <summary>
        /// 说明性信息
        /// </summary>
        public static void Comment(string message)
        {
            Write("COMMENT", message);
        }

        private static void Write(string level, string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, level, message));
        }
    }
}
