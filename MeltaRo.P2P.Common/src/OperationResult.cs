namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 业务操作结果：结果类型、返回消息、日志消息与附加数据
    /// </summary>
    public class OperationResult
    {
        public OperationResult(OperationResultType resultType)
        {
            ResultType = resultType;
        }

        public OperationResult(OperationResultType resultType, string message)
            : this(resultType)
        {
            Message = message;
        }

        public OperationResult(OperationResultType resultType, string message, object appendData)
            : this(resultType, message)
        {
            AppendData = appendData;
        }

        /// <summary>
        /// A string third argument is the log message, not the appended data.
        /// </summary>
        public OperationResult(OperationResultType resultType, string message, string logMessage)
            : this(resultType, message)
        {
            LogMessage = logMessage;
        }

        /// <summary>
        /// 操作结果类型
        /// </summary>
        public OperationResultType ResultType { get; set; }

        /// <summary>
        /// 返回消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 日志消息
        /// </summary>
        public string LogMessage { get; set; }

        /// <summary>
        /// 附加数据
        /// </summary>
        public object AppendData { get; set; }
    }
}
