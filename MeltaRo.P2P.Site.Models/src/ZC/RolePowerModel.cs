/*
 * Links one role to one power by holding both ids and both names. PowerId and RoleId are strings
 * while Id is an int, so comparing them with the integer Id of ZCPowerModel or RolesModel needs a
 * conversion.
 */
namespace MeltaRo.P2P.Site.Models.ZC
{
   public class RolePowerModel
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string powerId;

        public string PowerId
        {
            get { return powerId; }
            set { powerId = value; }
        }
        private string powerName;

        public string PowerName
        {
            get { return powerName; }
            set { powerName = value; }
        }
        private string roleName;

        public string RoleName
        {
            get { return roleName; }
            set { roleName = value; }
        }
        private string roleId;

        public string RoleId
        {
            get { return roleId; }
            set { roleId = value; }
        }
    }
}
