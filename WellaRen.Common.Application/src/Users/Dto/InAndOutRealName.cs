/*
 * Carries a user's real-name details both into and out of the application layer as one mutable
 * property bag; Sex is a plain int and IDNum a plain string, and neither is checked or formatted
 * here.
 */
namespace WellaRen.Common.Application.Users.Dto
{
    public class InAndOutRealName
    {
        int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        string realName;

        public string RealName
        {
            get { return realName; }
            set { realName = value; }
        }
        int sex;

        public int Sex
        {
            get { return sex; }
            set { sex = value; }
        }
        string iDNum;

        public string IDNum
        {
            get { return iDNum; }
            set { iDNum = value; }
        }
        string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
    }
}
