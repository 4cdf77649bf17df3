/*
 * Checks a login against an encrypted licence file and reports why any check fails. CheckLoginUser
 * stores the Oracle credentials and replaces the user's dated working folder under the Lic folder.
 * It then reads the firm's ndpid and cdptype and decrypts the firm's .lic file in memory with
 * Rijndael, using the key from CreateKey and the IV from CreateIV. Decrypt turns that text into
 * XML with TripleDES, and the XML's DPID, SYSDATE and GRACEDAY are checked against database dates
 * and an id built from the firm row. Every path depends on the constructor having set
 * _IsolatedStorageFile, and failures come back as false plus a "01"-prefixed ErrorMsg.
 */
#region "USING"

using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Data;
using System.Xml;
using System.Security.Cryptography.X509Certificates;

#endregion

namespace TelraVio
{
    public class CheckAccess : ValidateConnection
    {
        #region "ENUM"

        /// <summary>
        /// Selects the branch Encrypt_DecryptFile runs.
        /// </summary>
        private enum CryptoAction
        {
            ActionEncrypt = 0,
            ActionDecrypt = 1
        }

        #endregion

        #region "CLASSVARIABLE"
        private string[] UserBranch;
        public string InitializeError { get; private set; }
        private string OraUserName = string.Empty;
        private string OraPassword = string.Empty;
        private string OraDataString = string.Empty;
        /// <summary>
        /// Holds the Lic folder path with a trailing backslash, so names are appended by plain
        /// string concatenation.
        /// </summary>
        private string _IsolatedStorageFile = string.Empty;
        /// <summary>
        /// The secret hashed by CreateKey and CreateIV; CheckLoginUser resets it on every call
        /// before any key is derived.
        /// </summary>
        private string passwordhere = "";
        private bool IsBranchUser = false;
        private bool IsViewOnly = false;
        #endregion

        #region "CONSTRUCTOR"
        /// <summary>
        /// Creates the Lic folder beside the application when absent and records its path; an
        /// exception is stored in InitializeError instead of being thrown, leaving
        /// _IsolatedStorageFile empty.
        /// </summary>
        public CheckAccess()
        {
            try
            {
                this.InitializeError = string.Empty;
                if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "Lic\\") == false)
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Lic\\");
                }

                this._IsolatedStorageFile = AppDomain.CurrentDomain.BaseDirectory + "Lic\\";

            }
            catch (Exception ex)
            {
                this.InitializeError = string.Format("Initialize Error{0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }

        }
        #endregion

        #region PUBLIC_FUNCTIONS

        /// <summary>
        /// Returns true only when FiredFrom is "ASP" in any case or exactly "ASPClient" and the
        /// licence checks pass. A null result from ExecuteDataTable returns false without setting a
        /// new message.
        /// </summary>
        public bool CheckLoginUser(string UserName, string Password, string DataString, string FiredFrom, int FirmNumber, ref string ErrorMsg)
        {
           

            this.OraUserName = UserName;
            this.OraPassword = Password;
            this.OraDataString = DataString;
            passwordhere = "";
            string SelectSql = string.Empty;
            string lcLicFileWithPath = string.Empty;
            DataTable dt = new DataTable();
            try
            {

                // 1 ) First Check the existence of the user and the corresponsding password.

                string lcUserDir = this.OraUserName.ToLower().Trim() + DateTime.Today.ToString("ddMMMyyyy");

                // The folder name is the lowercased user name followed by today's date in
                // ddMMMyyyy form; names with invalid file-name characters, or whose folder would
                // not sit directly in the Lic folder, are refused.
                if (this.OraUserName.Trim().IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !IsUserDirInside(lcUserDir))
                {
                    ErrorMsg = "01Access denied for user";
                    return false;
                }


                // Removes earlier dated folders for this user, so only today's folder exists
                // afterwards; the pattern is a prefix match, so folders of any user whose name
                // begins with this name match too.
                foreach (string lcdirname in Directory.GetDirectories(this._IsolatedStorageFile, this.OraUserName.ToLower().Trim() + "*"))
                {
                    Directory.Delete(lcdirname, true);
                }

                if (Directory.Exists(this._IsolatedStorageFile + lcUserDir) == false)
                {
                    Directory.CreateDirectory(this._IsolatedStorageFile + lcUserDir);
                }

                /*********************************/
                // If the request is from IE
                /*********************************/

                #region ASPCLIENT

                if (string.Compare(FiredFrom.ToUpper(), "ASP", false) == 0 || string.Compare(FiredFrom, "ASPClient", false) == 0)
                {

                    // Reads the firm row plus the database date truncated to midnight; only the
                    // first row is used.
                    SelectSql += string.Format(" Select TBLCDSLCOMPANY.ndpid, TBLCDSLCOMPANY.cdptype, Trunc(Sysdate) as Ddate From TBLCDSLCOMPANY Where TBLCDSLCOMPANY.Nfirmnumber = {0}", FirmNumber);
                    dt = ExecuteDataTable(SelectSql);
                    if (dt == null)
                    {
                        return false;
                    }
                    // Set before the row-count test so an empty result returns with this message,
                    // then cleared once a row exists.
                    ErrorMsg = "01Company deatils not found.";

                    if (dt.Rows.Count < 1)
                    {
                        return false;
                    }
                    ErrorMsg = string.Empty;


                    int ndpid = dt.Rows[0].Field<int>("ndpid");
                    string cdptype = dt.Rows[0].Field<string>("cdptype");
                    DateTime Ddate = dt.Rows[0].Field<DateTime>("Ddate");

                    // The encrypted licence lies directly in the Lic folder as <ndpid>.lic; ndpid
                    // 42 gives 42.lic.
                    lcLicFileWithPath = Path.Combine(this._IsolatedStorageFile, string.Format("{0}.lic", ndpid));

                    string licfilename = Path.Combine(this._IsolatedStorageFile + lcUserDir, string.Format("{0}_{1}.lic", ndpid, OraUserName.ToLower().Trim()));
                    dt.Dispose();
                    byte[] ms = null;

                    // The decrypt branch fills ms in memory only; a missing file, a wrong key or
                    // bad padding all return false here.
                    if (this.Encrypt_DecryptFile(lcLicFileWithPath, licfilename.Replace(".li", ".lic"), CryptoAction.ActionDecrypt, ref ms) == false)
                    {

                        ErrorMsg = "01Access denied for user";
                        return false;
                    }
                    // The Rijndael output is UTF-8 text holding Base64, which Decrypt turns into
                    // XML; if Decrypt returns empty, Load throws and the catch reports a runtime
                    // error.
                    string DecrytData = Decrypt(ByteArrayToStr2(ms), ndpid);

                    // Builds the expected id from the firm row: cdptype "5" and ndpid 42 give
                    // "15042", that is 15042; a non-numeric cdptype throws and ends as a runtime
                    // error.
                    long MyDpId = Convert.ToInt64("1" + cdptype + "0" + ndpid.ToString());

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(new StringReader(DecrytData));

                    ulong DpId = Convert.ToUInt64(xmldoc.SelectSingleNode("root/row/DPID").InnerText);
                    // The expiry is the licence's SYSDATE plus GRACEDAY days; a SYSDATE on the 1st
                    // with GRACEDAY 10 gives the 11th.
                    DateTime Todays = Convert.ToDateTime(xmldoc.SelectSingleNode("root/row/SYSDATE").InnerText).AddDays(Convert.ToDouble(xmldoc.SelectSingleNode("root/row/GRACEDAY").InnerText));
                    // Fails only when the truncated database date is strictly later, so the expiry
                    // day itself still passes this check.
                    if (DateTime.Compare(Ddate, Todays) > 0)
                    {
                        ErrorMsg = "01Not a valid Licenses found.";
                        return false;
                    }
                    // The DPID from the licence must equal the id built from cdptype and ndpid.
                    if (MyDpId != (long)DpId)
                    {
                        ErrorMsg = "01Not a valid Licenses found. Invalid DP ID";
                        return false;
                    }
                    SelectSql = string.Empty;
                    SelectSql += string.Format(" Select sysdate from dual ");
                    // This check compares the full current database time rather than the truncated
                    // date, so on the expiry day it fails once the clock passes the time part of
                    // Todays. With no rows the method still returns true, with ErrorMsg left
                    // holding the company-not-found text.
                    dt = ExecuteDataTable(SelectSql);
                    if (dt == null)
                    {
                        return false;
                    }
                    ErrorMsg = "01Company deatils not found.";
                    if (dt.Rows.Count > 0)
                    {
                        if (DateTime.Compare(Convert.ToDateTime(dt.Rows[0]["sysdate"]), Todays) > 0)
                        {
                            ErrorMsg = "01Not a valid Licenses found. License Expired";
                            return false;
                        }
                    }



                }

                #endregion
                // for any other condition.

                else
                {
                    // Any other FiredFrom value is refused.
                    ErrorMsg = "01Unidentified Error";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a malformed licence or a failed conversion, ends here
                // with the message and stack trace.
                ErrorMsg = string.Format("01Runtime Error{0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
                return false;
            }

        }
        #endregion
        #region "PRIVATE_FUNCTION"

        /// <summary>
        /// Appends the first six digits of the current tick count, so the same text encrypts
        /// differently at different moments. The key is the 16-byte MD5 of lckey, used for
        /// TripleDES in ECB mode with PKCS7 padding, and the result is Base64. Any failure returns
        /// an empty string.
        /// </summary>
        internal string Encrypt(string EncryptString, int DPID)
        {
            string lckey = "";
            
            try
            {
              
                byte[] data = Encoding.UTF8.GetBytes(string.Format("{0}{1}", EncryptString, DateTime.Now.Ticks.ToString().Substring(0, 6)));
              


                string usekey = lckey;
                // Compute the message digest.
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(usekey));

                md5.Clear();

                TripleDESCryptoServiceProvider tripdes = new TripleDESCryptoServiceProvider();
                tripdes.Key = key;
                tripdes.Mode = CipherMode.ECB;
                tripdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform transform = tripdes.CreateEncryptor();
                byte[] results = transform.TransformFinalBlock(data, 0, data.Length);

                string as64 = Convert.ToBase64String(results, 0, results.Length);
                return as64;

            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Reverses Encrypt: Base64 decode, TripleDES with the same MD5-derived key, then drops the
        /// last six bytes, which hold the tick digits Encrypt appended. Bad Base64, wrong padding
        /// or a result shorter than six bytes throws and yields an empty string.
        /// </summary>
        internal string Decrypt(string EncryptString, int DPID)
        {
            string lckey = "";

            try
            {
                byte[] data = Convert.FromBase64String(EncryptString);


                string usekey = lckey;
                // Compute the message digest.
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(usekey));

                md5.Clear();

                TripleDESCryptoServiceProvider tripdes = new TripleDESCryptoServiceProvider();
                tripdes.Key = key;
                tripdes.Mode = CipherMode.ECB;
                tripdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform transform = tripdes.CreateDecryptor();
                byte[] results = transform.TransformFinalBlock(data, 0, data.Length);
                string a64 = Encoding.UTF8.GetString(results, 0, results.Length - 6);
                return a64;

            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Key and IV both come from passwordhere, and a null from either stops the call with
        /// false. The whole input file is read with a single Read call. Encrypt writes the
        /// ciphertext to OutputFile after truncating it, while decrypt writes the plaintext to a
        /// MemoryStream and hands it back through ms. Every exception returns false.
        /// </summary>
        private bool Encrypt_DecryptFile(string InputFile, string OutputFile, CryptoAction Direction, ref byte[] ms)
        {
            try
            {
                byte[] Key = CreateKey();
                byte[] IV = CreateIV();
                if (Key == null)
                {
                    return false;
                }
                if (IV == null)
                {
                    return false;
                }

                // Set up file streams for the 
                // input and output files
                FileStream fsInput = new FileStream(InputFile, FileMode.Open, FileAccess.Read);
                // This buffer is replaced in both branches before any read.
                byte[] dataByte = new byte[4096 + 1];

                // Create the object for Rijndael encryption.
                RijndaelManaged RijndaelCipher = new RijndaelManaged();

                switch (Direction)
                {
                    case CryptoAction.ActionEncrypt:

                        // Read in the data from the file
                        dataByte = new byte[fsInput.Length];
                        fsInput.Read(dataByte, 0, (int)dataByte.Length);
                        fsInput.Close();

                        // Encrypt the data into the output file

                        FileStream fsEncrypted = new FileStream(OutputFile, FileMode.OpenOrCreate, FileAccess.Write);
                        fsEncrypted.SetLength(0);
                        using (CryptoStream encrypttStream = new CryptoStream((Stream)fsEncrypted, RijndaelCipher.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
                        {
                            encrypttStream.Write(dataByte, 0, dataByte.Length);
                            encrypttStream.FlushFinalBlock();
                            fsEncrypted.Close();
                            return true;
                        }

                    case CryptoAction.ActionDecrypt:

                        // Read in the data from the file
                        dataByte = new byte[fsInput.Length];
                        fsInput.Read(dataByte, 0, (int)dataByte.Length);
                        fsInput.Close();

                        // Decrypt the input stream and write the result to the 
                        // output stream.
                        MemoryStream memstr = new MemoryStream();
                        using (CryptoStream decryptStream = new CryptoStream(memstr, RijndaelCipher.CreateDecryptor(Key, IV), CryptoStreamMode.Write))
                        {
                            decryptStream.Write(dataByte, 0, dataByte.Length);
                            decryptStream.FlushFinalBlock();

                            ms = memstr.ToArray();

                            return true;

                        }

                    default:
                        return false;

                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Converts each character to one byte, so a character above 255 throws and returns null.
        /// The first 32 bytes of the SHA-512 hash form a 256-bit Rijndael key.
        /// </summary>
        private byte[] CreateKey()
        {

            try
            {
                char[] charpassword = passwordhere.ToCharArray();

                byte[] asciiChars = new byte[charpassword.Length];
                for (int i = 0; i < charpassword.Length; i++)
                {
                    asciiChars[i] = Convert.ToByte(Convert.ToInt32(charpassword[i]));
                }

                SHA512Managed mySHA = new SHA512Managed();
                byte[] hashedBytess = mySHA.ComputeHash(asciiChars);
                byte[] pass_key = new byte[32];
                for (int i = 0; i <= 31; i++)
                {
                    pass_key[i] = hashedBytess[i];
                }
                return pass_key;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Uses bytes 32 to 47 of the same SHA-512 hash as CreateKey, so the IV never overlaps the
        /// key bytes.
        /// </summary>
        private byte[] CreateIV()
        {
            try
            {

                char[] charpassword = passwordhere.ToCharArray();

                byte[] asciiChars = new byte[charpassword.Length];
                for (int i = 0; i < charpassword.Length; i++)
                {
                    asciiChars[i] = Convert.ToByte(Convert.ToInt32(charpassword[i]));
                }

                SHA512Managed mySHA = new SHA512Managed();
                byte[] hashedBytess = mySHA.ComputeHash(asciiChars);
                byte[] pass_iv = new byte[16];
                for (int j = 32; j <= 47; j++)
                {
                    pass_iv[j - 32] = hashedBytess[j];
                }
                return pass_iv;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Resolves both paths and returns true only when the folder's parent equals the Lic
        /// folder, compared ignoring case; a name that resolves deeper or outside the Lic folder
        /// returns false.
        /// </summary>
        private bool IsUserDirInside(string UserDir)
        {
            string lcBase = Path.GetFullPath(this._IsolatedStorageFile);
            string lcFull = Path.GetFullPath(this._IsolatedStorageFile + UserDir);
            return string.Equals(Path.GetDirectoryName(lcFull.TrimEnd(Path.DirectorySeparatorChar)), lcBase.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Decodes the bytes as UTF-8; an exception, such as from a null array, gives an empty
        /// string.
        /// </summary>
        private static String ByteArrayToStr2(byte[] BA)
        {
            try
            {
                UTF8Encoding enc = new UTF8Encoding();
                return enc.GetString(BA);
            }
            catch
            {
                return "";
            }
        }
        #endregion

    }
}
