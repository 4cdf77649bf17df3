/*
 * Packs service results for transport and handles zip and GZip files on disk. The Serialize family
 * first tests the current user's IsBranchLogin and IsCloudDatabase flags: when both are "N", the
 * object goes back as is in Data. Otherwise the object is serialized to bytes, and results over
 * 1,000,000 bytes are zipped through ZipResult. DeSerialize applies the same flag test to
 * requests. The remaining helpers zip or gzip files, copy files into a timestamped folder under a
 * Windows logon made by UploadHelper, and split lists into fixed-size chunks.
 */
#region "Using"
using System;
using System.IO;

using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using BelmeRa;
using BelmeRa.Model;


using System.Collections.Generic;
using System.IO.Compression;
using Chilkat;



using System.Diagnostics;
using Ionic.Zip;
#endregion

namespace BLL
{
    public sealed class BLLCompressor
    {

        #region Constructors

        #endregion

        #region Methods

        /// <summary>
        /// Round-trips the bytes through disk. They are saved as &lt;name&gt;.txt in the upload
        /// location, Chilkat zips that file into &lt;name&gt;.zip beside it, and the zip is read
        /// back into a response that names the .txt file and sets IsCompressed. Both files stay on
        /// disk, and the result is null if the zip file does not exist afterwards.
        /// </summary>
        public static ServiceResponse ZipResult(byte[] vResult)
        {
            var mFileName = DefaultValue.NewFileName;

            var mLocation = BLLPathHelper.AppUploadLocation;
            var mFileLoaction = mLocation + mFileName + ".txt";
            var mZipFile = string.Format("{0}{1}.zip", mLocation, mFileName);

            if (System.IO.File.Exists(mFileLoaction))
            {
                System.IO.File.Delete(mFileLoaction);
            }
            System.IO.File.WriteAllBytes(mFileLoaction, vResult);

            Zip mZip = new Zip();
            bool success = mZip.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");
            mZip.TempDir = mLocation;
            mZip.NewZip(mZipFile);
            mZip.AppendOneFileOrDir(mFileLoaction, false);
            success = mZip.WriteZipAndClose();


            ServiceResponse mResponse = null;
            if (System.IO.File.Exists(mZipFile))
            {
                using (FileStream mStream = new FileStream(mZipFile, FileMode.Open, FileAccess.Read))
                using (BinaryReader mReader = new BinaryReader(mStream))
                {
                    // ReadBytes takes an int, so a zip larger than int.MaxValue bytes makes
                    // Convert.ToInt32 throw OverflowException.
                    var mData = mReader.ReadBytes(Convert.ToInt32(mStream.Length));

                    mResponse = new ServiceResponse()
                    {
                        FileName = mFileName + ".txt",
                        DataStream = mData,
                        IsCompressed = true
                    };
                }
            }
            return mResponse;
        }

        public static void ZipIt(string vFileLocation, string vZipFileName)
        {
            using (var zip = new Ionic.Zip.ZipFile())
            {
                // The empty directory path puts the entry at the archive root instead of under the
                // source file's folders.
                ZipEntry mZip = zip.AddFile(vFileLocation, "");
                mZip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed;
                mZip.Attributes = FileAttributes.Compressed;
                mZip.IsText = true;
                zip.Save(vZipFileName);
            }
        }

        public static void CompressIt(Byte[] vBytes, string vFileLocation)
        {
            using (var mInputStream = new MemoryStream(vBytes))
            {
                // File.GetAttributes throws if vFileLocation does not exist, so the path must
                // already exist. When that path is hidden, nothing is written.
                if ((System.IO.File.GetAttributes(vFileLocation) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    // Writes one GZip stream to vFileLocation plus ".zip", replacing any file of
                    // that name.
                    using (var mFileStream = System.IO.File.Create(vFileLocation + ".zip"))
                    {
                        using (var mCompressionStream = new GZipStream(mFileStream, CompressionMode.Compress))
                        {
                            mInputStream.CopyTo(mCompressionStream);
                        }
                    }
                }
            }
        }

        public static void DecompressIt(FileInfo fileToDecompress)
        {
            using (FileStream originalFileStream = fileToDecompress.OpenRead())
            {
                string currentFileName = fileToDecompress.FullName;
                // Strips only the last extension. For example, data.txt.gz has Extension ".gz", so
                // the output is data.txt, created or overwritten.
                string newFileName = currentFileName.Remove(currentFileName.Length - fileToDecompress.Extension.Length);

                using (FileStream decompressedFileStream = System.IO.File.Create(newFileName))
                {
                    using (GZipStream decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress))
                    {
                        decompressionStream.CopyTo(decompressedFileStream);
                    }
                }
            }
        }

        public static ServiceResponse Serialize<T>(ref T vTarget)
        {
            // Both flags must equal "N" exactly, since String.Equals is case-sensitive. A null
            // flag throws NullReferenceException.
            if (User.Current.IsBranchLogin.Equals("N") && User.Current.IsCloudDatabase.Equals("N"))
                return new ServiceResponse()
                {
                    Data = vTarget
                };
            ServiceResponse mResponse = null;
            byte[] mArray = null;
            object mData = null;
            if (vTarget is ListContainer)
            {
                ListContainer mContainer = vTarget as ListContainer;
                // Adds the container's Indexer into the container itself so it travels with the
                // data. This changes the caller's object through the ref parameter.
                mContainer.Add(mContainer.Indexer);
                mData = mContainer;
            }
            else
                mData = vTarget;

            mArray = SerializationHelper.Serialize(mData);

            // Example: a 1,500,000-byte payload comes back through ZipResult as a compressed file
            // response, which can be null. Exactly 1,000,000 bytes stays inline in DataStream.
            if (mArray.Length > 1000000)
            {
                mResponse = ZipResult(mArray);
            }
            else
            {
                mResponse = new ServiceResponse()
                {
                    DataStream = mArray
                };
            }
            return mResponse;
        }

        /// <summary>
        /// Uses the same flag test and ListContainer step as Serialize&lt;T&gt;, but returns the
        /// bytes inline whatever their size.
        /// </summary>
        public static ServiceResponse SerializeWithoutZipping<T>(ref T vTarget)
        {
            if (User.Current.IsBranchLogin.Equals("N") && User.Current.IsCloudDatabase.Equals("N"))
                return new ServiceResponse()
                {
                    Data = vTarget
                };
            ServiceResponse mResponse = null;
            byte[] mArray = null;
            object mData = null;
            if (vTarget is ListContainer)
            {
                ListContainer mContainer = vTarget as ListContainer;
                mContainer.Add(mContainer.Indexer);
                mData = mContainer;
            }
            else
                mData = vTarget;


            mArray = SerializationHelper.Serialize(mData);


            mResponse = new ServiceResponse()
            {
                DataStream = mArray
            };

            return mResponse;
        }

        public static T DeSerialize<T>(ServiceRequest vServiceRequest) where T : class
        {
            // In the pass-through case, DataStream already holds the object and is only cast,
            // giving null on a type mismatch. Otherwise DataStream must hold the serialized byte
            // array.
            if (User.Current.IsBranchLogin.Equals("N") && User.Current.IsCloudDatabase.Equals("N"))
                return vServiceRequest.DataStream as T;
            return BelmeRa.Model.SerializationHelper.DeSerialize<T>((vServiceRequest).DataStream as byte[]);
        }

        /// <summary>
        /// Applies the same flag test and 1,000,000-byte threshold as Serialize&lt;T&gt;, without
        /// the Indexer step.
        /// </summary>
        public static ServiceResponse Serialize(object vTarget)
        {
            if (User.Current.IsBranchLogin.Equals("N") && User.Current.IsCloudDatabase.Equals("N"))
                return new ServiceResponse()
                {
                    Data = vTarget
                };
            ServiceResponse mResponse = null;
            byte[] mArray = null;
            mArray = BelmeRa.Model.SerializationHelper.Serialize(vTarget);
            if (mArray.Length > 1000000)
            {
                mResponse = ZipResult(mArray);
            }
            else
            {
                mResponse = new ServiceResponse()
                {
                    DataStream = mArray
                };
            }
            return mResponse;
        }

        public static ServiceResponse SerializeLargeData<T>(ref List<T> vTarget)
        {
            if (User.Current.IsBranchLogin.Equals("N") && User.Current.IsCloudDatabase.Equals("N"))
                return new ServiceResponse()
                {
                    Data = vTarget
                };
            ServiceResponse mResponse = null;
            // Counting mChunk walks the whole list in chunks of 100,000, so 250,000 items give 3
            // entries. The serialized list is then always passed to ZipResult, whatever its size.
            var mChunk = Chunk(ref vTarget, 100000);
            Dictionary<int, byte[]> mDictionary = new Dictionary<int, byte[]>();
            byte[] mArray = SerializationHelper.Serialize(vTarget);
            for (int mIndex = 0; mIndex < mChunk.Count(); mIndex++)
            {
                mDictionary.Add(mIndex, mArray);
            }
            mResponse = ZipResult(mArray);
            return mResponse;
        }

        public static ServiceResponse Serialize(ref ListContainer vTarget)
        {
            try
            {
                if (User.Current.IsBranchLogin.Equals("N") && User.Current.IsCloudDatabase.Equals("N"))
                    return new ServiceResponse()
                    {
                        Data = vTarget
                    };
                // The Indexer is added only after the pass-through check, so a pass-through
                // response carries the container unchanged.
                vTarget.Add(vTarget.Indexer);
                ServiceResponse mResponse = null;
                byte[] mArray = null;

                mArray = SerializationHelper.Serialize(vTarget);

                if (mArray.Length > 1000000)
                {
                    mResponse = ZipResult(mArray);
                }
                else
                {
                    mResponse = new ServiceResponse()
                    {
                        DataStream = mArray
                    };
                }
                return mResponse;
            }


            catch (Exception)
            {

                throw;
            }

        }

        public static void ZipFileUsingChilkat(string vTempLocation, string vFileLoaction)
        {
            Zip mZip = new Zip();
            bool success = mZip.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");
            mZip.TempDir = vTempLocation;
            mZip.NewZip(vFileLoaction);
            mZip.AppendOneFileOrDir(vFileLoaction, false);
            success = mZip.WriteZipAndClose();
        }
        public static string ZipFile(string vTempLocation, string[] vFileLoaction)
        {
            // The hh part is a 12-hour hour with no AM/PM, followed by hundredths of a second.
            // Calls in the same hundredth, or twelve hours apart at the same clock reading on one
            // day, therefore get the same name.
            var mZipFileName = string.Format("BOUPLOAD{0:ddMMyyhhmmssff}", DateTime.Now) + ".zip";
            // Each name is resolved against vTempLocation. The zip is created in that folder, and
            // only its file name is returned, not the full path.
            vFileLoaction = vFileLoaction.Select(x => Path.Combine(vTempLocation, x)).ToArray();
            using (Ionic.Zip.ZipFile zip1 = new Ionic.Zip.ZipFile(Path.Combine(vTempLocation, mZipFileName)))
            {
                // Zip64 is always written and a 512 KB buffer is used. The empty directory path
                // below puts every file at the archive root.
                zip1.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed;
                zip1.UseZip64WhenSaving = Zip64Option.Always;
                zip1.BufferSize = (1024 * 512);
                zip1.AddFiles(vFileLoaction, string.Empty);
                zip1.Save();
            }
            return mZipFileName;
        }
        public static string ZipFileUsingChilkat(string vTempLocation, string[] vFileLoaction)
        {
            Zip mZip = new Zip();
            bool success = mZip.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");
            vTempLocation = Path.GetFullPath(vTempLocation);
            mZip.TempDir = vTempLocation;
            var mZipFileName = string.Format("BOUPLOAD{0:ddMMyyhhmmssff}", DateTime.Now) + ".zip";
            // Paths are joined by plain concatenation, so vTempLocation must end with a directory
            // separator for the zip and each item to land inside it.
            mZip.NewZip(vTempLocation + mZipFileName);
            foreach (var item in vFileLoaction)
            {
                mZip.AppendOneFileOrDir(vTempLocation + item, false);
            }
            success = mZip.WriteZipAndClose();
            return mZipFileName;
        }
        /// <summary>
        /// Nothing is zipped here. Under the identity set by UploadHelper.CreateUserToken, it
        /// creates a folder named BOUPLOAD plus ddMMyy_hhmmss in vTempLocation, copies each named
        /// file from vTempLocation into it (overwriting earlier copies), and returns the folder
        /// name. Calls in the same second share one folder, because CreateDirectory does nothing
        /// when the folder already exists.
        /// </summary>
        public static string DownloadFile(string vTempLocation, params string[] vFileLocation)
        {
            vTempLocation = Path.GetFullPath(vTempLocation);
            UploadHelper.CreateUserToken(vTempLocation);
            var mZipFileName = string.Format("BOUPLOAD{0:ddMMyy_hhmmss}", DateTime.Now);
            string mPath = Path.Combine(vTempLocation, mZipFileName);
            Directory.CreateDirectory(mPath);
            string mOutpath = Path.Combine(vTempLocation, mZipFileName);

            foreach (var item in vFileLocation)
            {
                var mNewPath = Path.Combine(vTempLocation, item);
                var mDestStream = Path.Combine(mOutpath, item);
                System.IO.File.Copy(mNewPath, mDestStream, true);
            }
            return mZipFileName;
        }
        /// <summary>
        /// The checks run here, outside the iterator, so a null list or a size below 1 fails at the
        /// call instead of on first enumeration. Example: 250,000 items at size 100,000 yield two
        /// arrays of 100,000 and one of 50,000, and an empty list yields nothing.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Chunk<T>(ref List<T> source, int size)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (size < 1)
                throw new ArgumentOutOfRangeException("size", "size must be greater than 0");

            return ChunkIterator<T>(source, size);
        }
        private static IEnumerable<IEnumerable<T>> ChunkIterator<T>(IEnumerable<T> source, int size)
        {
            Debug.Assert(source != null, "source is null.");
            T[] items = new T[size];
            int count = 0;
            foreach (var item in source)
            {
                items[count] = item;
                count++;
                if (count == size)
                {
                    yield return items;
                    // A fresh buffer after each yield keeps chunks already handed out from being
                    // overwritten.
                    items = new T[size];
                    count = 0;
                }
            }
            if (count > 0)
            {
                if (count == size)
                    yield return items;
                else
                {
                    // The last partial chunk is copied into an array of its exact length, so no
                    // default-filled slots reach the caller.
                    var tempItems = new T[count];
                    Array.Copy(items, tempItems, count);
                    yield return tempItems;
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Logs on with the user name, password and domain held in the DBServerUserName,
    /// DBServerPassword and DBServerDomain app settings, then impersonates that account.
    /// </summary>
    public class UploadHelper
    {
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername,
                string lpszDomain,
                string lpszPassword,
                int dwLogonType,
                int dwLogonProvider,
                ref IntPtr phToken);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        public static bool CreateUserToken(string vPath)
        {
            string mUserName = null;
            string mPassword = null;
            var mDomainName = string.Empty;
            var mToken1 = IntPtr.Zero;


            GetAuthenticationToken(out mUserName, out mPassword, out mDomainName);


            // When DBServerDomain is blank, the vPath argument is passed as the domain.
            LogonUser(
                mUserName, //Username
                string.IsNullOrWhiteSpace(mDomainName) ? vPath : mDomainName, //Domain
                mPassword, //Password
                9, // 9 = LOGON32_LOGON_NEW_CREDENTIALS
                    // https://msdn.microsoft.com/en-us/library/windows/desktop/aa374902(v=vs.85).aspx
                0, // LOGON32_PROVIDER_DEFAULT
                    // https://msdn.microsoft.com/en-us/library/windows/desktop/aa378184(v=vs.85).aspx
                ref mToken1); // Receives a handle to the newly logged-on user's primary access token


            // The impersonation context is kept only in a local and is not undone here, so the
            // current thread stays impersonated after the method returns.
            var mWindowsId = System.Security.Principal.WindowsIdentity.Impersonate(mToken1);
            CloseHandle(mToken1);
            return true;
        }


        private static void GetAuthenticationToken(out string UserName, out string Password, out string Domain)
        {
            UserName = ConfigurationManager.AppSettings["DBServerUserName"];
            Password = ConfigurationManager.AppSettings["DBServerPassword"];
            Domain = ConfigurationManager.AppSettings["DBServerDomain"];
        }
    }
}
