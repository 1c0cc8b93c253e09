/*
 * Turns activity sign-up records between their DTO shapes and the registration model, and hands
 * them to the injected repository, which does all storage and lookups. Each mapping method
 * registers its AutoMapper map on the static Mapper just before it maps, so no setup call is
 * needed and the methods can run in any order. IsUserReg does no mapping and returns the
 * repository's answer as it is.
 */
using AutoMapper;
using WellaRen.Common.Application.ActivityRegistration.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ActivityRegistration
{
    /// <summary>
    /// 活动报名：报名记录在 DTO 与 Models.ActivityRegistration 之间映射后交给仓储。
    /// </summary>
    public class ActivityRegistrationService : IActivityRegistrationService
    {
        /// <summary>
        /// Set once by the constructor and used by every method; nothing here checks it for null.
        /// </summary>
        private IActivityRegistrationRespository _registration;

        public ActivityRegistrationService(IActivityRegistrationRespository registration)
        {
            this._registration = registration;
        }

        public bool InsertActivityRegUser(InputActivityRegistration input)
        {
            Mapper.CreateMap<InputActivityRegistration, Models.ActivityRegistration>();
            // A new model is built from input's same-named properties, and the repository's bool
            // result is returned unchanged.
            return _registration.InsertActivityRegUser(Mapper.Map<InputActivityRegistration, Models.ActivityRegistration>(input));
        }

        public OutputActivityRegistration GetUserRegRecord(int activityId, int uid)
        {
            Mapper.CreateMap<Models.ActivityRegistration, OutputActivityRegistration>();
            return Mapper.Map<Models.ActivityRegistration, OutputActivityRegistration>(_registration.GetUserRegRecord(activityId, uid));
        }

        public bool IsUserReg(int activityId, string userName)
        {
            // This lookup is by userName, while GetUserRegRecord looks up by numeric uid.
            return _registration.IsUserReg(activityId, userName);
        }
    }
}
