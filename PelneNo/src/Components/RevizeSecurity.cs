/*
 * Binds a licence to the Windows volume that holds the running assembly. CreateLicence fills the
 * shared RevizeSecurityObject with a firm, two texts, the volume serial and an MD5 digest of them.
 * SaveLicenceToFile writes that object as XML, and LoadLicenceFromFile reads it back. Validate
 * recomputes the serial and the digest and accepts only when both match the stored values.
 * CheckPassword separately compares a typed code with one derived from a SHA-384 hash of the two
 * texts.
 */
using System;
using System.Text;

namespace PelneNo.Components
{
    public class RevizeSecurity
    {
        /// <summary>
        /// Created on the first call to GetInstance and returned on every later call.
        /// </summary>
        static RevizeSecurity _instance;

        public static RevizeSecurity GetInstance()
        {
            if (_instance == null)
            {
                _instance = new RevizeSecurity();
            }
            return _instance;
        }
        /// <summary>
        /// Starts with empty strings, so Validate returns false until a licence is loaded or
        /// created.
        /// </summary>
        RevizeSecurityObject securityObject = new RevizeSecurityObject("", "", "");

        public RevizeSecurityObject Data
        {
            get { return securityObject; }
        }

        public bool LoadLicenceFromFile(string filePath)
        {
            bool result = false;
            // A missing file returns false and leaves the current data untouched.
            if (System.IO.File.Exists(filePath))
            {
                try
                {
                    System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(securityObject.GetType());
                    using (System.IO.StreamReader r = new System.IO.StreamReader(filePath))
                    {
                        securityObject = (RevizeSecurityObject)s.Deserialize(r);
                    }
                    result = true;
                }
                catch            
                {
                    // The assignment never happened, so Clear is called on the previously held
                    // object.
                    securityObject.Clear();
                    result = false;
                }
            }

            return result;
        }

        public void SaveLicenceToFile(string filePath)
        {
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(securityObject.GetType());
            System.IO.StreamWriter w = new System.IO.StreamWriter(filePath);
            s.Serialize(w, securityObject);
            w.Close();            
        }

        public bool Validate()
        {
            string volumeSN = GetVolumeSN();

            // Empty fields are rejected before the serial is compared, so a licence copied to a
            // volume with another serial fails at the next check.
            if (securityObject.VolumeSN == "") return false;
            if (securityObject.Text1 == "" && securityObject.Text2 == "") return false;
            if (securityObject.VolumeSN != volumeSN) return false;
            if (GetDig(securityObject) != securityObject.DIG) return false;

            return true;
        }

        public string GetDig(RevizeSecurityObject securityObject)
        {
            string s = securityObject.Text1 + "SALT_PLACEHOLDER" + securityObject.Text2 + "SALT_PLACEHOLDER" + securityObject.VolumeSN;
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // Encoding.Default follows the system code page, so non-ASCII texts can give different
            // digests on differently configured machines.
            byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(s));
            // The digest is uppercase hex byte pairs joined by hyphens, which is the form stored
            // in DIG.
            return System.BitConverter.ToString(result);
        }

        static string GetVolumeSN()
        {            
            System.Reflection.Assembly objAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string cStartupPath = System.IO.Path.GetPathRoot(objAssembly.Location);
            // Only the drive letter is used, building a WMI path such as
            // win32_logicaldisk.deviceid="C:".
            string cDrive = cStartupPath[0].ToString();
            System.Management.ManagementObject dsk = new System.Management.ManagementObject(@"win32_logicaldisk.deviceid=""" + cDrive + @":""");
            dsk.Get();
            return dsk["VolumeSerialNumber"].ToString();
        }

        public bool CheckPassword(string firm, string text1, string text2, string password)
        {
            string myPass = ComputePassword(firm, text1, text2);
            // Spaces are stripped from the typed code, but the comparison stays case-sensitive, so
            // lowercase hex never matches.
            password = password.Trim().Replace(" ", "");
            return myPass.Equals(password);
        }

        private string ComputePassword(string firm, string text1, string text2)
        {
            string pwd = text1 + "SALT_PLACEHOLDER" + text2;
            string result = "";
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(pwd);

            System.Security.Cryptography.SHA384Managed sha = new System.Security.Cryptography.SHA384Managed();
            sha.ComputeHash(bytes);

            byte[] hash = sha.Hash;
            // Reads the last five hash bytes from the end backwards, giving a ten-character
            // uppercase hex code.
            for (int ix = 1; ix <= 5; ix++)
            {
                result += hash[hash.Length - ix].ToString("X2");
            }

            return result;
        }

        public void CreateLicence(string firm, string text1, string text2)
        {
            securityObject.Firm = firm;
            securityObject.Text1 = text1;
            securityObject.Text2 = text2;
            // The serial is set before GetDig because it is part of the hashed input.
            securityObject.VolumeSN = GetVolumeSN();
            string dig = GetDig(securityObject);
            securityObject.DIG = dig;
        }

    }
}
