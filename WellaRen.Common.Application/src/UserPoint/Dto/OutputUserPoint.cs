/*
 * Carries one user points record out as a plain property bag; each property only reads and writes
 * its own private field, so nothing is validated and unset values keep their C# defaults.
 */
namespace WellaRen.Common.Application.UserPoint.Dto
{
    public class OutputUserPoint
    {
        int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        int uId;

        public int UId
        {
            get { return uId; }
            set { uId = value; }
        }
        int point;

        public int Point
        {
            get { return point; }
            set { point = value; }
        }
        /// <summary>
        /// SignTime and AddDate are not nullable, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        System.DateTime signTime;

        public System.DateTime SignTime
        {
            get { return signTime; }
            set { signTime = value; }
        }
        bool isDeleted;

        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }
        System.DateTime addDate;

        public System.DateTime AddDate
        {
            get { return addDate; }
            set { addDate = value; }
        }
    }
}
