/*
 * Joins an admin user to a role, keeping the ids next to their display names.
 */
namespace MeltaRo.P2P.Site.Models.ZC
{
   public class UserAdminRoleModel
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// UserId is nullable, so an unset value reads as null rather than 0, unlike the plain int
        /// Id; RoleId is a string, as it is in RolePowerModel.
        /// </summary>
        private int? userId;

        public int? UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        private string roleId;

        public string RoleId
        {
            get { return roleId; }
            set { roleId = value; }
        }

        private string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        private string roleName;

        public string RoleName
        {
            get { return roleName; }
            set { roleName = value; }
        }
    }
}
