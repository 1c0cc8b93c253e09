// MeltaRo.P2P.Common helpers the admin controllers call (ExcelHelper, SMS, EmailHelper, StringHelper). They belong
// in 007 (MeltaRo.P2P.Common); kept here, in their namespace, until the lead moves them there.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using NPOI.SS.UserModel;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// Excel 读写
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// 读取 Excel（.xls/.xlsx）的一个工作表为 DataTable：第 sheetNumber 个工作表（从 1 起），
        /// 第 headerRowIndex 行（从 0 起）为列名，其后各行为数据
        /// </summary>
        public static DataTable ReadExcel(string fileName, int sheetNumber, int headerRowIndex)
        {
            using (var stream = File.OpenRead(fileName))
            {
                IWorkbook workbook = WorkbookFactory.Create(stream);
                ISheet sheet = workbook.GetSheetAt(sheetNumber - 1);
                var table = new DataTable(sheet.SheetName);
                IRow header = sheet.GetRow(headerRowIndex);
                if (header == null)
                {
                    return table;
                }
                for (int c = 0; c < header.LastCellNum; c++)
                {
                    table.Columns.Add(c + ":" + header.GetCell(c));
                }
                for (int r = headerRowIndex + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null)
                    {
                        continue;
                    }
                    DataRow dataRow = table.NewRow();
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        ICell cell = row.GetCell(c);
                        dataRow[c] = cell == null ? "" : cell.ToString();
                    }
                    table.Rows.Add(dataRow);
                }
                return table;
            }
        }

        /// <summary>
        /// 把列表导出为 Excel 下载（制表符分隔，GB2312）：columnInfo 的键为属性名，值为列标题
        /// </summary>
        public static void ExExcel<T>(List<T> objList, string fileName, Dictionary<string, string> columnInfo)
        {
            if (columnInfo.Count == 0 || objList.Count == 0)
            {
                return;
            }
            Type t = objList[0].GetType();
            List<PropertyInfo> properties = columnInfo.Keys.Select(name => t.GetProperty(name)).Where(p => p != null).ToList();
            if (properties.Count == 0)
            {
                return;
            }
            var excel = new StringBuilder();
            excel.Append(string.Join("\t", properties.Select(p => columnInfo[p.Name]))).Append("\t\n");
            foreach (T obj in objList)
            {
                excel.Append(string.Join("\t", properties.Select(p => p.GetValue(obj, null)))).Append("\t\n");
            }
            HttpResponse response = HttpContext.Current.Response;
            response.ContentEncoding = Encoding.GetEncoding("GB2312");
            response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);
            response.ContentType = "application/ms-excel";
            response.Write(excel.ToString());
            response.End();
        }
    }

    /// <summary>
    /// 短信网关（表单 POST：action=send&amp;userid=..&amp;account=..&amp;password=..&amp;mobile=..&amp;content=..）
    /// </summary>
    public static class SMS
    {
        /// <summary>
        /// 以配置（SmsEnterpriseId、SmsAccount、SmsPassword、SmsInterface）发送短信，返回网关的应答
        /// </summary>
        public static string CommonSmsSend(string mobile, string content)
        {
            var settings = ConfigurationManager.AppSettings;
            return CommonSmsSend(settings["SmsEnterpriseId"], settings["SmsAccount"], settings["SmsPassword"], mobile, content, settings["SmsInterface"]);
        }

        /// <summary>
        /// 以给定的企业号、账号、密码和网关地址发送短信，返回网关的应答；失败时返回空串并记录
        /// </summary>
        public static string CommonSmsSend(string enterpriseId, string account, string password, string mobile, string content, string url)
        {
            try
            {
                string form = "action=send&userid=" + enterpriseId + "&account=" + account + "&password=" + password + "&mobile=" + mobile + "&content=" + content;
                return doPostRequest(url, Encoding.UTF8.GetBytes(form));
            }
            catch (Exception e)
            {
                Logger.Debug("SMS.CommonSmsSend 发送失败 " + mobile + " " + e);
                return "";
            }
        }

        /// <summary>
        /// 以 application/x-www-form-urlencoded 提交 postData，按 UTF-8 读取应答
        /// </summary>
        public static string doPostRequest(string url, byte[] postData)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            request.ContentLength = postData.Length;
            request.Timeout = 30000;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(postData, 0, postData.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// 发送邮件
    /// </summary>
    public static class EmailHelper
    {
        /// <summary>
        /// 经 SMTP 服务器（端口取配置 system.net/mailSettings）发送 HTML 邮件；失败时返回 false 并记录
        /// </summary>
        public static bool EmailSend(string smtpServer, string account, string password, string nickName, string to, string subject, string body)
        {
            try
            {
                using (var client = new SmtpClient(smtpServer))
                using (var message = new MailMessage(new MailAddress(account, nickName), new MailAddress(to)))
                {
                    client.Credentials = new NetworkCredential(account, password);
                    message.Subject = subject;
                    message.Body = body;
                    message.IsBodyHtml = true;
                    message.BodyEncoding = Encoding.UTF8;
                    message.SubjectEncoding = Encoding.UTF8;
                    client.Send(message);
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Debug("EmailHelper.EmailSend 发送失败 " + to + " " + e);
                return false;
            }
        }
    }

    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringHelper
    {
        private static readonly Random Random = new Random();

        /// <summary>
        /// 随机码：从 chars 中取 length 个字符（chars 为空时用数字）
        /// </summary>
        public static string GetRandomCode(string chars, int length)
        {
            if (string.IsNullOrEmpty(chars))
            {
                chars = "0123456789";
            }
            var code = new StringBuilder();
            lock (Random)
            {
                for (int i = 0; i < length; i++)
                {
                    code.Append(chars[Random.Next(chars.Length)]);
                }
            }
            return code.ToString();
        }

        /// <summary>
        /// 对象的 JSON；集合则为各项的 JSON 以逗号相连（不含方括号，由调用方放进数组）
        /// </summary>
        public static string BuildJsonString(object data)
        {
            var items = data as System.Collections.IEnumerable;
            if (items == null || data is string)
            {
                return JsonConvert.SerializeObject(data);
            }
            return string.Join(",", items.Cast<object>().Select(JsonConvert.SerializeObject));
        }
    }
}
