using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Support;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Background;
using MeltaRo.P2P.Site.Models.Default;
using MeltaRo.P2P.Site.Models.Default.Account;
using MeltaRo.P2P.Site.Models.Supports;
using MyEnum = MeltaRo.P2P.Common.MyEnum;

namespace MeltaRo.P2P.Site.IServices
{
    public interface IAccountUserSiteService
    {
        /// <summary>
        /// 获取会员资金流水日志
        /// </summary>
        /// <param name="model">传入模型</param>
        /// <returns></returns>
        OperationResult GetChangeAssetsLogs(int pageIndex, int pageSize, string name, int catalog);

        /// <summary>
        /// 根据ID获取资金流水日志
        /// </summary>
        /// <param name="model">传入模型</param>
        /// <returns></returns>
        OperationResult GetChangeAssetsLogItemById(Guid id);

        /// <summary>
        /// 后台查看会员资金明细
        /// </summary>
        /// <param name="model">传入模型</param>
        /// <returns></returns>
        OperationResult GetChangeAssetsLogsItemByuserId(int userid, int pageindex, int pagesize, int type, string startime, string endtime);

        /// <summary>
        /// 增加资金流水日志
        /// </summary>
        /// <param name="model">传入模型</param>
        /// <returns></returns>
        OperationResult ChangeAssetsLogInsert(ChangeAssetsLog m);

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UserLogin(UserLoginModels model);

        /// <summary>
        /// 获取数量
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        int GetUserCount(Expression<Func<Users, bool>> where);

        /// <summary>
        /// 判断当前银行卡账号是否重复
        /// </summary>
        /// <param name="userBankNum"></param>
        /// <param name="bankId"></param>
        /// <param name="Uid"></param>
        /// <returns></returns>
        bool UserBankIsRepeat(string userBankNum, int bankId, int Uid);

        /// <summary>
        /// 获取用户Id
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        string GetUserIDByName(string userName);

        /// <summary>
        /// 银行账户
        /// </summary>
        /// <param name="userBankId"></param>
        /// <returns></returns>
        OperationResult UserBankDel(int userBankId);

        /// <summary>
        ///  c --(判断传过来的的用户ID和银行卡ID是否正确)
        /// </summary>
        /// <param name="userBankId"></param>
        /// <returns></returns>
        OperationResult UserBankDel(int userBankId, int userId);

        /// <summary>
        /// 查询积分日志
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        OperationResult GetPointLogDate(Expression<Func<UserPointLog, bool>> where, int pageIndex, int pageSize, out int Total);

        /// <summary>
        /// 查询积分
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        OperationResult GetPointDate(Expression<Func<UserPoint, bool>> where, int pageIndex, int pageSize, out int Total);

        /// <summary>
        /// 获取支出金额的分页数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        OperationResult GetChangeAssetsLogPageDate(Expression<Func<ChangeAssetsLog, bool>> where, int pageIndex, int pageSize, out int Total);

        /// <summary>
        /// 设置登录cookie
        /// </summary>
        /// <param name="memberId"></param>
        void SetLogin(int memberId, bool IsRember=false, Users member=null);

        /// <summary>
        /// 用户注册ajax验证用户名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult UserRegister(string name);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetAllUserList(int pageIndex, int pageSize, string name);

        OperationResult GetAllDisableUserList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 查询全部数据 不分页
        /// </summary>
        /// <returns></returns>
        OperationResult GetExtUserList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetAllUserList();

        /// <summary>
        /// 授权借口实现
        /// </summary>
        /// <returns>列表</returns>
        OperationResult GetUserList(string source, string name="");

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        OperationResult GetUserItemById(int id);

        /// <summary>
        /// 根据条件统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        decimal GetUserData(Expression<Func<MeltaRo.P2P.Data.Model.User.Users, bool>> where, Expression<Func<MeltaRo.P2P.Data.Model.User.Users, decimal>> sum);

        /// <summary>
        /// 根据条件统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        decimal GetUserPayData(Expression<Func<MeltaRo.P2P.Data.Model.User.UserPay, bool>> where, Expression<Func<MeltaRo.P2P.Data.Model.User.UserPay, decimal>> sum);

        /// <summary>
        /// 累计提现
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        decimal GetUserWithdrawData(Expression<Func<MeltaRo.P2P.Data.Model.User.UserWithdraw, bool>> where, Expression<Func<MeltaRo.P2P.Data.Model.User.UserWithdraw, decimal>> sum);

        /// <summary>
        /// 根据name查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        OperationResult GetUserByName(string name);

        /// <summary>
        /// 发送手机验证码时验证手机号是否存在
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        OperationResult GetUserItemByPhone(string mobile);

        ///  <summary>
        /// 根据Id查找用户名
        ///  </summary>
        ///  <param name="id"></param>
        ///  <returns></returns>
        string GetUserNameById(int id);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="m">User模型</param>
        /// <returns>操作结果</returns>
        OperationResult Changepwd(int userid, string pwd, string type);

        /// <summary>
        /// 授权借口实现
        /// 启用和禁用注册用户 包括手机和邮箱激活
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserActivate(int key, bool isenbale);

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserSendEmail(int uid, string m);

        /// <summary>
        /// 实名认证请求
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserRealNameAct(int uid, RealNameModel m);

        /// <summary>
        /// 启用和禁用注册用户 包括手机和邮箱激活
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 实名认证
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserRealNameActivate(int key, bool isenbale);

        /// <summary>
        /// 实名认证
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserRealNameActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 更改用户
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UserAct(Users model);

        OperationResult UserAct(UsersModel model);

        /// <summary>
        /// 会员账户让资金从可用到冻结
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="money"></param>
        /// <returns>true:操作成功,false:操作失败</returns>
        bool UserMoneyAct(int userid, decimal money);

        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        OperationResult DeleteUser(int key);

        /// <summary>
        /// 查询是否存在同名用户
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool IsExistName(string name);

        bool IsExistPayPwd(string uid);

        bool UserPhoneCheck(string phone);

        /// <summary>
        /// 查询是否存在同电话
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool IsExistPhone(string name);

        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        OperationResult DeleteUser(List<int> keys);

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        OperationResult GetLevelItemById(int id);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetLevels(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 更改会员等级
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult LevelAct(UserLevelModel model);

        /// <summary>
        /// 启用和禁用注册会员等级
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult LevelsActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 启用和禁用会员等级
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult LevelsActivate(int key, bool isenbale);

        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        OperationResult DeleteLevel(int key);

        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        OperationResult DeleteLevel(List<int> keys);

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        OperationResult GetUserPayItemById(int id);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetUserPayList();

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetUserPayList(int userId);

        /// <summary>
        /// 根据支付账户的Id查询充值记录
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        ///
        OperationResult GetUserPayList(int userId, bool isEnable = true);

        /// <summary>
        /// 根据accountName 查询,webapi接口
        /// </summary>
        /// <param name="accountName"></param>
        /// <param name="isEnable"></param>
        /// <returns></returns>
        OperationResult GetUserPayList(bool isEnable=true, string name="");

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetUserPayList(int page, int pageSize, int userId);

        OperationResult GetUserPays(int pageIndex, int pageSize, string name, string time = "");

        OperationResult GetUserPayOnline(int pageIndex, int pageSize, string name, string time = "", bool isEnable=true);

        OperationResult GetUserPayOnline(int way, bool isEable=true);

        OperationResult GetUserPayListByUserId(int page, int pagesize, string name, int userid);

        /// <summary>
        /// 更改会员等级
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UserPayAct(UserPay model);

        /// <summary>
        /// 启用和禁用注册用户 包括手机和邮箱激活
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserPayActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 启用和禁用注册用户 包括手机和邮箱激活
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserPayActivate(int key, bool isenbale);

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        OperationResult GetUserWithdrawItemById(int id);

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        OperationResult GetUserWithdrawsListByUserId(int pageIndex, int pageSize, int userid);

        /// <summary>
        /// 备注：查询所有的类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>实体</returns>
        OperationResult GetUserWithdrawsList();

        /// <summary>
        /// 备注：查询某人的类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>实体</returns>
        OperationResult GetUserWithdrawsList(int userId);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetUserWithdraws(int pageIndex, int pageSize, string name, int status = 0, int typeSuccess = 4);

        /// <summary>
        /// 根据提现记录状态查询
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        OperationResult GetUserWithdrawList(int page, int pagesize, string name, List<int> statusList);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetUserWithdraws(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetUserWithdraws(int status=0);

        /// <summary>
        /// 更改提现记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        OperationResult UserWithdrawAct(UserWithdrawModel model);

        /// <summary>
        /// 启用和禁用
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserWithdrawActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 启用和禁用
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserWithdrawActivate(int key, bool isenbale);

        /// <summary>
        /// 启用和禁用
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserMoneyPayActivate(List<int> keys, bool isenbale);

        /// <summary>
        /// 启用和禁用
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        OperationResult UserMoneyPayActivate(int key, bool isenbale);

        /// <summary>
        /// 备注：根据UserId查询
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <returns>数据集对象</returns>
        OperationResult GetUserinfoByUserId(int id);

        /// <summary>
        /// 插入或者更新用户拓展信息
        /// </summary>
        /// <param name="m">UserInfo模型</param>
        /// <returns></returns>
        OperationResult UserinfoAct(UserInfo m);

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        OperationResult GetUserBankByUserId(int uid);

        /// <summary>
        /// 授权借口实现
        /// 更新or插入类型
        /// </summary>
        /// <param name="model">实体对象数据</param>
        /// <returns>操作结果</returns>
        OperationResult UserBankAct(int uid, UserBankModel model);

        /// <summary>
        /// 得到用户的积分
        /// </summary>
        /// <param name="id">用户的Id</param>
        /// <returns></returns>
        OperationResult GetUserPoint(int uid);

        /// <summary>
        /// 增加用户积分
        /// </summary>
        /// <param name="uid">用户的Id</param>
        /// Role:规则
        /// <returns></returns>
        OperationResult AddUserPoint(int uid, int Role);

        /// <summary>
        /// 获取用户积分记录日志
        /// </summary>
        /// <param name="id">用户的Id</param>
        /// <returns></returns>
        OperationResult GetUserPointLog(int pageindex, int pagesize, int uid);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetProjectTweetList(int uid);

        /// <summary>
        /// 留言分页列表（基类 AccountMemberCoreService 提供）：name 为空时列出全部
        /// </summary>
        OperationResult GetProjectTweetList(int page, int pagesize, string name);

        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        OperationResult DeleteProjectTweet(int key);

        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        OperationResult DeleteProjectTweet(List<int> keys);

        /// <summary>
        /// 获取用户待审核信息列表
        /// </summary>
        ///  <param name="pageIndex"></param>
        ///  <param name="pageSize"></param>
        ///  <param name="name">按用户名搜索</param>
        ///  <param name="isRealName">true:实名，false：用户信息</param>
        /// <returns></returns>
        OperationResult UsersCheckList(int pageIndex, int pageSize, string name, bool isRealName = false);

        /// <summary>
        /// 更新用户审核状态
        /// </summary>
        /// <param name="id">要更新的用户Id</param>
        /// <param name="statu">1:实名认证通过，2:实名认证不通过，3:审核通过,4:审核未通过</param>
        /// <param name="uId">审核人</param>
        /// <returns></returns>
        OperationResult UpdateUsersStatu(int id, int statu, int uId);

        OperationResult SetUserPassWord(Users user);

        /// <summary>
        /// 修改会员的提现记录
        /// </summary>
        /// <param name="userWithdraw"></param>
        /// <returns></returns>
        OperationResult UpdateUserWithdraw(UserWithdraw userWithdraw);

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetAllUserBank();

        OperationResult UpdateProjectTweet(int id, List<UpdateProperty> propertys, bool isSave = true);

        OperationResult UpdateProjectTweet(ProjectTweet model, bool isSave = true);

        OperationResult AddProjectTweet(ProjectTweet model, bool isSave = true);

        OperationResult DelProjectTweet(int id, bool isSave = true);

        OperationResult DelProjectTweet(IEnumerable<int> ids, bool isSave = true);

        OperationResult GetProjectTweetById(int id);

        OperationResult GetProjectTweetList(Expression<Func<ProjectTweet, bool>> where, int pageIndex, int pageSize);

        /// <summary>
        /// 添加用户积分日志
        /// </summary>
        /// <param name="userPointLog"></param>
        /// <returns></returns>
        OperationResult AddUserPointLog(UserPointLog userPointLog);

        /// <summary>
        /// 根据积分得到积分和规则ID
        /// </summary>
        /// <param name="UserPointRule"></param>
        /// <returns></returns>
        OperationResult GetUserPointRuleByRule(int rule);

        /// <summary>
        /// 得到红包列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        OperationResult GetUserRedPacketList(Expression<Func<UserRedPacket, bool>> where, int pageIndex, int pageSize);

        /// <summary>
        /// 查询某类型的红包列表
        /// </summary>
        /// <param name="listsearname"></param>
        /// <param name="UserRedPacket.RedPacketType"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        OperationResult GetUserRedPacketList(string name, int type, int pageIndex, int pageSize);

        OperationResult UpdateUserRedPacket(int id, List<UpdateProperty> propertys, bool isSave = true);

        OperationResult UpdateUserRedPacket(UserRedPacket model, bool isSave = true);

        OperationResult AddUserRedPacket(UserRedPacket model, bool isSave = true);

        OperationResult DelUserRedPacket(int id, bool isSave = true);

        OperationResult DelUserRedPacket(IEnumerable<int> ids, bool isSave = true);

        /// <summary>
        /// 根据id查询红包
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetUserRedPacketById(int id);

        /// <summary>
        /// 根据用户实名认证的红包规则给用户发红包
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        bool AddUserRedPacket(int Uid);

        /// <summary>
        /// 当前每日累计上线
        /// </summary>
        /// <returns></returns>
        decimal GetUserRedPacketCurrentLimit();

        decimal GetUserRedPacketAmount(Expression<Func<UserRedPacket, bool>> where);

        decimal GetUserRedPacketTotal();

        decimal GetUserRedPacketTotal(Expression<Func<UserRedPacket, bool>> where);

        int GetUserRedPacketCount(Expression<Func<UserRedPacket, bool>> where);

        decimal GetUserRedPacketOverdueAmount();

        /// <summary>
        /// 根据投资ID得到使用的红包
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetUserRedPacketByBookProjectId(int id);

        /// <summary>
        /// 后台获得奖品列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetAwardList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 后台更新奖品信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="md"></param>
        /// <returns></returns>
        OperationResult UpadteAward(Award award);

        /// <summary>
        /// 后台新增奖品信息
        /// </summary>
        /// <param name="award"></param>
        /// <returns></returns>
        OperationResult AddAward(Award award);

        /// <summary>
        /// 后台编辑时查询奖品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetAwardById(int id);

        /// <summary>
        /// 后台删除奖品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteAward(int id);

        /// <summary>
        /// 后台得到幸运记录列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetLuckyRecordList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 后台编辑时查询幸运记录信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetLuckyRecordById(int id);

        /// <summary>
        /// 后台更新幸运记录信息
        /// </summary>
        /// <param name="award"></param>
        /// <returns></returns>
        OperationResult UpdateLuckyRecord(LuckyRecord luckyRecord);

        /// <summary>
        /// 后台删除幸运记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteLuckyRecord(int id);

        /// <summary>
        /// 获取活动列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetActivityList(int pageIndex, int pageSize, string name);

        /// <summary>
        /// 后台新增活动
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        OperationResult AddActivity(Activity activity);

        /// <summary>
        /// 后台修改活动
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        OperationResult UpadteActivity(Activity activity);

        /// <summary>
        /// 后台编辑时查询活动信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult GetActivityById(int id);

        /// <summary>
        /// 后台删除活动
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        OperationResult DeleteActivity(int id);

        /// <summary>
        /// 后台活动登记记录
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        OperationResult GetActivityRegistrationList(int pageIndex, int pageSize, int id);

        OperationResult GetUserRedPacketByProjectId(int projectId);

        OperationResult GetUserListByUserIdList(List<int> userIdlist);

        /// <summary>
        /// 备注：查询全部数据
        /// </summary>
        /// <returns>数据集对象</returns>
        OperationResult GetUserPointRuleList();

        /// <summary>
        /// 备注：根据主键查询
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <returns>数据集对象</returns>
        OperationResult GetUserPointRuleById(int id);

        OperationResult UpdateUserPointRule(UserPointRule model);
    }
}
