/*
 * Describes one power with an integer Id, a display name and three strings for a URL, a controller
 * and an action; each is a plain property over a private field, with no checks.
 */
namespace MeltaRo.P2P.Site.Models.ZC
{
   public class ZCPowerModel
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string powerName;

        public string PowerName
        {
            get { return powerName; }
            set { powerName = value; }
        }
        /// <summary>
        /// PowerUrl and the PowerController/PowerAction pair are stored independently, and nothing
        /// here keeps them consistent with each other.
        /// </summary>
        private string powerUrl;

        public string PowerUrl
        {
            get { return powerUrl; }
            set { powerUrl = value; }
        }
        private string powerController;

        public string PowerController
        {
            get { return powerController; }
            set { powerController = value; }
        }
        private string powerAction;

        public string PowerAction
        {
            get { return powerAction; }
            set { powerAction = value; }
        }
    }
}
