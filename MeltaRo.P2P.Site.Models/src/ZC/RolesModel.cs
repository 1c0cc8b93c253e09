/*
 * Describes a role with integer Id, AddUser and Sort plus string Name and Icon, all plain
 * properties over private fields; unset integers read as 0.
 */
namespace MeltaRo.P2P.Site.Models.ZC
{
   public class RolesModel
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private int addUser;

        public int AddUser
        {
            get { return addUser; }
            set { addUser = value; }
        }
        /// <summary>
        /// Sort is a plain integer, and nothing here keeps its values distinct, so two roles can
        /// share one.
        /// </summary>
        private int sort;

        public int Sort
        {
            get { return sort; }
            set { sort = value; }
        }
        private string icon;

        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }
    }
}
