using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.MemberSite.MemberSiteFixture;

namespace Tests.MemberSite
{
    /// <summary>
    /// 会员中心的业务（注册、登录、资料、密码、实名、邮箱、手机、银行卡、提现、资金、项目、订单、分红、评分、地址、签到、
    /// 站内信、积分、红包、登录记录），经由 scripts/member-site.sh 启动的站点（HTTP）；短信与邮件的验证码从替身写下的文件读取，
    /// 图片验证码从站点给出的图片读取。
    /// </summary>
    [Collection("MemberSite")]
    public class MemberCentreJobsTests
    {
        /// <summary>
        /// The shared fixture supplies the scratch directory, the Admin client, referer-aware Get
        /// and the SQL helpers Number, Scalar, Insert and UserId that the tests use to set up and
        /// check rows.
        /// </summary>
        private readonly MemberSiteFixture site;

        public MemberCentreJobsTests(MemberSiteFixture site)
        {
            this.site = site;
            // Every test stops here first when the start script failed, and the message names the
            // scratch directory to look in.
            Assert.True(site.Started, "scripts/member-site.sh start failed; see " + site.Scratch);
        }

        /// <summary>
        /// Covers the two gates before an SMS is sent (Referer and image code), registration with
        /// both codes, the welcome SMS, points and red packet, and the refusal of a number that is
        /// already taken.
        /// </summary>
        [Fact]
        public void Register_TakesTheSmsAndImageCodes_SignsInAndRefusesTheSameNumberAgain()
        {
            // Mobile() gives a number not seen before, so the SendSms counts below start at zero.
            string mobile = Mobile();
            // A fresh Browser has no session yet, so no image code is stored for it.
            var browser = new Browser();
            // Without an image code in the session (no image fetched) nothing passes.
            Assert.Contains("验证码错误", browser.Post("/Member/RegisterDataTan", Register(mobile, "123456", "abcdef")));

            // Asked for from another site (Referer not the configured host), no code is sent.
            Assert.Contains("\"Status\":-1", site.Get("/Member/GetRegisterCode?mobile=" + mobile + "&TanVerification=ab12", "http://elsewhere.example/"));
            // Counting SendSms rows shows that the refused request stopped before any SMS was
            // queued, not just that its answer was an error.
            Assert.Equal(0L, site.Number("SELECT COUNT(*) FROM SendSms WHERE Mobile = @p0", mobile));

            // A wrong image code sends no SMS.
            browser.Data("/Member/RegisterVerificationCode");
            // An image has been fetched, so the session now holds a code, and "zzzzzz" is a code
            // that is wrong but present.
            Assert.Contains("图片验证码不正确", browser.Get("/Member/GetRegisterCode?mobile=" + mobile + "&TanVerification=zzzzzz"));
            Assert.Equal(0L, site.Number("SELECT COUNT(*) FROM SendSms WHERE Mobile = @p0", mobile));
            // The solved image code is kept outside the loop because the registration below tries
            // it first.
            string captcha;
            // Each pass fetches a new image, reads it and asks for an SMS, and ends on "Status":0.
            // With the check attempt < 6 the read is tried at most seven times, and the body fails
            // the test on its seventh run (attempt 6).
            for (int attempt = 0; !browser.Get("/Member/GetRegisterCode?mobile=" + mobile + "&TanVerification=" + (captcha = ReadCaptcha(browser.Data("/Member/RegisterVerificationCode")))).Contains("\"Status\":0"); attempt++)
            {
                Assert.True(attempt < 6, "the captcha was not read");
            }
            // Read only after the loop, because the SMS line for this number is written once the
            // code request has passed.
            string sms = SmsCode(mobile);
            // The image code that unlocked the SMS is tried first. On each failure a new image is
            // read and the same SMS code is sent again, until the answer carries "flag":0.
            for (int attempt = 0; !browser.Post("/Member/RegisterDataTan", Register(mobile, sms, captcha)).Contains("\"flag\":0"); attempt++)
            {
                Assert.True(attempt < 6, "the captcha was not read");
                captcha = ReadCaptcha(browser.Data("/Member/RegisterVerificationCode"));
            }
            // The new-registration page names the account and the 10 points given for signing up,
            // and this Browser is now signed in.
            Assert.Contains("账号 " + mobile + " 已注册，积分 10", browser.Get("/Member/NewReg"));
            Assert.Contains("手机：已绑定", browser.Get("/Member/Index"));
            // SmsLine takes the last line for the number, so after sign-up it is the welcome text,
            // not the code.
            Assert.Contains("欢迎您注册", SmsLine(mobile));
            // Status -1 lists red packets of every status, including the one given on sign-up.
            Assert.Contains("注册赠送", browser.Post("/Member/MyRedPacketList", Form("page", "1", "size", "10", "status", "-1")));

            // A wrong SMS code drops the image code, so the same one then fails; a new one reaches the number taken.
            Assert.Contains("验证码错误", browser.Post("/Member/RegisterDataTan", Register(mobile, "000000", captcha)));
            Assert.Contains("验证码错误", browser.Post("/Member/RegisterDataTan", Register(mobile, sms, captcha)));
            // A misread image gives the same "验证码错误" answer as a refused one, so the loop keeps
            // reading new images. Only a different answer ends it, and that answer must be the
            // duplicate refusal.
            string answer;
            for (int attempt = 0; (answer = browser.Post("/Member/RegisterDataTan", Register(mobile, sms, ReadCaptcha(browser.Data("/Member/RegisterVerificationCode"))))).Contains("验证码错误"); attempt++)
            {
                Assert.True(attempt < 6, "the captcha was not read");
            }
            Assert.Contains("此号码已经注册", answer);
        }

        /// <summary>
        /// Covers the image-code, password and unknown-name answers of the login form, the redirect
        /// target, the login record, and a member first made by the admin site's payment notice.
        /// </summary>
        [Fact]
        public void Login_ChecksImageCodeNameAndPassword_RecordsTheLogin()
        {
            var browser = new Browser();
            // Signed out, the member index shows the login form with its image-code field.
            Assert.Contains("name=\"Verification\"", browser.Get("/Member/Index"));
            string name = site.Member(0);
            var form = Form("Name", name, "Password", Password, "Verification", "abcdef", "ReturnUrl", "/Member/Point");
            // No image has been fetched in this session, so even a well-formed code is refused.
            Assert.Contains("验证码错误", browser.Post("/Member/Login", form));
            form["Verification"] = ReadCaptcha(browser.Data("/Member/VerificationCode"));
            // A correct image code with a wrong password reaches the password check.
            form["Password"] = "wrong11";
            Assert.Contains("密码错误", browser.Post("/Member/Login", form));
            // A solved image code serves one attempt only.
            Assert.Contains("验证码错误", browser.Post("/Member/Login", form));
            form["Verification"] = ReadCaptcha(browser.Data("/Member/VerificationCode"));
            // An unused number gives the unknown-name answer, which is a different reply from a
            // wrong password.
            form["Name"] = Mobile();
            Assert.Contains("用户名不存在", browser.Post("/Member/Login", form));

            Assert.Contains("\"returnUrl\":\"/Member/Point\"", browser.SignIn(name, "/Member/Point"));
            Assert.Contains("会员中心", browser.Get("/Member/Index"));
            // The login record list is expected to show the loopback address the test connects
            // from.
            Assert.Contains("127.0.0.1", browser.Post("/Member/LoginRecordPageList", Form("page", "1", "size", "4")));

            // A member the admin site's subscription notice made (A10) has no known password: it sets one by SMS (F11),
            // then signs in.
            string phone = Mobile(), card = "110101199001011234";
            // The project is inserted already approved and open, so the notice below has a project
            // to subscribe to.
            long project = site.Insert("INSERT INTO ZCProjects (ProjectName, ProjectCheckStatus, ProjectStatus, ProjectMoney, ProjectInvestor, ProjectPreSetMoney, ProjectSingleMoney, ProjectResidueAmount, AddTime) VALUES (@p0, 1, 2, 0, 0, 10000, 100, 100, @p1)", "认购" + Tag(), Now());
            // The sign is the lower-case MD5 of the fixed prefix, phone, project id, amount, id
            // card and fixed suffix joined in that order. Changing any field or the order gives a
            // different sign.
            string sign = Md5("YOUR_CUSTOMER_NO" + phone + project + "500" + card + "YOUR_SIGN_KEY").ToLowerInvariant();
            // The notice is sent without a session (a new CookieContainer) as a form body, and its
            // answer echoes the amount.
            Assert.Contains("\"amount\":\"500\"", site.Admin.Send(new CookieContainer(), "/api/notify_url", "phonenumber=" + phone + "&projectid=" + project + "&amount=500&fullname=zhang&idnumber=" + card + "&sign=" + sign));
            // A login with a guessed password fails, so the member made by the notice cannot sign
            // in until it sets a password.
            Assert.Contains("密码错误", browser.Post("/Member/Login", Form("Name", phone, "Password", "888888", "Verification", ReadCaptcha(browser.Data("/Member/VerificationCode")))));
            Assert.Equal("\"ok\"", browser.Post("/Member/PhonePwdValidate", Form("name", phone)));
            // The reset takes the SMS code in the field named emailCode, the same field the mail
            // path uses.
            Assert.Equal("\"ok\"", browser.Post("/Member/UpdatePwd", Form("Name", phone, "emailCode", SmsCode(phone), "Pwd", "secret7")));
            // A new session signs in with the password just set, and "data":0 is the success value
            // this test expects.
            Assert.Contains("\"data\":0", new Browser().SignIn(phone, "", "secret7"));
        }

        /// <summary>
        /// Saves the profile twice with two delivery addresses, then checks that the address book
        /// lists, defaults, shows and deletes them only for their owner.
        /// </summary>
        [Fact]
        public void Profile_IsSavedWithADeliveryAddress_ThatTheAddressBookManages()
        {
            var browser = new Browser();
            browser.SignIn(site.Member(0));
            string tag = Tag();
            Assert.Equal("\"ok\"", browser.Post("/Member/MemberInfo", Form("NickName", "昵称" + tag, "sexRadio", "1", "qq", "10001", "CompanyAddress", "上海", "RealName", "王五", "gainTel", "13900000000", "gainAdress", "人民路" + tag)));
            Assert.Equal("\"ok\"", browser.Post("/Member/MemberInfo", Form("NickName", "昵称" + tag, "RealName", "赵六", "gainTel", "13900000001", "gainAdress", "西湖路" + tag)));
            string info = browser.Get("/Member/MemberInfo");
            Assert.Contains("value=\"昵称" + tag + "\"", info);
            // After two saves the profile shows the later real name.
            Assert.Contains("name=\"RealName\" value=\"赵六\"", info);

            var rows = Form("page", "1", "size", "10");
            string list = browser.Post("/Member/AddressManager", rows);
            // Two addresses saved leave 8 more that the page says may be added.
            Assert.Contains("还可添加 8 个地址", list);
            long first = site.Number("SELECT Id FROM ProductReceiveAddress WHERE ReceiveAddress = @p0", "人民路" + tag);
            long second = site.Number("SELECT Id FROM ProductReceiveAddress WHERE ReceiveAddress = @p0", "西湖路" + tag);
            Assert.Equal("\"ok\"", browser.Post("/Member/SetDefaultAddress", Form("AddressId", first.ToString())));
            // Setting the first as default clears the flag on the second.
            Assert.False((bool)site.Scalar("SELECT IsDefault FROM ProductReceiveAddress WHERE Id = @p0", second));
            // The profile's real name follows the default address: choosing the first brings back
            // 王五.
            Assert.Contains("name=\"RealName\" value=\"王五\"", browser.Get("/Member/MemberInfo"));
            Assert.Contains("西湖路" + tag, browser.Get("/Member/UpdateAddress/" + second));
            var other = new Browser();
            other.SignIn(site.Member(0));
            Assert.Equal("无数据", other.Get("/Member/UpdateAddress/" + second));
            Assert.Equal("\"error\"", other.Post("/Member/DeleteAddress", Form("AddressId", second.ToString())));
            Assert.Equal("\"ok\"", browser.Post("/Member/DeleteAddress", Form("AddressId", second.ToString())));
            // The deleted address no longer appears in the owner's list.
            Assert.DoesNotContain("西湖路" + tag, browser.Post("/Member/AddressManager", rows));
        }

        /// <summary>
        /// Checks the rules of the login-password change, that the change signs the member out and
        /// texts a notice, and that the pay password is kept apart from it.
        /// </summary>
        [Fact]
        public void ChangePassword_NeedsTheOldOne_SignsOutAndSendsANotice()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            Assert.Contains("原密码错误", browser.Post("/Member/ChangePassword", Form("oldpwd", "wrong11", "newpwd", "secret2", "newpwd2", "secret2")));
            Assert.Equal("{\"res\":-1}", browser.Post("/Member/ChangePassword", Form("oldpwd", Password, "newpwd", "secret2", "newpwd2", "secret3")));
            Assert.Equal("{\"res\":-1}", browser.Post("/Member/ChangePassword", Form("oldpwd", Password, "newpwd", "abc", "newpwd2", "abc")));
            Assert.Equal("{\"res\":1}", browser.Post("/Member/ChangePassword", Form("oldpwd", Password, "newpwd", "secret2", "newpwd2", "secret2")));
            Assert.Contains("登录密码已于", SmsLine(name));
            // After a successful change the session is signed out, so the index shows the login
            // form again.
            Assert.Contains("name=\"Verification\"", browser.Get("/Member/Index"));
            // The Users row holds the MD5 that the fixture's Md5 gives for the new password.
            Assert.Equal(Md5("secret2"), site.Scalar("SELECT Password FROM Users WHERE Name = @p0", name));

            browser.SignIn(name, "", "secret2");
            // The pay password was not changed with the login password, so the new login password
            // is refused as the old pay password and the original Password is accepted.
            Assert.Contains("原支付密码错误", browser.Post("/Member/ChangePayPassword", Form("oldpwd", "secret2", "newpwd", "paypw22", "newpwd2", "paypw22")));
            Assert.Equal("{\"res\":1}", browser.Post("/Member/ChangePayPassword", Form("oldpwd", Password, "newpwd", "paypw22", "newpwd2", "paypw22")));
        }

        /// <summary>
        /// Resets a forgotten password once with a code mailed to the bound address and once with a
        /// code texted to the mobile.
        /// </summary>
        [Fact]
        public void ForgottenPassword_IsResetWithTheCodeMailedToTheBoundAddress_OrTextedToTheMobile()
        {
            string name = site.Member(0);
            var browser = new Browser();
            // CheckUser returns the member's bound address, which for fixture members is the name
            // at shop.example.
            Assert.Equal("\"" + name + "@shop.example\"", browser.Post("/Member/CheckUser", Form("name", name)));
            // An address that does not match the bound one gets "noemail" and no mail is sent.
            Assert.Equal("\"noemail\"", browser.Post("/Member/EmailPwdValidate", Form("name", name, "email", "other@shop.example")));
            Assert.Equal("\"ok\"", browser.Post("/Member/EmailPwdValidate", Form("name", name, "email", name + "@shop.example")));
            string code = MailCode(name + "@shop.example");
            Assert.Equal("\"code\"", browser.Post("/Member/UpdatePwd", Form("Name", name, "emailCode", "x", "Pwd", "secret9")));
            // A new password equal to the current one gets "yiyang". The code is not used up by
            // that answer, since the next line succeeds with it.
            Assert.Equal("\"yiyang\"", browser.Post("/Member/UpdatePwd", Form("Name", name, "emailCode", code, "Pwd", Password)));
            Assert.Equal("\"ok\"", browser.Post("/Member/UpdatePwd", Form("Name", name, "emailCode", code, "Pwd", "secret9")));
            Assert.Equal(Md5("secret9"), site.Scalar("SELECT Password FROM Users WHERE Name = @p0", name));

            Assert.Equal("\"ok\"", browser.Post("/Member/PhonePwdValidate", Form("name", name)));
            // The member name is its mobile, so the SMS file holds the reset message under that
            // number.
            Assert.Contains("您找回密码的验证码是", SmsLine(name));
            Assert.Equal("\"ok\"", browser.Post("/Member/UpdatePwd", Form("Name", name, "emailCode", SmsCode(name), "Pwd", "secret8")));
            Assert.Equal(Md5("secret8"), site.Scalar("SELECT Password FROM Users WHERE Name = @p0", name));
        }

        /// <summary>
        /// Checks that a real-name request needs a name, and that it stores the name, id number and
        /// images with a review status.
        /// </summary>
        [Fact]
        public void RealName_IsSubmittedForReview()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            Assert.Equal("\"realname\"", browser.Post("/Member/ToSetAndRealName", Form("realName", "", "IdNum", "x")));
            Assert.Equal("\"ok\"", browser.Post("/Member/ToSetAndRealName", Form("realName", "李四", "IdNum", "310101199001020011", "filePicHidden", "/u/f.jpg", "fileImgHidden", "/u/b.jpg")));
            // Status 2 is what the row holds after submission, and the page below shows it as
            // under review.
            Assert.Equal(2L, site.Number("SELECT Status FROM Users WHERE Name = @p0 AND RealName = '李四' AND IDImg = '/u/f.jpg'", name));
            Assert.Contains("审核中", browser.Get("/Member/RealName"));
        }

        /// <summary>
        /// Binds a new address with a mailed code and checks the points and the address stored.
        /// </summary>
        [Fact]
        public void Email_IsBoundWithTheMailedCode_AndEarnsPoints()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            string email = "new" + name + "@shop.example";
            // A malformed address gets "noemail" before any mail is sent.
            Assert.Equal("\"noemail\"", browser.Post("/Member/EmailValidate", Form("email", "not-an-address")));
            Assert.Equal("\"ok\"", browser.Post("/Member/EmailValidate", Form("email", email)));
            Assert.Equal("\"code\"", browser.Post("/Member/UpdateEmail", Form("Email", email, "emailCode", "x", "nickName", "小李")));
            Assert.Equal("\"ok\"", browser.Post("/Member/UpdateEmail", Form("Email", email, "emailCode", MailCode(email), "nickName", "小李")));
            // The bound row has IsEmail 1 and 10 points, which the binding is expected to award.
            Assert.Equal(10L, site.Number("SELECT UserPoint FROM Users WHERE Name = @p0 AND Email = @p1 AND IsEmail = 1", name, email));
            // GetEmail needs no fields and returns the address now bound to the signed-in member.
            Assert.Equal("\"" + email + "\"", browser.Post("/Member/GetEmail", Form()));
        }

        /// <summary>
        /// Changes the mobile through the image code and SMS code, then checks that the name
        /// follows it and that the session ends.
        /// </summary>
        [Fact]
        public void Mobile_IsChangedWithTheSmsCode_ThenTheMemberSignsInAgain()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            // The phone page shows the member name as the current mobile, because fixture members
            // are named by their number.
            Assert.Contains("当前手机：" + name, browser.Get("/Member/PhoneAuthentication"));
            string mobile = Mobile();
            // A wrong image code sends no SMS.
            browser.Data("/Member/VerificationCode");
            Assert.Contains("图片验证码不正确", browser.Post("/Member/GetCenterCode", Form("mobile", mobile, "VerificationCode", "zzzzzz")));
            Assert.Equal(0L, site.Number("SELECT COUNT(*) FROM SendSms WHERE Mobile = @p0", mobile));
            // Same retry as in registration: at most seven image reads, stopping at "Status":0.
            for (int attempt = 0; !browser.Post("/Member/GetCenterCode", Form("mobile", mobile, "VerificationCode", ReadCaptcha(browser.Data("/Member/VerificationCode")))).Contains("\"Status\":0"); attempt++)
            {
                Assert.True(attempt < 6, "the captcha was not read");
            }
            Assert.Equal("\"error\"", browser.Post("/Member/UpdateCenterTel", Form("phoneNum", mobile, "telCode", "000000")));
            Assert.Equal("\"ok\"", browser.Post("/Member/UpdateCenterTel", Form("phoneNum", mobile, "telCode", SmsCode(mobile))));
            // Both Name and Mobile now hold the new number, so the member signs in with it from
            // now on.
            Assert.Equal(1L, site.Number("SELECT COUNT(*) FROM Users WHERE Name = @p0 AND Mobile = @p0", mobile));
            // The change signs the member out.
            Assert.Contains("name=\"Verification\"", browser.Get("/Member/Index"));
        }

        /// <summary>
        /// Covers adding a card through both forms, the confirmation and digit rules, duplicates,
        /// changing a card with an SMS code, the default flag and deletion.
        /// </summary>
        [Fact]
        public void BankCard_IsAddedOnlyWithMatchingDigits_AndManaged()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            // The card must name a row of BandManager, so the first row with IsEnbale 0 is taken.
            long bank = site.Number("SELECT Id FROM BandManager WHERE IsEnbale = 0 LIMIT 1");
            Assert.Contains("name=\"BankId\"", browser.Get("/Member/AddUserBank"));
            // When the two numbers differ, the answer names the BankNum2 field as the one in
            // error.
            Assert.Contains("\"id\":\"BankNum2\"", browser.Post("/Member/AddUserBank", Card(bank, "6222000011112222", "6222000011112223")));
            Assert.Contains("卡号只能是数字", browser.Post("/Member/AddUserBank", Card(bank, "6222-0000", "6222-0000")));
            // flag 100 is the answer for a card added through this form.
            Assert.Equal("{\"flag\":100}", browser.Post("/Member/AddUserBank", Card(bank, "6222000011112222", "6222000011112222")));
            Assert.Contains("此卡已经添加过了", browser.Post("/Member/AddUserBank", Card(bank, "6222000011112222", "6222000011112222")));
            Assert.Contains("6222000011112222", browser.Get("/Member/UserBank"));

            // In this form bankId 0 adds a new card, and a confirmation that differs gives
            // "unlike".
            Assert.Equal("\"unlike\"", browser.Post("/Member/AddUserBankNew", Form("bank", "建设银行", "BankAdress", "北京", "BankNum", "6227000000001111", "CFBankNum", "6227", "bankId", "0")));
            Assert.Equal("\"ok\"", browser.Post("/Member/AddUserBankNew", Form("bank", "建设银行", "BankAdress", "北京", "BankNum", "6227000000001111", "CFBankNum", "6227000000001111", "bankId", "0")));
            string list = browser.Post("/Member/MyBankListData", Form("page", "1", "size", "10"));
            Assert.Contains("6227000000001111", list);
            // The newest row with that number is this member's card, since no other test adds it.
            long card = site.Number("SELECT Id FROM UserBank WHERE BankNum = '6227000000001111' ORDER BY Id DESC LIMIT 1");
            // A card is changed with a code texted to its own member only.
            var other = new Browser();
            string otherName = site.Member(0);
            other.SignIn(otherName);
            // The other member gets a valid code, but one texted to its own number.
            Assert.Equal("\"ok\"", other.Post("/Member/PhonePwdValidate", Form("name", otherName)));
            var change = Form("bank", "建设银行", "BankAdress", "上海", "BankNum", "6227000000002222", "CFBankNum", "6227000000002222", "bankId", card.ToString(), "code", SmsCode(otherName));
            // That code cannot change the first member's card, so the answer is "no" and the row
            // keeps its number.
            Assert.Equal("\"no\"", other.Post("/Member/AddUserBankNew", change));
            Assert.Equal("\"ok\"", browser.Post("/Member/PhonePwdValidate", Form("name", name)));
            change["code"] = SmsCode(name);
            // With bankId set to an existing card and its owner's code, the form updates instead
            // of adding and answers "updateok".
            Assert.Equal("\"updateok\"", browser.Post("/Member/AddUserBankNew", change));
            Assert.Equal("6227000000002222", site.Scalar("SELECT BankNum FROM UserBank WHERE Id = @p0", card));
            // Setting the first card as default clears the second's (added as default).
            Assert.Equal("true", browser.Post("/Member/MyBankDefautl", Form("id", site.Number("SELECT Id FROM UserBank WHERE BankNum = '6222000011112222'").ToString())));
            // Only one card stays default, so the flag moves off the changed card.
            Assert.False((bool)site.Scalar("SELECT IsDefault FROM UserBank WHERE Id = @p0", card));
            Assert.Equal("true", browser.Post("/Member/MyBankDel", Form("id", card.ToString())));
            Assert.DoesNotContain("6227000000002222", browser.Post("/Member/MyBankListData", Form("page", "1", "size", "10")));
        }

        /// <summary>
        /// Checks each refusal of a withdrawal (no real name, bad amount, unknown card), then the
        /// freeze of the money and the listing of the record.
        /// </summary>
        [Fact]
        public void Withdrawal_NeedsRealNameBalanceAndTheCard_FreezesTheMoney()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            long bank = site.Number("SELECT Id FROM BandManager WHERE IsEnbale = 0 LIMIT 1");
            // The card is added without checking the answer, because the card's own rules are
            // tested above.
            browser.Post("/Member/AddUserBank", Card(bank, "6222000033334444", "6222000033334444"));
            // Without an approved real name the request is refused before amount or card are
            // looked at.
            Assert.Equal("\"norealname\"", browser.Post("/Member/UserWithdraw", Form("money", "10", "bank", "6222000033334444")));

            // The administrator approved the real name and the member has 100 to spend (A31, a recharge).
            site.Scalar("UPDATE Users SET IsRealName = 1, AvailableMoney = 100 WHERE Name = @p0", name);
            // The withdrawal page shows the card masked except for its last four digits.
            Assert.Contains("***********4444", browser.Get("/Member/Withdraw"));
            Assert.Equal("\"nomoney\"", browser.Post("/Member/UserWithdraw", Form("money", "100.01", "bank", "6222000033334444")));
            // Zero is refused like an amount above the balance, so the amount must be above 0 and
            // at most 100.
            Assert.Equal("\"nomoney\"", browser.Post("/Member/UserWithdraw", Form("money", "0", "bank", "6222000033334444")));
            // A card number the member has not added gets "nobank".
            Assert.Equal("\"nobank\"", browser.Post("/Member/UserWithdraw", Form("money", "60", "bank", "6222000033330000")));
            Assert.Equal("\"ok\"", browser.Post("/Member/UserWithdraw", Form("money", "60", "bank", "6222000033334444")));

            // SQLite's printf formats both columns: 100 − 60 leaves 40.00 available and 60.00
            // frozen.
            Assert.Equal("40.00|60.00", site.Scalar("SELECT printf('%.2f|%.2f', AvailableMoney, FrozenMoney) FROM Users WHERE Name = @p0", name));
            var dates = Form("page", "1", "size", "10", "start_time", "", "end_time", "");
            // The withdrawal record has an order number starting with TX, followed by the 60 asked
            // for.
            Assert.Matches(@"<td>TX\d+</td>\s*<td>60</td>", browser.Post("/Member/WithdrawRecordList", dates));
            dates.Add("type", "0");
            Assert.Contains("<td>提现</td>", browser.Post("/Member/CapitalSubsidiaryList", dates));
            dates["type"] = "20";
            Assert.DoesNotContain("<td>提现</td>", browser.Post("/Member/CapitalSubsidiaryList", dates));
            // A plain end date takes in the whole of that day.
            dates["type"] = "0";
            // A date with no time still takes in the record made earlier today.
            dates["end_time"] = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Matches(@"<td>TX\d+</td>\s*<td>60</td>", browser.Post("/Member/WithdrawRecordList", dates));
            Assert.Contains("<td>提现</td>", browser.Post("/Member/CapitalSubsidiaryList", dates));
        }

        /// <summary>
        /// Seeds balance, a recharge and two withdrawals by SQL, then checks the sums and lists on
        /// the funds pages.
        /// </summary>
        [Fact]
        public void FundsPages_ShowBalancesRechargesAndCheckedWithdrawals()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            long id = site.UserId(name);
            site.Scalar("UPDATE Users SET AvailableMoney = 321.5, RealName = '钱七' WHERE Id = @p0", id);
            site.Scalar("INSERT INTO UserPay (UserId, UserName, Money, Fee, Status, Way, DealTime, DealAdmin, IsEnbale, AddDate, IsDeleted) VALUES (@p0, @p1, 888, 0, 1, 1, @p2, 0, 1, @p2, 0)", id, name, Now());
            // One withdrawal is checked (300) and one is not (50), so the sum on the details page
            // shows whether unchecked ones are counted.
            site.Scalar("INSERT INTO UserWithdraw (UserId, Money, CheckStatus) VALUES (@p0, 300, 1), (@p0, 50, 0)", id);
            string details = browser.Get("/Member/AccountDetails");
            Assert.Contains("可用余额：321.5", details);
            Assert.Contains("充值金额：888", details);
            // Only the checked withdrawal is summed: 300, not 350.
            Assert.Contains("提现金额：300", details);
            Assert.Contains("户名：钱七", browser.Get("/Member/Recharge"));
            Assert.Contains("<td>888</td>", browser.Post("/Member/RechargeRecordList", Form("page", "1", "size", "10", "start_time", "", "end_time", "")));
            // The recharge list with today as the end date still shows today's recharge.
            Assert.Contains("<td>888</td>", browser.Post("/Member/RechargeRecordList", Form("page", "1", "size", "10", "start_time", "", "end_time", DateTime.Now.ToString("yyyy-MM-dd"))));
        }

        /// <summary>
        /// Seeds a draft of the member's own, another member's project it follows, and two bookings
        /// of that project, then checks each list and that only the own draft can be deleted.
        /// </summary>
        [Fact]
        public void MyProjects_ListOwnFollowedInvestedAndReserved_AndOnlyOwnDraftsAreDeleted()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            long id = site.UserId(name), tag = DateTime.Now.Ticks;
            long draft = site.Insert("INSERT INTO ZCProjects (UserId, ProjectName, ProjectCheckStatus, ProjectStatus, ProjectMoney, ProjectPreSetMoney, AddTime) VALUES (@p0, @p1, -1, 0, 0, 1000, @p2)", id, "草稿" + tag, Now());
            long other = site.Insert("INSERT INTO ZCProjects (UserId, ProjectName, ProjectCheckStatus, ProjectStatus, ProjectMoney, ProjectPreSetMoney, AddTime) VALUES (0, @p0, 1, 2, 500, 1000, @p1)", "别人的" + tag, Now());
            site.Scalar("INSERT INTO FollowProject (UserId, ProjectId) VALUES (@p0, @p1)", id, other);
            // One booking has IsBook 0 for 2000 and the other IsBook 1 for 1000. The financing
            // list shows the first and the reservation list shows the second.
            site.Scalar("INSERT INTO BookProject (UserId, ProjectId, BookNum, BookMoney, AddTime, ProjectStatus, IsBook) VALUES (@p0, @p1, 2, 2000, @p2, 2, 0), (@p0, @p1, 1, 1000, @p2, 2, 1)", id, other, Now());
            var page = Form("page", "1", "size", "10", "status", "0");
            Assert.Contains("草稿" + tag, browser.Post("/Member/MyProjectList", page));
            Assert.Contains("别人的" + tag, browser.Post("/Member/MyAttentionProjectList", page));
            Assert.Matches("别人的" + tag + @"</td>\s*<td>2000</td>", browser.Post("/Member/MyFinancingProjectList", page));
            // The 2000 booking still shows when the list is filtered by status 2, the status the
            // booking row holds.
            Assert.Matches("别人的" + tag + @"</td>\s*<td>2000</td>", browser.Post("/Member/MyFinancingProjectList", Form("page", "1", "size", "10", "status", "2")));
            // The reservation list shows the 1000 booking with its count of 1.
            Assert.Matches(@"<td>1000</td>\s*<td>1</td>", browser.Post("/Member/MyReservationProjectList", page));

            // A project of another member is refused with a message, and it is not removed.
            Assert.Contains("不是您发布的", browser.Post("/Member/DelMyProject", Form("id", other.ToString())));
            Assert.Contains("\"Status\":0", browser.Post("/Member/DelMyProject", Form("id", draft.ToString())));
            Assert.DoesNotContain("草稿" + tag, browser.Post("/Member/MyProjectList", page));
        }

        /// <summary>
        /// Seeds a project, reward, booking and paid order by SQL, then checks the order list, the
        /// detail page and deletion.
        /// </summary>
        [Fact]
        public void ProductOrders_AreListedShownAndDeleted()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            long id = site.UserId(name), tag = DateTime.Now.Ticks;
            long project = site.Insert("INSERT INTO ZCProjects (UserId, ProjectName, ProjectStatus, AddTime) VALUES (0, @p0, 2, @p1)", "小馆" + tag, Now());
            long reward = site.Insert("INSERT INTO SupportReward (ProjectId, SupportMoney, RewardContent, DistributionCost, AddTime) VALUES (@p0, 100, '招牌菜一份', 10, @p1)", project, Now());
            long book = site.Insert("INSERT INTO BookProductRecord (UserId, ProjectId, SupportRewardId, AddTime, IsDelete) VALUES (@p0, @p1, @p2, @p3, 0)", id, project, reward, Now());
            // SupportMoney 110 is the reward's 100 plus its distribution cost of 10.
            long order = site.Insert("INSERT INTO ProductOrders (UserId, ProjectId, SupportRewardId, OrderNo, OrderTime, ReceiveName, ReceiveAddress, ReceiveTel, IsInvoice, AddTime, IsPay, SupportMoney, IsSend, IsDelete, BookProductId) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, '王五', '人民路1号', '13900000000', 0, @p4, 1, 110, 0, 0, @p5)", id, project, reward, "NO" + tag, Now(), book);
            var page = Form("page", "1", "size", "10");
            Assert.Contains("NO" + tag, browser.Post("/Member/MyFinancingProuctList", page));
            string detail = browser.Get("/Member/LookDetail/" + order);
            Assert.Contains("小馆" + tag, detail);
            Assert.Contains("回报：招牌菜一份", detail);
            // Deleting needs both the order id and the id of the booking behind it.
            Assert.Equal("\"ok\"", browser.Post("/Member/DeleteOrders", Form("orderId", order.ToString(), "bookId", book.ToString())));
            Assert.DoesNotContain("NO" + tag, browser.Post("/Member/MyFinancingProuctList", page));
        }

        /// <summary>
        /// Seeds a dividend period with one shareholder row and a sales row, then checks the bonus
        /// and sales pages and the date rules of the sales list.
        /// </summary>
        [Fact]
        public void Dividends_AndSales_OfAProjectAreShown()
        {
            var browser = new Browser();
            browser.SignIn(site.Member(0));
            long project = site.Insert("INSERT INTO ZCProjects (UserId, ProjectName, ProjectStatus, AddTime) VALUES (0, '分红店', 4, @p0)", Now());
            long bonus = site.Insert("INSERT INTO Bonus (ProjectId, BonusStartTime, BonusEndTime, Periods, BonusYear, ThisReturnRate, AddTime) VALUES (@p0, '2026-01-01 00:00:00', '2026-03-31 00:00:00', '1', '2026', 5.5, @p1)", project, Now());
            site.Scalar("INSERT INTO BonusDetail (BonusNum, UserId, UserName, Investment, ShareRatio, DividendAmount, AddTime) VALUES (@p0, 0, '股东甲', 2000, 0.2, 110, @p1)", bonus, Now());
            site.Scalar("INSERT INTO Sales (Orders, Univalent, TurnOver, Remarks, ProjectId, AddTime, Date) VALUES (30, 50, 1500, '周末', @p0, @p1, @p1)", project, Now());
            // An id that no project has (the new id plus 100000) gets the bare "无数据" answer.
            Assert.Equal("无数据", browser.Get("/Member/Bonus/" + (project + 100000)));
            // The bonus page links to the period by its id and year, with the & encoded as &amp;
            // in the HTML.
            Assert.Contains("periodsId=" + bonus + "&amp;year=2026", browser.Get("/Member/Bonus/" + project));
            string list = browser.Post("/Member/BonusList?id=" + project + "&periodsId=" + bonus + "&year=2026", Form("page", "1", "size", "10"));
            // The period dates are shown as yyyy/MM/dd together with the period's return rate.
            Assert.Contains("2026/01/01 - 2026/03/31，本期收益率 5.5", list);
            Assert.Contains("<td>股东甲</td>", list);
            Assert.Contains("<td>周末</td>", browser.Post("/Member/SalesList?id=" + project, Form("page", "1", "size", "10")));
            // An end date without a time covers that whole day.
            Assert.Contains("<td>周末</td>", browser.Post("/Member/SalesList?id=" + project, Form("startTime", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), "endTime", DateTime.Today.ToString("yyyy-MM-dd"))));
            // An end date before the start date gets the message alone, with no list.
            Assert.Equal("结束时间必须大于开始时间", browser.Post("/Member/SalesList?id=" + project, Form("startTime", "2026-02-01", "endTime", "2026-01-01")));
        }

        /// <summary>
        /// Rates the project with id 1 and checks that each aspect can be rated once by a member.
        /// </summary>
        [Fact]
        public void ProjectStar_IsGivenOncePerAspect()
        {
            var browser = new Browser();
            browser.SignIn(site.Member(0));
            // A post with no aspect rated is refused.
            Assert.Equal("failed", browser.Post("/Member/ProjectStar/1", Form()));
            Assert.Equal("success", browser.Post("/Member/ProjectStar/1", Form("star", "5", "taste", "4")));
            Assert.Equal("starGraded", browser.Post("/Member/ProjectStar/1", Form("star", "3")));
            // An aspect not rated before is still accepted, so the once-only rule applies per
            // aspect.
            Assert.Equal("success", browser.Post("/Member/ProjectStar/1", Form("price", "2")));
        }

        /// <summary>
        /// Checks that a second check-in on the same day is refused and that only one award of
        /// points is counted.
        /// </summary>
        [Fact]
        public void DailyCheckIn_GivesFivePointsOnceADay()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            Assert.Equal("\"ok\"", browser.Post("/Member/MemberSignIn", Form()));
            Assert.Equal("\"error\"", browser.Post("/Member/MemberSignIn", Form()));
            // One check-in is counted: the member holds 5 points after both posts.
            Assert.Equal(5L, site.Number("SELECT UserPoint FROM Users WHERE Name = @p0", name));
            Assert.Contains("今日已签到", browser.Get("/Member/Index"));
            Assert.Contains("签到送积分", browser.Post("/Member/PointList", Form("page", "1", "size", "10")));
        }

        /// <summary>
        /// Sends a message between two members and checks both mailboxes, then lists red packets by
        /// status.
        /// </summary>
        [Fact]
        public void Messages_GoToTheRecipientsInbox_AndRedPacketsAreListedByStatus()
        {
            var sender = new Browser();
            sender.SignIn(site.Member(0));
            var receiver = new Browser();
            string name = site.Member(0);
            receiver.SignIn(name);
            string text = "你好" + Tag();
            // prouid is the receiver's user id, taken from the database by name.
            Assert.Equal("\"ok\"", sender.Post("/Member/SendInbox", Form("prouid", site.UserId(name).ToString(), "content", text)));
            var page = Form("page", "1", "size", "10");
            Assert.Contains(text, sender.Post("/Member/SendMailList", page));
            Assert.Contains(text, receiver.Post("/Member/InboxList", page));

            // The two packets differ in ValidTime (Now(-1) and Now(30)) and Type (10 and 20).
            // Status 20 is expected to show only the new one and status 40 only the old one.
            site.Scalar("INSERT INTO UserRedPacket (UsersId, Money, MinInvestmentMoney, ValidTime, Description, IsDeleted, AddDate, Type) VALUES (@p0, 10, 100, @p1, '老红包', 0, @p2, 10), (@p0, 20, 200, @p3, '新红包', 0, @p2, 20)", site.UserId(name), Now(-1), Now(), Now(30));
            page.Add("status", "-1");
            Assert.Contains("新红包", receiver.Post("/Member/MyRedPacketList", page));
            // The status filter on the page offers 20 as 已激活.
            Assert.Contains("<option value=\"20\">已激活</option>", receiver.Get("/Member/MyRedPacket"));
            page["status"] = "20";
            string active = receiver.Post("/Member/MyRedPacketList", page);
            Assert.Contains("新红包", active);
            Assert.DoesNotContain("老红包", active);
            page["status"] = "40";
            string expired = receiver.Post("/Member/MyRedPacketList", page);
            Assert.Contains("老红包", expired);
            Assert.DoesNotContain("新红包", expired);
        }

        /// <summary>
        /// Builds the registration form: the mobile is the name, the fixture's Password is the
        /// password, and the SMS and image codes go in their own fields.
        /// </summary>
        private static NameValueCollection Register(string mobile, string sms, string captcha)
        {
            return Form("NameTan", mobile, "PasswordTan", Password, "VerificationTan", sms, "TanVerification", captcha);
        }

        /// <summary>
        /// Builds the card form; BankNum2 is the confirmation that must equal BankNum.
        /// </summary>
        private static NameValueCollection Card(long bank, string number, string again)
        {
            return Form("BankId", bank.ToString(), "BankAdress", "上海分行", "BankNum", number, "BankNum2", again);
        }

        /// <summary>
        /// Takes names and values in turn, so Form("a", "1", "b", "2") gives a=1 and b=2, and
        /// Form() gives an empty form. With an odd count pairs[i + 1] throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static NameValueCollection Form(params string[] pairs)
        {
            var form = new NameValueCollection();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // Add appends a second value when a name repeats instead of replacing it, so the
                // tests change a field through the indexer.
                form.Add(pairs[i], pairs[i + 1]);
            }
            return form;
        }

        /// <summary>
        /// The last message the SMS stand-in took for a mobile (its file: time, mobile, text).
        /// </summary>
        private string SmsLine(string mobile)
        {
            // Tabs on both sides keep a number from matching inside a longer one. Last throws when
            // the file has no line for the number, which fails the test.
            return File.ReadAllLines(Path.Combine(site.Scratch, "sms.txt")).Last(l => l.Contains("\t" + mobile + "\t"));
        }

        private string SmsCode(string mobile)
        {
            // Takes the six digits followed only by non-digits up to the end of the line. For
            // instance a line ending in "123456，请勿泄露" gives 123456.
            return Regex.Match(SmsLine(mobile), @"(\d{6})\D*$").Groups[1].Value;
        }

        /// <summary>
        /// The 6-digit code of the last mail the SMTP stand-in took for an address (mail.log: time, to, subject, text).
        /// </summary>
        private string MailCode(string to)
        {
            // The angle brackets match the whole address, so a line for new…@shop.example does not
            // match the member's own address.
            string line = File.ReadAllLines(Path.Combine(site.Scratch, "mail", "mail.log")).Last(l => l.Contains("<" + to + ">"));
            // Either six digits near the end of the line or six digits after "码为:" match. For
            // instance "…码为:654321，10分钟内有效" fails the first branch because of the later 10, so the
            // second group is taken. Group 0 is skipped, and First throws when neither branch
            // matched.
            return Regex.Match(line, @"(\d{6})\D*$|码为:(\d{6})").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
        }
    }
}
