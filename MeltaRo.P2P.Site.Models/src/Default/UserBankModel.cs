/*
 * Holds one bank record as plain get/set properties over private fields, with no defaults or
 * checks: two integer identifiers plus strings for name, address, branch and account.
 */
namespace MeltaRo.P2P.Site.Models.Default
{
   public class UserBankModel
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// BankId is separate from Id, and both read as 0 on a new instance, so a zero cannot be
        /// told apart from a value never set.
        /// </summary>
        private int bankId;

        public int BankId
        {
            get { return bankId; }
            set { bankId = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        private string bankBranch;

        public string BankBranch
        {
            get { return bankBranch; }
            set { bankBranch = value; }
        }
        private string bankAccount;

        public string BankAccount
        {
            get { return bankAccount; }
            set { bankAccount = value; }
        }



    }
}
