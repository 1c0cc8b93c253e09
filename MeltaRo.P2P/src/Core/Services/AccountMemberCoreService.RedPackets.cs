/*
 * Manages red packet records and awards through UserRedPacketRepository, UsersRepository and
 * AwardRepository, wrapping each outcome in an OperationResult. The red packet list joins packets
 * to their users, narrows them by user name and type, orders them newest first and returns one
 * page along with the total count of the filtered set. Update, add and delete calls pass straight
 * to the repository and count as successful only when it reports a positive number of affected
 * rows. The amount helpers check for matching rows before summing Money, so an empty match gives
 * 0. The award methods fetch one award, page the list by name, and insert.
 */
#region 命名空间

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Messages;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.Model.User;

#endregion 命名空间

namespace MeltaRo.P2P.Core.Services {
    /// <summary>
    /// Coreservice
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, IAccountMemberCoreService {



        public OperationResult GetUserRedPacketList(string name,int type, int pageIndex, int pageSize) {
            try {
                // The inner join drops any red packet whose UsersId matches no user. The query
                // stays composable, so the filters below are added before anything runs.
                var mList = from r in UserRedPacketRepository.Entities
                            join u in UsersRepository.Entities on r.UsersId equals u.Id
                            select new {r,u};
                // A null, empty or whitespace-only name applies no name filter. Otherwise the name
                // is matched as a substring of the user's name.
                if (!string.IsNullOrWhiteSpace(name)) {
                    mList = mList.Where(n => n.u.Name.Contains(name));
                }
                // A type of zero or below skips type filtering, so every type is returned.
                if (type > 0) {
                    // Current_Overdue is not a stored type. It selects packets whose ValidTime has
                    // passed or whose Type is Invalid. The enum is converted to an int local first
                    // so the comparison is against the int column.
                    if(type==Convert.ToInt32(RedPacketTypeEnum.Current_Overdue)){
                        int invalidType = Convert.ToInt32(RedPacketTypeEnum.Invalid);
                        mList = mList.Where(n => n.r.ValidTime<DateTime.Now||n.r.Type == invalidType);
                    }else{
                        mList = mList.Where(n => n.r.Type == type);
                    }
                }
                // Ordering has to come before paging so that each page is a fixed slice of the
                // sorted set.
                mList = mList.OrderByDescending(m => m.r.AddDate);
                // ToPagedList runs the query for just the requested page. The projected Name is
                // not copied any further; only the red packet entity is kept.
                var newList= mList.Select(n => new { red = n.r, Name = n.u.Name }).ToPagedList(pageIndex, pageSize);
                // Pulls the entities out of the anonymous projection so the page can be returned
                // as a typed PagedList<UserRedPacket>.
                List<UserRedPacket> list = new List<UserRedPacket>();
                foreach(var item in newList){
                    list.Add(item.red);
                }
                // Rewraps the page using the total from the query, not the page length. For
                // example, with 53 matches, pageSize 10 and pageIndex 6, list holds 3 items while
                // TotalItemCount stays 53.
                var data = new PagedList<UserRedPacket>(
               list,
                 pageIndex, pageSize, newList.TotalItemCount
                );

                return new OperationResult(OperationResultType.Success, string.Empty, data);
            } catch (Exception ex) {
                // After logging, control reaches the return of null, so callers of this method get
                // null on failure rather than a failed OperationResult.
                Logger.Debug("获取实体集合[GetUserRedPacketList]:" + ex.ToString());
            }
            return null;
        }
        /// <summary> 
        /// 更新实体,同时根据propertys集合的内容，驱动SQL更新列进行更新
        /// </summary> 
        /// <param name="id"></param> 
        /// <param name="propertys"></param> 
        /// <param name="isSave"></param> 
        /// <returns></returns> 
        public virtual OperationResult UpdateUserRedPacket(int id, List<UpdateProperty> propertys, bool isSave = true) {
            try {
                // Single throws when no row, or more than one row, has this id. The catch then
                // handles it and the method returns UpdateFail.
                var sr = UserRedPacketRepository.Entities.Single(s => s.Id == id);
                if (sr != null) {
                    // Applies the listed property values onto the loaded entity sr, which is what
                    // gets passed to Update.
                    UserRedPacket model = sr.SetValue(propertys);
                    var  result  =  UserRedPacketRepository.Update(sr, isSave);
                    // Success requires the repository to report a count above zero. Any other
                    // count gives UpdateFail.
                    if (result > 0)
                        return new OperationResult(OperationResultType.Success, "更新成功");
                    else
                        return new OperationResult(OperationResultType.UpdateFail, OperationResultType.UpdateFail.ToDescription());
                }
            } catch (Exception e) {
                Logger.Debug("UpdateUserRedPacket :" + e.ToString());
            }
            return new OperationResult(OperationResultType.UpdateFail, OperationResultType.UpdateFail.ToDescription());
        }
        /// <summary>
        /// 红包
        /// </summary>
        /// <param name="model">Value 红包ID</param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateUserRedPacket(UserRedPacket model, bool isSave = true) {
            try {
                // The caller's entity goes to the repository as it is, with no reload by id
                // beforehand.
                var result  =  UserRedPacketRepository.Update(model, isSave);
                if (result > 0)
                    return new OperationResult(OperationResultType.Success, "更新成功");
                else
                    return new OperationResult(OperationResultType.UpdateFail, OperationResultType.UpdateFail.ToDescription());
            } catch (Exception ex) {
                Logger.Debug("UpdateUserRedPacket :" + ex.ToString());
            }
            return new OperationResult(OperationResultType.UpdateFail, OperationResultType.UpdateFail.ToDescription());

        }
        /// <summary>
        /// 红包
        /// </summary>
        /// <param name="model">红包实体</param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        public virtual OperationResult AddUserRedPacket(UserRedPacket model, bool isSave = true) {
            // There is no try block here, so exceptions from Insert reach the caller; only a
            // non-positive result maps to Error.
            int result = UserRedPacketRepository.Insert(model, isSave);
            if (result > 0)
                return new OperationResult(OperationResultType.Success, "操作成功");
            else
                return new OperationResult(OperationResultType.Error, "操作失败");
        }
        /// <summary>
        /// Deletes by key. A count of zero, such as for an unknown id, gives Error.
        /// </summary>
        public virtual OperationResult DelUserRedPacket(int id, bool isSave = true) {
            int result = UserRedPacketRepository.Delete(id, isSave);
            if (result > 0)
                return new OperationResult(OperationResultType.Success, "操作成功");
            else
                return new OperationResult(OperationResultType.Error, "操作失败");
        }
        /// <summary>
        /// Succeeds if at least one of the ids was deleted, so a partial delete still reports
        /// success.
        /// </summary>
        public virtual OperationResult DelUserRedPacket(IEnumerable<int> ids, bool isSave = true) {
            int result = UserRedPacketRepository.Delete(ids, isSave);
            if (result > 0)
                return new OperationResult(OperationResultType.Success, "操作成功");
            else
                return new OperationResult(OperationResultType.Error, "操作失败");
        }
        public virtual OperationResult GetUserRedPacketById(int id) {
            // A missing key gives Error with null data.
            var result = UserRedPacketRepository.GetByKey(id);
            if (result != null)
                return new OperationResult(OperationResultType.Success, "操作成功", result);
            else
                return new OperationResult(OperationResultType.Error, "操作失败", null);
        }
        public decimal GetUserRedPacketAmount(Expression<Func<UserRedPacket, bool>> where) {
            // The count runs first so that Sum is only executed when at least one row matches;
            // otherwise 0 is returned. This costs two queries with the same predicate.
            var count = UserRedPacketRepository.Entities.AsQueryable().Where(where).Count();
            if(count>0)
                 return UserRedPacketRepository.Entities.AsQueryable().Where(where).Sum(n => n.Money);
            else return 0;
        }
        /// <summary>
        /// Sums Money across every red packet record, with no filter, and returns 0 when the table
        /// is empty.
        /// </summary>
        public decimal GetUserRedPacketCurrentLimit() {
            var model = UserRedPacketRepository.Entities.AsQueryable();
            if (model.Any())
                return model.Sum(n => n.Money);
            else return 0;
        }

        public decimal GetUserRedPacketTotal() {
            // Checks that a row with Type 30 exists before summing Money over every Type 30 row.
            var model = UserRedPacketRepository.Entities.AsQueryable().FirstOrDefault(n => n.Type == 30);
            if (model != null)
                return UserRedPacketRepository.Entities.Where(n => n.Type == 30).Sum(n => n.Money);
            else return 0;
        }

        public decimal GetUserRedPacketTotal(Expression<Func<UserRedPacket, bool>> @where) {
            // Works the same way as GetUserRedPacketAmount: count, then sum only when the count is
            // positive.
            var count = UserRedPacketRepository.Entities.AsQueryable().Where(where).Count();
            if (count > 0)
                return UserRedPacketRepository.Entities.AsQueryable().Where(where).Sum(n => n.Money);
            else return 0;
        }
        public int GetUserRedPacketCount(Expression<Func<UserRedPacket, bool>> @where) {
            // Counts the ids that match the caller's predicate; an empty match gives 0.
            return UserRedPacketRepository.Entities.AsQueryable().Where(where).Select(n => n.Id).Count();
        }

        public decimal GetUserRedPacketOverdueAmount() {
            // The same predicate appears in both the count and the sum, so any change to it must
            // be made in both places.
            var count = UserRedPacketRepository.Entities.AsQueryable().Where(n => n.ValidTime <  DateTime.Now || n.Type == 20).Count();
            if (count > 0)
                return UserRedPacketRepository.Entities.AsQueryable().Where(n => n.ValidTime < DateTime.Now || n.Type == 20).Sum(n => n.Money);
            else return 0;
        }

        #region Award
        /// <summary>
        /// 根据id获取奖项
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetAwardById(int id) {
            try {

                // A null from GetByKey falls through to the Error result with the message 查询失败.
                Award model = AwardRepository.GetByKey(id);
                if (model != null) {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }

            } catch (Exception e) {
                Logger.Debug("GetAwardList:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }
        /// <summary>
        /// 获取奖项
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetAwardList(int pageIndex, int pageSize, string name) {
            try {
                var list = new List<Award>();
                // This uses IsNullOrEmpty, so a whitespace-only name still filters awards, unlike
                // the red packet list.
                if (!string.IsNullOrEmpty(name)) {
                    // Newest Id first. The paged result is stored in list and returned as the
                    // result data.
                    list = AwardRepository.Entities.Where(s => s.AwardName.Contains(name)).OrderByDescending(a => a.Id).ToPagedList(pageIndex, pageSize);
                } else {
                    list = AwardRepository.Entities.OrderByDescending(a => a.Id).ToPagedList(pageIndex, pageSize);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            } catch (Exception e) {
                Logger.Debug("GetAwardList:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }
        /// <summary>
        /// 添加奖项
        /// </summary>
        /// <returns></returns>
        public OperationResult AddAward(Award award) {
            try {
                // Saves immediately. On success the data is the affected row count, not the award.
                var result = AwardRepository.Insert(award, true);
                if (result > 0) {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }

            } catch (Exception e) {
                Logger.Debug("AddAward:" + e.ToString());
            }
            return new OperationResult(OperationResultType.Error, "添加失败", null);
        }
        #endregion Award


    }
}
