/*
 * Gives the application layer its red packet operations: each method converts DTOs into
 * Models.UserRedPacket or back with AutoMapper and leaves storage and querying to the injected red
 * packet repository. Query methods build LINQ expressions over user, type and ValidTime and hand
 * them to the repository, paging through an out count where asked. Creation either takes amounts
 * from the caller with a validity period from application settings, or, for a new user, reads a
 * packet scheme from system settings and adds one packet per configured copy. Every mapping call
 * first registers the map it needs on the static Mapper, so no separate setup order is required.
 */
using System;
using System.Collections.Generic;
using WellaRen.Common.IRepository;
using System.Linq.Expressions;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using AutoMapper;
using System.Configuration;

namespace WellaRen.Common.Application.UserRedPacket
{
    public class UserRedPacketService : IUserRedPacketService, IDependency
    {
        /// <summary>
        /// Both dependencies arrive through the constructor and are only read afterwards; the
        /// settings repository is used solely by the registration overload of AddUserRedPacket.
        /// </summary>
        IUserRedPacketRespository _userRedPacket;
        ISysSettingRespository _SysSetting;

        public UserRedPacketService(IUserRedPacketRespository redPacket, ISysSettingRespository SysSetting)
        {
            _userRedPacket = redPacket;
            _SysSetting = SysSetting;
        }

        #region 红包

        /// <summary>
        /// 添加用户红包
        /// </summary>
        /// <param name="redPacket"></param>
        /// <returns></returns>
        public bool AddUserRedPacket(Dto.InputUserRedPacket redPacket)
        {
            // The map is registered on the static Mapper right before it is used, so this method
            // works whatever was configured before it.
            Mapper.CreateMap<Dto.InputUserRedPacket, Models.UserRedPacket>();
            Models.UserRedPacket m = Mapper.Map<Dto.InputUserRedPacket, Models.UserRedPacket>(redPacket);
            return _userRedPacket.AddUserRedPacket(m);
        }
        /// <summary>
        /// 获取用户红包
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        public List<Dto.OutputUserRedPacket> GetUserRedPacket(int Uid, int Status, int pageIndex, int pageSize, out int count)
        {
            // Status is compared against the packet's Type, so a caller passes an EumRedPacketType
            // value cast to int; the repository sets count and returns only the requested page.
            List<Models.UserRedPacket> m = _userRedPacket.GetUserRedPacket(n => n.UsersId == Uid && n.Type == Status, pageIndex, pageSize, out count);
            List<Dto.OutputUserRedPacket> result = new List<Dto.OutputUserRedPacket>();
            foreach (Models.UserRedPacket item in m)
            {
                // Mapping runs once per item, so an empty page yields an empty list, not null.
                Mapper.CreateMap<Models.UserRedPacket, Dto.OutputUserRedPacket>();
                Dto.OutputUserRedPacket output = Mapper.Map<Models.UserRedPacket, Dto.OutputUserRedPacket>(item);
                result.Add(output);
            }
            return result;
        }
        /// <summary>
        /// 获取用户红包
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        public List<Dto.OutputUserRedPacket> GetUserRedPacket(int Uid, int pageIndex, int pageSize, out int count)
        {
            // Same paging as the overload above but with no type filter, so packets of every type
            // and validity come back.
            List<Models.UserRedPacket> m = _userRedPacket.GetUserRedPacket(n => n.UsersId == Uid, pageIndex, pageSize, out count);
            List<Dto.OutputUserRedPacket> result = new List<Dto.OutputUserRedPacket>();
            foreach (Models.UserRedPacket item in m)
            {
                Mapper.CreateMap<Models.UserRedPacket, Dto.OutputUserRedPacket>();
                Dto.OutputUserRedPacket output = Mapper.Map<Models.UserRedPacket, Dto.OutputUserRedPacket>(item);
                result.Add(output);
            }
            return result;
        }
        /// <summary>
        /// 获取失效红包
        /// </summary>
        /// <param name="Uid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Dto.OutputUserRedPacket> GetUserRedPacketByExpire(int Uid, int pageIndex, int pageSize, out int count)
        {
            // The cutoff is DateTime.Now compared strictly, and this expression does not test Type
            // or IsDeleted; a packet whose ValidTime equals that moment is neither expired here
            // nor valid in the later queries that use the opposite comparison.
            List<Models.UserRedPacket> m = _userRedPacket.GetUserRedPacket(n => n.UsersId == Uid && n.ValidTime < System.DateTime.Now, pageIndex, pageSize, out count);
            List<Dto.OutputUserRedPacket> result = new List<Dto.OutputUserRedPacket>();
            foreach (Models.UserRedPacket item in m)
            {
                Mapper.CreateMap<Models.UserRedPacket, Dto.OutputUserRedPacket>();
                Dto.OutputUserRedPacket output = Mapper.Map<Models.UserRedPacket, Dto.OutputUserRedPacket>(item);
                result.Add(output);
            }
            return result;
        }
        /// <summary>
        /// 编辑用户红包
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        public bool UpdateUserRedPacket(Dto.InputUserRedPacket entity, List<string> modify)
        {
            // The whole DTO is mapped, and the modify list is passed along to the repository
            // unchanged alongside it.
            Mapper.CreateMap<Dto.InputUserRedPacket, Models.UserRedPacket>();
            Models.UserRedPacket m = Mapper.Map<Dto.InputUserRedPacket, Models.UserRedPacket>(entity);
            return _userRedPacket.UpdateUserRedPacket(m, modify);
        }
        /// <summary>
        /// 编辑用户红包
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="modify"></param>
        /// <returns></returns>
        public bool Update(Dto.OutputUserRedPacket entity, List<string> modify)
        {
            // Does the same work as UpdateUserRedPacket but starts from an output DTO, so a packet
            // read through this service can have fields changed and be written back.
            Mapper.CreateMap<Dto.OutputUserRedPacket, Models.UserRedPacket>();
            Models.UserRedPacket m = Mapper.Map<Dto.OutputUserRedPacket, Models.UserRedPacket>(entity);
            return _userRedPacket.UpdateUserRedPacket(m, modify);
        }
        /// <summary>
        /// 通过ID获取红包
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Dto.OutputUserRedPacket GetUserRedPacketById(int Id)
        {
            Models.UserRedPacket m = _userRedPacket.GetUserRedPacketById(Id);
            Mapper.CreateMap<Models.UserRedPacket, Dto.OutputUserRedPacket>();
            Dto.OutputUserRedPacket ouput = Mapper.Map<Models.UserRedPacket, Dto.OutputUserRedPacket>(m);
            return ouput;
        }
        /// <summary>
        /// 通过Uid获取红包
        /// </summary>
        /// <returns></returns>
        public List<Dto.OutputUserRedPacket> GetUserRedPacketByUserId(int uId)
        {
            // Takes no page arguments, so every packet the repository lists for the user is mapped
            // and returned.
            List<Models.UserRedPacket> m = _userRedPacket.GetUserRedPacketByUserId(uId);
            List<Dto.OutputUserRedPacket> ouput = new List<Dto.OutputUserRedPacket>();
            foreach (Models.UserRedPacket item in m)
            {
                Mapper.CreateMap<Models.UserRedPacket, Dto.OutputUserRedPacket>();
                Dto.OutputUserRedPacket output = Mapper.Map<Models.UserRedPacket, Dto.OutputUserRedPacket>(item);
                ouput.Add(output);
            }
            return ouput;
        }
        /// <summary>
        /// 红包总数量
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int GetUserRedPacketCountByUserId(int Id)
        {
            return _userRedPacket.GetUserRedPacketCountByUserId(Id);
        }
        /// <summary>
        /// 获取用户所有未使用红包
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        public List<Dto.OutputUserRedPacket> GetUserRedPacketByUnused(int Uid)
        {
            // Which packets count as unused is decided by the repository call; this method only
            // maps what it returns.
            List<Models.UserRedPacket> m = _userRedPacket.GetUserRedPacketByUnused(Uid);
            List<Dto.OutputUserRedPacket> ouput = new List<Dto.OutputUserRedPacket>();
            foreach (Models.UserRedPacket item in m)
            {
                Mapper.CreateMap<Models.UserRedPacket, Dto.OutputUserRedPacket>();
                Dto.OutputUserRedPacket output = Mapper.Map<Models.UserRedPacket, Dto.OutputUserRedPacket>(item);
                ouput.Add(output);
            }
            return ouput;
        }
        /// <summary>
        /// 获取有效的普通红包（去重）
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        public List<Dto.OutputUserRedPacket> GetUserRedPacketByNormalAndDistinct(int Uid)
        {
            // Keeps only this user's Normal packets whose ValidTime is still in the future, then
            // relies on the repository's distinct query to collapse duplicates; the method itself
            // does no deduplication.
            List<Models.UserRedPacket> m = _userRedPacket.GetUserRedPacketByDistinct(n => n.UsersId == Uid && n.ValidTime > System.DateTime.Now && n.Type == (int)EumRedPacketType.Normal);
            List<Dto.OutputUserRedPacket> result = new List<Dto.OutputUserRedPacket>();
            foreach (Models.UserRedPacket item in m)
            {
                Mapper.CreateMap<Models.UserRedPacket, Dto.OutputUserRedPacket>();
                Dto.OutputUserRedPacket output = Mapper.Map<Models.UserRedPacket, Dto.OutputUserRedPacket>(item);
                result.Add(output);
            }
            return result;
        }

        /// <summary>
        /// 获取有效的限定红包
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        public List<Dto.OutputUserRedPacket> GetUserRedPacketByUnlimited(int Uid)
        {
            // Same time filter as the Normal query but for Unlimited packets and without the
            // distinct step, so duplicates stay in the result.
            List<Models.UserRedPacket> m = _userRedPacket.GetUserRedPacket(n => n.UsersId == Uid && n.ValidTime > System.DateTime.Now&&n.Type==(int)EumRedPacketType.Unlimited);
            // Only this method guards against a null list from the repository, turning it into an
            // empty result instead of a NullReferenceException in the loop below.
            if (m == null)
            {
                m = new List<Models.UserRedPacket>();
            }
             
            List<Dto.OutputUserRedPacket> result = new List<Dto.OutputUserRedPacket>();
            foreach (Models.UserRedPacket item in m)
            {
                Mapper.CreateMap<Models.UserRedPacket, Dto.OutputUserRedPacket>();
                Dto.OutputUserRedPacket output = Mapper.Map<Models.UserRedPacket, Dto.OutputUserRedPacket>(item);
                result.Add(output);
            }
            return result;
        }
        /// <summary>
        /// Creates a single packet from the caller's amounts: Astrict true picks Unlimited, false
        /// picks Normal, and Description defaults to an empty string.
        /// </summary>
        public bool AddUserRedPacket(int Uid, decimal Money, decimal MinInvestmentMoney, string Description = "", bool Astrict = false)
        {
            Dto.InputUserRedPacket model = new Dto.InputUserRedPacket();
            model.UsersId = Uid;
            // The RedPacketValidMonths setting must exist and hold an integer, or this line
            // throws; with a value of 6, a packet added on 31 March gets a ValidTime of 30
            // September at the same time of day, because AddMonths clamps to the month's last day.
            model.ValidTime = System.DateTime.Now.AddMonths(int.Parse(ConfigurationManager.AppSettings["RedPacketValidMonths"].ToString()));
            model.Money = Money;
            model.MinInvestmentMoney = MinInvestmentMoney;
            model.AddDate = System.DateTime.Now;
            model.IsDeleted = false;
            model.Description = Description;
            if (Astrict)
            {
                model.Type = (int)EumRedPacketType.Unlimited;
            }
            else
            {
                model.Type = (int)EumRedPacketType.Normal;
            }
            Mapper.CreateMap<Dto.InputUserRedPacket, Models.UserRedPacket>();
            Models.UserRedPacket m = Mapper.Map<Dto.InputUserRedPacket, Models.UserRedPacket>(model);
            return _userRedPacket.AddUserRedPacket(m);
        }

        /// <summary>
        /// Grants a new user the packets set up in system settings while the red packet switch is
        /// on; when it is off, nothing is added and false is returned.
        /// </summary>
        public bool AddUserRedPacket(int Uid)
        {
            if (_SysSetting.GetRedPacketSwitch())
            {
                
                string WayConfig = _SysSetting.GetRedPacketConfigByWeb();
                // The scheme is a semicolon-separated list of entries, each with five
                // dash-separated fields: money, minimum investment, number of copies, months of
                // validity and a bool for Unlimited. For example 10-100-2-3-false adds two Normal
                // packets of 10 with a minimum of 100, each valid for three months.
                string[] dr = WayConfig.Split(';');
                for (var i = 0; i < dr.Length; i++)
                {
                    string item = dr[i];
                    string[] foo = item.Split('-');
                    // Entries without exactly five fields, such as the empty entry left after a
                    // trailing semicolon, are skipped silently.
                    if (foo.Length == 5)
                    {
 
                        // A field that fails to parse throws out of the method, and packets
                        // already inserted for earlier copies or entries stay stored.
                        int sum = int.Parse(foo[2]);
                        for (var j = 0; j < sum; j++)
                        {
                            Dto.InputUserRedPacket model = new Dto.InputUserRedPacket();
                            model.UsersId = Uid;
                            // Each copy reads DateTime.Now again, so copies from one entry can
                            // differ slightly in ValidTime and AddDate.
                            model.ValidTime = System.DateTime.Now.AddMonths(int.Parse(foo[3]));
                            model.Money = decimal.Parse(foo[0]);
                            model.MinInvestmentMoney = decimal.Parse(foo[1]);
                            model.AddDate = System.DateTime.Now;
                            model.IsDeleted = false;
                            model.Description = "注册赠送";
                            if (bool.Parse(foo[4]))
                            {
                                model.Type = (int)EumRedPacketType.Unlimited;
                            }
                            else
                            {
                                model.Type = (int)EumRedPacketType.Normal;
                            }
                            Mapper.CreateMap<Dto.InputUserRedPacket, Models.UserRedPacket>();
                            Models.UserRedPacket m = Mapper.Map<Dto.InputUserRedPacket, Models.UserRedPacket>(model);
                            // The insert result is ignored, so a failed insert neither stops the
                            // loop nor changes the return value.
                            _userRedPacket.AddUserRedPacket(m);
                        }
       
                    }


                }
                // True only means the switch was on; it is returned even when no entry matched and
                // no packet was added.
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion
    }
}
