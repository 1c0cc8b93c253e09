/*
 * Provides user lookups by mobile number, user deletion, and payment-record queries against the
 * UsersRepository, UserPayRepository and the UserPays set. PhoneCheck goes further than
 * ExistPhone: it also sets the matching user's IsMobile flag and saves it. Each UserPays query
 * filters, sorts newest first by AddDate, and then either loads every row or one page. Most
 * methods log failures at debug level and return an error or null-reference OperationResult rather
 * than throwing; ExistPhone is the exception and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.ExpressionExtensions;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.Model.User;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class AccountMemberCoreService : CoreServiceBase, IAccountMemberCoreService
    {
        /// <summary>
        /// Returns false only when no user has this mobile; a lookup error is logged and rethrown.
        /// </summary>
        public virtual bool ExistPhone(string name)
        {
            bool result = false;
            try
            {
                // FirstOrDefault finds the number even when more than one user already has it.
                var model = this.UsersRepository.Entities.FirstOrDefault(m => m.Mobile == name);
                if (model != null)
                {
                    //existed
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("ExistPhone:" + ex.ToString());
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
               
            return result;
        }

        /// <summary>
        /// Returns true only when a user with this mobile exists and Update reports at least one
        /// affected row. A missing user, zero affected rows or any exception all return false, and
        /// exceptions are logged, not rethrown.
        /// </summary>
        public virtual bool PhoneCheck(string phone)
        {
            bool result = false;

            try
            {
                // SingleOrDefault throws when more than one user shares the number. The catch
                // below absorbs that, so PhoneCheck then returns false even though ExistPhone
                // would return true for the same number.
                var model = this.UsersRepository.Entities.SingleOrDefault(m => m.Mobile == phone);
                if (model != null)
                {
                    //existed
                    model.IsMobile = true;
                 // Update's return value is treated as an affected-row count; only a positive
                 // count counts as saved.
                 var index=   this.UsersRepository.Update(model);
                 if (index > 0)
                 {
                     result = true;
                 }
                 
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("ExistPhone:" + ex.ToString());
            }
               
            return result;
        }

        /// <summary>
        /// The result depends only on the count Delete returns: any positive count is success, and
        /// zero is error.
        /// </summary>
        public virtual OperationResult DeleteUsers(Data.Model.User.Users model, OperationInfo operation)
        {
            var index = UsersRepository.Delete(model);
            if (index > 0)
            {
                //成功
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "删除成功");
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
        }

        /// <summary>
        /// Any positive count is reported as success, so deleting 2 of 3 requested ids still
        /// returns the success message.
        /// </summary>
        public virtual OperationResult DeleteUsers(List<int> ids, OperationInfo operation)
        {
            var index = UsersRepository.Delete(ids);
            if (index > 0)
            {
                //成功
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "批量删除成功");
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "批量删除失败");
        }

        /// <summary>
        /// A missing row and a thrown exception both fall through to the same NullReference result,
        /// so callers cannot tell them apart. On success the entity itself is the result's data.
        /// </summary>
        public virtual OperationResult GetUserPayById(int key)
        {
            try
            {
               var model = UserPayRepository.GetByKey(key);
               if (model != null)
               {
                   return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
               }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayById:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.NullReference, OperationResultType.NullReference.ToDescription());
        }

        /// <summary>
        /// With an empty or null name, this returns one page of the user's records that have Id
        /// &gt; 0. Otherwise it matches name as a substring of Remark. Sorting by AddDate happens
        /// before paging, so the first page holds the most recent records.
        /// </summary>
        public virtual OperationResult GetUserPayListByUserID(int page, int pagesize, string name, int userid)
        {
            List<UserPay> paylist = new List<UserPay>();
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    paylist = UserPays.Where(s => s.Id > 0 && s.UserId == userid).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }

                else
                {
                    paylist = UserPays.Where(s => s.Remark.Contains(name) && s.UserId == userid).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), paylist);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayListByUserID:" + ex.ToString());
            }

            // On failure the data is null rather than an empty list, so callers must check the
            // result type before using the list.
            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }

        /// <summary>
        /// Loads every payment record for all users into memory, newest first.
        /// </summary>
        public virtual OperationResult GetUserPayList()
        {
            List<UserPay> paylist = new List<UserPay>();
            try
            {
                paylist = UserPays.OrderByDescending(s => s.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), paylist);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }

        /// <summary>
        /// Calling GetUserPayList() with no arguments binds to the parameterless overload above,
        /// not to this one with its defaults. To filter on IsEnbale, at least one argument must be
        /// passed. A non-empty name is matched as a substring of UserName.
        /// </summary>
        public virtual OperationResult GetUserPayList(bool isEnable = true, string name = "")
        {
            List<UserPay> paylist = new List<UserPay>();
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    paylist = UserPays.Where(p => p.IsEnbale == isEnable).OrderByDescending(s => s.AddDate).ToList();
                }

                else
                {
                    paylist = UserPays.Where(p => p.IsEnbale == isEnable && p.UserName.Contains(name)).OrderByDescending(s => s.AddDate).ToList();
                }

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), paylist);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }

        /// <summary>
        /// A call with a single int, such as GetUserPayList(5), binds here and not to the (userId,
        /// isEnable) overload. It therefore returns user 5's records regardless of IsEnbale.
        /// </summary>
        public virtual OperationResult GetUserPayList(int userId)
        {
            List<UserPay> paylist = new List<UserPay>();
            try
            {
                paylist = UserPays.Where(u => u.UserId == userId).OrderByDescending(s => s.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), paylist);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }

        /// <summary>
        /// isEnable only takes effect when passed explicitly, for example GetUserPayList(5, false).
        /// A one-argument call goes to the overload above.
        /// </summary>
        public virtual OperationResult GetUserPayList(int userId, bool isEnable = true)
        {
            List<UserPay> paylist = new List<UserPay>();
            try
            {
                paylist = UserPays.Where(u => u.UserId == userId && u.IsEnbale == isEnable).OrderByDescending(s => s.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), paylist);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }

        /// <summary>
        /// Pages one user's records without the Id &gt; 0 or Remark filters used by
        /// GetUserPayListByUserID.
        /// </summary>
        public virtual OperationResult GetUserPayList(int page, int pagesize, int userId)
        {
            List<UserPay> paylist = new List<UserPay>();

            try
            {
                 paylist = UserPays.Where(s => s.UserId == userId).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);

                 return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), paylist);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }

        /// <summary>
        /// Pages only records whose Way equals 2, newest first. An empty or null name disables the
        /// text search.
        /// </summary>
        public virtual OperationResult GetUserPayList(int page, int pagesize, string name)
        {
            List<UserPay> paylist = new List<UserPay>();
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    paylist = UserPays.Where(s => s.Way == 2).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                else
                {
                    // A record matches if name appears in either TranId or BillNo; both stay
                    // restricted to Way == 2.
                    paylist = UserPays.Where(s => s.Way == 2
                        && (s.TranId.Contains(name) || s.BillNo.Contains(name))).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), paylist);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPayList:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, "查询失败", null);
        }
    }
}
