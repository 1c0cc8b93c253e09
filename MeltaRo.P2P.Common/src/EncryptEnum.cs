/*
 * Three enum members, Default and two cookie names, each paired with a distinct eight-digit
 * Description string.
 */
using System.Security.Cryptography;

namespace MeltaRo.P2P.Common
{
    public enum EncryptEnum
    {
        [System.ComponentModel.Description("10010001")]
        Default=0,
        [System.ComponentModel.Description("10010002")]
        Login_Admin_Cookie=1,

        [System.ComponentModel.Description("10010003")]
         AdminName_Cookie=2,
    }
}
