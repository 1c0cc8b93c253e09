using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.ExpressionExtensions;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Common.Pay;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.Activity;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Bank;
using MeltaRo.P2P.Data.Model.Channel;
using MeltaRo.P2P.Data.Model.Company;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Home;
using MeltaRo.P2P.Site.Models.Member;
using MeltaRo.P2P.Site.Models.User;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.IServices
{
    public interface IAccountMemberCoreService
    {
        /// <summary>
        /// 获取用户数
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        int GetUserCount(Expression<Func<Users, bool>> where);

        /// <summary>
        /// 根据Key获取用户资金变动记录
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns>操作结果对象</returns>
        OperationResult GetChangeAssetsLogById(Guid key);

        string GetUserIDByName(string userName);

        OperationResult GetChangeAssetsLogPageDate(Expression<Func<ChangeAssetsLog, bool>> where, int pageIndex, int pageSize, out int Total);

        OperationResult GetPointLogDate(Expression<Func<UserPointLog, bool>> where, int pageIndex, int pageSize, out int Total);

        OperationResult GetPointDate(Expression<Func<UserPoint, bool>> where, int pageIndex, int pageSize, out int Total);

        /// <summary>
        /// 会员资金明细
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        OperationResult GetAssetsLogsItemByuserId(int uid, int pageIndex, int pagesize, int type, string startime, string endtime);

        /// <summary>
        /// 获取 会员余额流水日志 列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name">会员名称</param>
        /// <param name="catalog">流水类型</param>
        /// <returns></returns>
        OperationResult GetChangeAssetsLogList(int page, int pagesize, string name, int catalog);

        /// <summary>
        /// 添加 会员余额流水日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation">操作员信息</param>
        /// <returns></returns>
        OperationResult InsertChangeAssetsLog(ChangeAssetsLog model, OperationInfo operation);

        /// <summary>
        /// 更新 会员余额流水日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UpdateChangeAssetsLog(ChangeAssetsLog model, OperationInfo operation);

        /// <summary>
        /// 更新 会员余额流水日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <returns></returns>
        OperationResult UpdateChangeAssetsLog(Guid id, System.Collections.Generic.List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 添加登陆日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult InsertLoginLog(LoginLog model, OperationInfo operation);

        OperationResult InsertUserInfo(UserInfo model, OperationInfo operation);

        OperationResult UpdateUserInfo(Guid id, List<UpdateProperty> propertys, OperationInfo operation);

        OperationResult GetLevelById(int key);

        OperationResult GetLevelList(int page, int pagesize, string name);

        OperationResult InsertUserLevel(UserLevel model, OperationInfo operation);

        OperationResult UpdateUserLevel(UserLevel model, OperationInfo operation);

        OperationResult UpdateUserLevel(int id, List<UpdateProperty> propertys, OperationInfo operation);

        OperationResult DeleteUserLevel(UserLevel model, OperationInfo operation);

        OperationResult DeleteUserLevel(List<int> ids, OperationInfo operation);

        OperationResult GetUserById(int key);

        /// <summary>
        /// 统计用户资金
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        decimal GetUserData(Expression<Func<Users, bool>> where, Expression<Func<Users, decimal>> sum);

        /// <summary>
        /// 充值统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        decimal GetUserPayData(Expression<Func<UserPay, bool>> where, Expression<Func<UserPay, decimal>> sum);

        /// <summary>
        /// 提现统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        decimal GetUserWithdrawData(Expression<Func<UserWithdraw, bool>> where, Expression<Func<UserWithdraw, decimal>> sum);

        /// <summary>
        /// 根据用户名称获取用户封装
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetUserByName(string name);

        /// <summary>
        /// 根据手机号码获取用户封装
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        OperationResult GetUserByMobile(string mobile);

        /// <summary>
        /// 根据用户ID获取用户支付密码
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        OperationResult GetUserPayPwdById(int key);

        /// <summary>
        /// 根据用户ID得到用户名
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        string GetUserNameByKey(int key);

        /// <summary>
        /// 获取所有已禁用的用户信息
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        OperationResult GetAllDisableUsers(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        OperationResult GetUserList(int pageIndex, int pageSize, string name);

        OperationResult GetUserList();

        /// <summary>
        /// 新增用户
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult InsertUsers(Users model, OperationInfo operation);

        /// <summary>
        /// 批量新增用户
        /// </summary>
        /// <param name="models"></param>
        /// <param name="peration"></param>
        /// <returns></returns>
        OperationResult InsertUsers(List<Users> models, OperationInfo peration);

        /// <summary>
        /// 更新用户信息并记录操作日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateUsers(Users model, OperationInfo operation);

        /// <summary>
        /// 根据用户ID更新指定属性
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult UpdateUsers(int id, List<UpdateProperty> propertys, OperationInfo operation);

        bool ExistName(string name);

        /// <summary>
        /// Returns false on any exception as well as on no match, so callers cannot tell a lookup
        /// error from a free number.
        /// </summary>
        bool ExistPhone(string name);

        bool PhoneCheck(string phone);

        OperationResult DeleteUsers(Data.Model.User.Users model, OperationInfo operation);

        OperationResult DeleteUsers(List<int> ids, OperationInfo operation);

        OperationResult GetUserPayById(int key);

        OperationResult GetUserPayListByUserID(int page, int pagesize, string name, int userid);

        OperationResult GetUserPayList();

        /// <summary>
        /// Calling GetUserPayList() with no arguments binds to the parameterless overload, so this
        /// default-only form is never reached that way.
        /// </summary>
        OperationResult GetUserPayList(bool isEnable = true, string name = "");

        OperationResult GetUserPayList(int userId);

        /// <summary>
        /// With isEnable left at its default, a call with a single int argument binds to
        /// GetUserPayList(int userId), not to this overload, so this one is only reached when the
        /// flag is passed.
        /// </summary>
        OperationResult GetUserPayList(int userId, bool isEnable = true);

        OperationResult GetUserPayList(int page, int pagesize, int userId);

        OperationResult GetUserPayList(int page, int pagesize, string name);

        /// <summary>
        /// 获取平台充值记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetUserPayOnlineList(int page, int pagesize, string name, string time = "", bool isEnable = true);

        /// <summary>
        /// Paged search over records with Way == 2, newest AddDate first. An empty name and an
        /// empty time each mean "no filter on that field". Exactly one of the four branches below
        /// matches any input, so list is always replaced before it is returned.
        /// </summary>
        OperationResult GetUserPayList(int page, int pagesize, string name, string time="");

        /// <summary>
        /// Insert is committed first, then the audit log is written whether or not the insert
        /// succeeded. Only the Description tells the two cases apart.
        /// </summary>
        OperationResult InsertUserPay(UserPay model, OperationInfo operation);

        OperationResult UpdateUserPay(UserPay model, OperationInfo operation);

        OperationResult UpdateUserPay(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// The delete overloads write no operation log; the operation argument is accepted but not
        /// used.
        /// </summary>
        OperationResult DeleteUserPay(UserPay model, OperationInfo operation);

        OperationResult DeleteUserPay(List<int> ids, OperationInfo operation);

        OperationResult GetUserWithdrawById(int key);

        OperationResult GetUserWithdrawsList();

        OperationResult GetUserWithdrawsList(int userId);

        /// <summary>
        /// 用户提现记录
        /// </summary>
        OperationResult GetUserWithdrawsListByUserId(int page, int pagesize, int userid);

        /// <summary>
        /// 获取用户提现列表
        /// </summary>
        OperationResult GetUserWithdrawList(int page, int pagesize, string name, int type = 0, int typeSuccess=4);

        /// <summary>
        /// 获取用户提现列表
        /// </summary>
        OperationResult GetUserWithdrawList(int page, int pagesize, string name, List<int> statusList);

        /// <summary>
        /// 获取用户提现列表
        /// </summary>
        OperationResult GetUserWithdrawList(int page, int pagesize, string name);

        /// <summary>
        /// 获取所有用户提现实体列表
        /// </summary>
        OperationResult GetUserWithdrawList(int status=0);

        /// <summary>
        /// 用户提现增加单个实体
        /// </summary>
        OperationResult InsertUserWithdraw(UserWithdraw model, OperationInfo operation);

        /// <summary>
        /// 用户提现更新单个实体
        /// </summary>
        OperationResult UpdateUserWithdraw(UserWithdraw model, OperationInfo operation);

        /// <summary>
        /// 用户提现根据ID修改对应字段
        /// </summary>
        OperationResult UpdateUserWithdraw(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 用户提现删除单个实体
        /// </summary>
        OperationResult DeleteUserWithdraw(UserWithdraw model, OperationInfo operation);

        /// <summary>
        /// 用户提现根据ID值删除多个实体
        /// </summary>
        OperationResult DeleteUserWithdraw(List<int> ids, OperationInfo operation);

        /// <summary>
        /// 会员登录
        /// </summary>
        /// <param name="users"></param>
        /// <param name="operetion"></param>
        /// <returns></returns>
        OperationResult Member(Users users, OperationInfo operetion);

        /// <summary>
        /// 查询前台已有的用户信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetMemberByUserName(string name);

        /// <summary>
        /// 查询用户银行卡的操作
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetUserBanks(int pageIndex, int pageSize, string name);

        OperationResult GetUserBankById(int key);

        /// <summary>
        /// 查询账号是否重复
        /// </summary>
        /// <param name="userBankNum">账号/参数</param>
        /// <param name="bankId">开户行/参数</param>
        /// <param name="Uid">用户id/参数</param>
        /// <returns></returns>
        bool UserBankIsRepeat(string userBankNum, int bankId, int Uid);

        /// <summary>
        /// 根据用户获取用户名下银行卡列表(包括查询)
        /// </summary>
        /// <param name="page">页数</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="name">关键词</param>
        /// <param name="userid">用户ID</param>
        /// <returns></returns>
        OperationResult GetUserBankListByUserID(int page, int pagesize, string name, int userid);

        OperationResult GetUserBank(int uid);

        /// <summary>
        /// 查询用户下所有的银行卡列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetUserBankList(int page, int pagesize, string name);

        /// <summary>
        /// 插入用户银行
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        OperationResult InsertUserBank(UserBank model, OperationInfo operation);

        OperationResult UpdateUserBank(UserBank model, OperationInfo operation);

        OperationResult UpdateUserBank(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// The operation argument is never read, so no operation log entry is written for card
        /// deletions.
        /// </summary>
        OperationResult DeleteUserBank(List<int> ids, OperationInfo operation);

        OperationResult DeleteUserBank(int Id, int Uid, OperationInfo operation);

        /// <summary>
        /// Returns NoChanged both when the member has no points row and when the query throws, so
        /// callers cannot tell the two apart.
        /// </summary>
        OperationResult getuserpoint(int uid);

        OperationResult AddUserPoint(int uid, List<UpdateProperty> propertys, UserPointLog pointrule);

        OperationResult GetUserPointLogs(int pageindex, int pagesize, int uid);

        /// <summary>
        /// 根据积分枚举类型
        /// </summary>
        OperationResult GetUserPonitRoleByUserId(int type);

        OperationResult GetProjectTweetById(int key);

        OperationResult GetProjectTweetList();

        OperationResult GetProjectTweetListByUserId(int page, int pagesize, int userid);

        OperationResult GetProjectTweetList(int page, int pagesize, string name);

        OperationResult InsertProjectTweet(ProjectTweet model, OperationInfo operation);

        OperationResult UpdateProjectTweet(ProjectTweet model, OperationInfo operation);

        OperationResult UpdateProjectTweet(int id, List<UpdateProperty> propertys, OperationInfo operation);

        /// <summary>
        /// 获取用户支付在线充值方式
        /// </summary>
        /// <param name="way">充值类型，
        /// 1、在线充值，
        /// 2、线下充值，
        /// 3、其他充值方式 4提现方式
        /// </param>
        /// <returns> </returns>
        OperationResult GetUserPayOnlineList(int way, bool isEable = true);

        /// <summary>
        /// 获取所有用户支付账户列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetAllUserBank();

        /// <summary>
        /// 获取项目动态分页信息
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <returns></returns>
        OperationResult GetProjectTweetList(Expression<Func<ProjectTweet, bool>> where, int pageIndex, int pageSize);

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="id">要更新的实体Id</param>
        /// <param name="propertys">需要跟新的字段属性</param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        OperationResult UpdateProjectTweet(int id, List<UpdateProperty> propertys, bool isSave = true);

        OperationResult UpdateProjectTweet(ProjectTweet model, bool isSave = true);

        /// <summary>
        /// 添加实体对象
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult AddProjectTweet(ProjectTweet model, bool isSave = true);

        /// <summary>
        /// 根据Id删除实体对象
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isSave">立即保存到数据库</param>
        /// <returns></returns>
        OperationResult DelProjectTweet(int id, bool isSave = true);

        /// <summary>
        /// 删除实体对象
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        OperationResult DelProjectTweet(IEnumerable<int> ids, bool isSave = true);

        OperationResult DeleteProjectTweet(ProjectTweet model, OperationInfo operation);

        OperationResult DeleteProjectTweet(List<int> ids, OperationInfo operation);

        OperationResult DeleteProjectTweet(int id);

        /// <summary>
        /// 添加操作日志
        /// </summary>
        /// <param name="userPointLog"></param>
        /// <returns></returns>
        OperationResult AddUserPointLog(UserPointLog userPointLog);

        /// <summary>
        /// 会员列表，已验证，已通过验证
        /// </summary>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">显示数量</param>
        /// <returns></returns>
        OperationResult UsersCheckList(int pageIndex, int pageSize, string name, bool isRealName = false);

        /// <summary>
        /// 统一实名认证跟用户启用状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <param name="uId">操作人</param>
        /// <returns></returns>
        OperationResult UpdateUsersStatu(int id, int status, int uId);

        /// <summary>
        /// 修改前台登录密码
        /// </summary>
        /// <param name="users"></param>
        /// <returns></returns>
        OperationResult SetUserPassWord(Users user);

        /// <summary>
        /// 修改用户提现状态
        /// </summary>
        /// <param name="userWithdraw"></param>
        /// <returns></returns>
        OperationResult UpdateUserWithdraw(UserWithdraw userWithdraw);

        /// <summary>
        ///根据积分规则查找
        /// </summary>
        /// <param name="rule"></param>
        /// <returns></returns>
        OperationResult GetUserPointRuleByRule(int rule);

        /// <summary>
        /// 获取用户红包分页信息
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <returns></returns>
        OperationResult GetUserRedPacketList(Expression<Func<UserRedPacket, bool>> where, int pageIndex, int pageSize);

        OperationResult GetUserRedPacketList(string name, int type, int pageIndex, int pageSize);

        /// <summary>
        /// 更新实体,同时根据propertys集合的内容，驱动SQL更新列进行更新
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        OperationResult UpdateUserRedPacket(int id, List<UpdateProperty> propertys, bool isSave = true);

        /// <summary>
        /// 红包
        /// </summary>
        /// <param name="model">Value 红包ID</param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        OperationResult UpdateUserRedPacket(UserRedPacket model, bool isSave = true);

        /// <summary>
        /// 红包
        /// </summary>
        /// <param name="model">红包实体</param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        OperationResult AddUserRedPacket(UserRedPacket model, bool isSave = true);

        OperationResult DelUserRedPacket(int id, bool isSave = true);

        OperationResult DelUserRedPacket(IEnumerable<int> ids, bool isSave = true);

        OperationResult GetUserRedPacketById(int id);

        decimal GetUserRedPacketAmount(Expression<Func<UserRedPacket, bool>> where);

        decimal GetUserRedPacketCurrentLimit();

        decimal GetUserRedPacketTotal();

        decimal GetUserRedPacketTotal(Expression<Func<UserRedPacket, bool>> @where);

        int GetUserRedPacketCount(Expression<Func<UserRedPacket, bool>> @where);

        decimal GetUserRedPacketOverdueAmount();

        /// <summary>
        /// 根据id获取奖项
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetAwardById(int id);

        /// <summary>
        /// 获取奖项
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetAwardList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 添加奖项
        /// </summary>
        /// <returns></returns>
        OperationResult AddAward(Award award);

        /// <summary>
        /// 修改奖品
        /// </summary>
        /// <param name="award"></param>
        /// <returns></returns>
        OperationResult UpadteAward(Award award);

        /// <summary>
        /// 删除奖品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteAward(int id);

        /// <summary>
        /// 幸运用户
        /// </summary>
        /// <returns></returns>
        OperationResult GetLuckyRecordList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 幸运用户
        /// </summary>
        /// <returns></returns>
        OperationResult GetLuckyRecordById(int id);

        /// <summary>
        /// 更新幸运用户晒单状态
        /// </summary>
        /// <param name="luckyRecord"></param>
        /// <returns></returns>
        OperationResult UpdateLuckyRecord(LuckyRecord luckyRecord);

        /// <summary>
        /// 删除幸运用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteLuckyRecord(int id);

        /// <summary>
        /// 活动
        /// </summary>
        OperationResult GetActivityList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 添加活动
        /// </summary>
        /// <returns></returns>
        OperationResult AddActivity(Activity activity);

        /// <summary>
        /// 修改活动
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        OperationResult UpadteActivity(Activity activity);

        /// <summary>
        /// 根据Id获取活动
        /// </summary>
        /// <returns></returns>
        OperationResult GetActivityById(int id);

        /// <summary>
        /// 删除活动
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteActivity(int id);

        /// <summary>
        /// 获取活动报名列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetActivityRegistrationList(int pageIndex, int pageSize, int id);

        OperationResult GetUserRedPacketByProjectId(int projectId);

        OperationResult GetUserRedPacketByBookProjectId(int id);

        /// <summary>
        /// 根据用户账号，获取渠道
        /// </summary>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetUserList(string source, string name = "");

        OperationResult GetUserListByUserIdList(List<int> userIdlist);

        /// <summary>
        /// 获取用户积分规则列表
        /// </summary>
        /// <returns></returns>
        OperationResult GetUserPointRuleList();

        /// <summary>
        /// 根据积分规则Id获取积分规则
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetUserPointRuleById(int id);

        /// <summary>
        /// 更新奖励规则
        /// </summary>
        /// <param name="model"></param>
        OperationResult UpdateUserPointRule(UserPointRule model);
    }
}
