/*
 * String constants shared by the request and response packages: the encoding named in the request
 * XML declaration, the root element name, and transaction code strings grouped by kind.
 */
namespace MeltaRo.P2P.Common.WithdrawHelp
{
    internal class InternalConstants
    {
        internal const string Encode = "GBK";
        /// <summary>
        /// Request uses this as the root element name, while Response's XPath expressions spell
        /// "/AIPG" literally, so the two must stay equal.
        /// </summary>
        internal const string RootNode = "AIPG";
        //交易代码
        internal const string QueryTrxCode = "200001";
        internal const string BatchPayTrxCode = "100002";
        internal const string BatchCollectTrxCode = "100001";
        internal const string PorceSignInTrxCode = "220000";
        //单笔代收
        internal const string SingleColTrxCode = "100011";
        internal const string PorceSingleColTrxCode = "100013";
        internal const string ColChongZhengTrxCode = "100012";
        //交易状态查询
        internal const string trxCheckTrxCode = "200003";
        //签约
        internal const string newSignApplyTrxCode = "210007";
        internal const string newSignSyncTrxCode = "210008";
        internal const string SignCheckTrxCode = "210002";
        internal const string SignVarifyTrxCode = "210006";
        internal const string SignReleaseTrxCode = "210005";
        internal const string SignNotifyCode = "210003";
    }
}
