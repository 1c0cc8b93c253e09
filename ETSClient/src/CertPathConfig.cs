/*
 * Finds the certificate file used for RSA verification. It reads key TLCERT.path from section
 * cert-path of tlprop.ini in the Windows directory. When that value is missing or empty, it falls
 * back to TLCert.cer under system32.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ETSClient.com.tortara.ets.client 
{
    public class CertPathConfig
    {
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static String getCertPath() 
        {
            String winDir=Environment.GetEnvironmentVariable("windir");
            String path = winDir + "\\system32\\TLCert.cer";
            StringBuilder sb = new StringBuilder(260); 
			int i = GetPrivateProfileString("cert-path", "TLCERT.path", "", sb, sb.Capacity, winDir + "/tlprop.ini");
			String ini = sb.ToString();
            if ("".Equals(ini))
            {
                ini = path;
            }
            return ini;
        }
    }
}
