/*
 * Reads the home page base figures from ISetIndexBaseNumberRepository and copies them into
 * OutputSetIndexBaseNumber, registering that map first.
 */
using AutoMapper;
using WellaRen.Common.Application.SetIndexBaseNumber.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.SetIndexBaseNumber
{
    /// <summary>
    /// 首页统计基数。
    /// </summary>
    public class SetIndexBaseNumberService : ISetIndexBaseNumberService
    {
        private ISetIndexBaseNumberRepository _baseNumber;

        public SetIndexBaseNumberService(ISetIndexBaseNumberRepository baseNumber)
        {
            this._baseNumber = baseNumber;
        }

        public OutputSetIndexBaseNumber GetBaseNumber()
        {
            Mapper.CreateMap<Models.SetIndexBaseNumber, OutputSetIndexBaseNumber>();
            // No argument selects the row, so the repository decides which record GetBaseNumber
            // returns.
            return Mapper.Map<Models.SetIndexBaseNumber, OutputSetIndexBaseNumber>(_baseNumber.GetBaseNumber());
        }
    }
}
