using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.MemberSite
{
    /// <summary>
    /// A browser of the started site: keeps its cookies (session, sign-in), reads and posts UTF-8, sends the site itself
    /// as Referer.
    /// </summary>
    public sealed class Browser : WebClient
    {
        private readonly CookieContainer cookies = new CookieContainer();

        public Browser()
        {
            Encoding = Encoding.UTF8;
            BaseAddress = "http://127.0.0.1:" + MemberSiteFixture.Port;
        }

        public string Get(string path)
        {
            return DownloadString(path);
        }

        public byte[] Data(string path)
        {
            return DownloadData(path);
        }

        public string Post(string path, NameValueCollection form)
        {
            return Encoding.UTF8.GetString(UploadValues(path, form));
        }

        /// <summary>
        /// The anti-forgery token of the form on the page at path, as the page hands it to the form's post.
        /// </summary>
        public string FormToken(string path)
        {
            return Regex.Match(Get(path), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>
        /// Signs in through Member/Login, the image code read off the picture the site drew for this browser's session;
        /// returns the site's answer.
        /// </summary>
        public string SignIn(string name, string returnUrl = "", string password = MemberSiteFixture.Password)
        {
            for (int attempt = 0; attempt < 6; attempt++)
            {
                string code = MemberSiteFixture.ReadCaptcha(Data("/Member/VerificationCode"));
                string answer = Post("/Member/Login", new NameValueCollection { { "Name", name }, { "Password", password }, { "Verification", code }, { "ReturnUrl", returnUrl } });
                if (answer.Contains("\"data\":0"))
                {
                    return answer;
                }
                Assert.Contains("验证码错误", answer);
            }
            throw new InvalidOperationException("the captcha was not read");
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = (HttpWebRequest)base.GetWebRequest(address);
            request.CookieContainer = cookies;
            request.Referer = BaseAddress + "/";
            return request;
        }
    }
}
