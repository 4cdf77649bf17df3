/*
 * Wraps service results in a ServiceResponse. When User.Current.IsBranchLogin is "N", objects pass
 * through untouched in Data. Otherwise they are serialized with SerializationHelper into
 * DataStream, and payloads above 1,000,000 bytes are written to a .txt file in the upload location
 * and zipped by ZipResult. Before serialization, a ListContainer gets its own Indexer passed to
 * Add. Other helpers zip or gzip files on disk using Chilkat, Ionic.Zip or GZipStream. Further
 * helpers copy files into a timestamped folder after impersonating a configured account, and split
 * a list into fixed-size batches.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.IO.Compression;


using Chilkat;
using Model;
using BelmeRa;

namespace BLL
{
    public sealed class BLLCompressor
    {
        static public ServiceResponse ZipResult(byte[] vResult)
        {
            // One base name is shared by the .txt and the .zip, which sit side by side in the
            // upload location; a leftover .txt with that name is removed before writing.
            string fileName = DefaultValue.NewFileName;

            string path = BLLPathHelper.AppUploadLocation;

            string sourceFile = path + fileName + ".txt";

            string zipFile = string.Format("{0}{1}.zip", path, fileName);

            if (System.IO.File.Exists(sourceFile))
            {
                System.IO.File.Delete(sourceFile);
            }

            System.IO.File.WriteAllBytes(sourceFile, vResult);

            Zip lObjZip = new Zip();

            bool success = lObjZip.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");

            lObjZip.TempDir = path;

            lObjZip.NewZip(zipFile);


            lObjZip.AppendOneFileOrDir(sourceFile, false);

            lObjZip.WriteZipAndClose();


            ServiceResponse lObjResp = null;


            // If the archive was not produced, the method returns null, so callers must handle a
            // null response.
            if (System.IO.File.Exists(zipFile))
            {
                using (FileStream lObjFStream = new FileStream(zipFile, FileMode.Open, FileAccess.Read))
                using (System.IO.BinaryReader lObjBinReader = new System.IO.BinaryReader(lObjFStream))
                {
                    // Convert.ToInt32 throws OverflowException for archives over Int32.MaxValue
                    // bytes. FileName holds the name of the .txt inside the archive, not the .zip,
                    // and IsCompressed tells the receiver that DataStream must be unzipped.
                    byte[] b = lObjBinReader.ReadBytes(Convert.ToInt32(lObjFStream.Length));
                    lObjResp = new ServiceResponse() { FileName = fileName + ".txt", DataStream = b, IsCompressed = true };
                }
            }
            return lObjResp;
        }


        static public void ZipIt(string vFileLocation, string vZipFileName)
        {
            using (Ionic.Zip.ZipFile lObjZip = new Ionic.Zip.ZipFile())
            {
                // An empty directory path stores the file at the archive root; BestSpeed favours
                // speed over size.
                Ionic.Zip.ZipEntry e = lObjZip.AddFile(vFileLocation, "");
                e.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed;
                e.Attributes = FileAttributes.Compressed;
                e.IsText = true;
                lObjZip.Save(vZipFileName);
            }
        }

        /// <summary>
        /// Compress Original BO File & save in same location
        /// </summary>
        /// <param name="vFileLocation">Original File Location</param>
        static public void CompressIt(byte[] vBytes, string vFileLocation)
        {
            using (MemoryStream msstrm = new MemoryStream(vBytes))
            {
                // Hidden files are skipped without any signal. GetAttributes throws if
                // vFileLocation does not exist, even though vBytes, not that file, is what gets
                // compressed.
                if ((System.IO.File.GetAttributes(vFileLocation) & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    // The output is GZip data written to vFileLocation plus ".zip", overwriting
                    // any existing file, so it is read back with GZipStream as in DecompressIt,
                    // not with a zip library.
                    using (FileStream fstrm = System.IO.File.Create(vFileLocation + ".zip"))
                    {
                        using (GZipStream cstrm = new GZipStream(fstrm, CompressionMode.Compress))
                        {
                            msstrm.CopyTo(cstrm);
                        }
                    }
                }
            }
        }

        static public void DecompressIt(FileInfo fileToDecompress)
        {
            using (FileStream originalFileStream = fileToDecompress.OpenRead())
            {
                string currentFileName = fileToDecompress.FullName;
                // Strips the last extension only: for data.txt.zip, Extension is ".zip" and the
                // output is data.txt in the same folder, overwritten if it already exists.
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

        static public ServiceResponse Serialize<T>(ref T vTarget)
        {
            // Non-branch logins get the object itself in Data with no serialization. IsBranchLogin
            // must not be null, or the Equals call throws NullReferenceException.
            if (User.Current.IsBranchLogin.Equals("N"))
                return new ServiceResponse() { Data = vTarget };

            ServiceResponse lObjResp = null;
            byte[] lBytes = null;

            object lValuesToSerialize = null;
            if (vTarget is ListContainer)
            {
                ListContainer lTargetList = vTarget as ListContainer;
                // The container's Indexer is handed to the container's own Add before serializing,
                // and this acts on the caller's object, not on a copy.
                lTargetList.Add(lTargetList.Indexer);

                lValuesToSerialize = lTargetList;
            }
            else
                lValuesToSerialize = vTarget;

            lBytes = SerializationHelper.Serialize(lValuesToSerialize);

            // Example: a 1,500,000-byte result goes through ZipResult and comes back as a
            // compressed file response, while exactly 1,000,000 bytes stays inline in DataStream.
            if (lBytes.Length > 1000000)
            {
                lObjResp = ZipResult(lBytes);
            }
            else
            {
                lObjResp = new ServiceResponse() { DataStream = lBytes };
            }
            return lObjResp;
        }
        /// <summary>
        /// Same branch-login check and ListContainer step as Serialize&lt;T&gt;, but the bytes
        /// always go inline in DataStream whatever their size.
        /// </summary>
        static public ServiceResponse SerializeWithoutZipping<T>(ref T vTarget)
        {
            if (User.Current.IsBranchLogin.Equals("N"))
                return new ServiceResponse() { Data = vTarget };

            ServiceResponse lObjResp = null;
            byte[] lBytes = null;

            object lValuesToSerialize = null;
            if (vTarget is ListContainer)
            {
                ListContainer lTargetList = vTarget as ListContainer;
                lTargetList.Add(lTargetList.Indexer);

                lValuesToSerialize = lTargetList;
            }
            else
                lValuesToSerialize = vTarget;

            lBytes = SerializationHelper.Serialize(lValuesToSerialize);

            lObjResp = new ServiceResponse() { DataStream = lBytes };

            return lObjResp;
        }

        static public T DeSerialize<T>(ServiceRequest vServiceRequest) where T : class
        {
            // Mirrors the serializers. For non-branch logins, DataStream already holds the object,
            // and the as cast gives null on a type mismatch. Otherwise DataStream must hold the
            // byte[] that SerializationHelper.Serialize produced.
            if (User.Current.IsBranchLogin.Equals("N"))
                return (vServiceRequest.DataStream as T);

            return SerializationHelper.DeSerialize<T>(vServiceRequest.DataStream as byte[]);
        }

        /// <summary>
        /// Non-generic variant without the ListContainer step; it uses the same 1,000,000-byte zip
        /// threshold.
        /// </summary>
        static public ServiceResponse Serialize(object vTarget)
        {
            if (User.Current.IsBranchLogin.Equals("N"))
                return new ServiceResponse() { Data = vTarget };

            ServiceResponse lObjResp = null;

            byte[] lBytes =null;

            lBytes = SerializationHelper.Serialize(vTarget);

            if (lBytes.Length > 1000000)
            {
                lObjResp = ZipResult(lBytes);
            }
            else
            {
                lObjResp = new ServiceResponse() { DataStream = lBytes };
            }
            return lObjResp;
        }

        static public ServiceResponse SerializeLargeData<T>(ref List<T> vTarget)
        {
            if (User.Current.IsBranchLogin.Equals("N"))
                return new ServiceResponse() { Data = vTarget };

            ServiceResponse lObjResp = null;


            IEnumerable<IEnumerable<T>> lBatches = Chunk(ref vTarget, 100000);

            Dictionary<int, byte[]> lDicBytes = new Dictionary<int, byte[]>();
            byte[] b = SerializationHelper.Serialize(vTarget);
            for (int i = 0; i < lBatches.Count(); i++)
            {
                lDicBytes.Add(i, b);
            }

            // Unlike the other serializers, this one always returns a zipped file response for
            // branch logins, whatever the payload size.
            lObjResp = ZipResult(b);
            return lObjResp;
        }
        static public ServiceResponse Serialize(ref ListContainer vTarget)
        {

            try
            {

                if (User.Current.IsBranchLogin.Equals("N"))
                    return new ServiceResponse() { Data = vTarget };

                // Same Indexer step as Serialize<T>; it runs only after the branch-login check, so
                // non-branch callers get the container back unchanged.
                vTarget.Add(vTarget.Indexer);

                ServiceResponse lObjResp = null;
                byte[] lBytes = null;

                lBytes = SerializationHelper.Serialize(vTarget);

                if (lBytes.Length > 1000000)
                {
                    lObjResp = ZipResult(lBytes);
                }

                else
                {
                    lObjResp = new ServiceResponse() { DataStream = lBytes };
                }
                return lObjResp;
            }
            catch (Exception)
            {
                // throw; rethrows the same exception with its original stack trace, so the
                // try/catch does not change behaviour.
                throw;
            }
        }

        public static void ZipFileUsingChilkat(string vTempLocation, string vFileLoaction)
        {
            Zip lObjZip = new Zip();

            bool success = lObjZip.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");

            lObjZip.TempDir = vTempLocation;

            lObjZip.NewZip(Path.ChangeExtension(vFileLoaction, ".zip"));


            lObjZip.AppendOneFileOrDir(vFileLoaction, false);

            lObjZip.WriteZipAndClose();
        }

        public static string ZipFile(string vTempLocation, string[] vFileLoaction)
        {
            // The name is BOUPLOAD followed by day, month, two-digit year, 12-hour clock hours
            // without an AM/PM marker, minutes, seconds and hundredths.
            string ZipFilename = string.Format("BOUPLOAD{0:ddMMyyhhmmssff}", DateTime.Now) + ".zip";
            // Entries are given relative to vTempLocation and become full paths here; the empty
            // directory passed to AddFiles puts every file at the archive root.
            vFileLoaction = vFileLoaction.Select(x => Path.Combine(vTempLocation, x)).ToArray();

            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(Path.Combine(vTempLocation, ZipFilename)))
            {
             
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed; 
                // Zip64 is forced on every save, so archives beyond the classic 4 GB or
                // 65,535-entry limits can still be written; writes are buffered in 512 KB.
                zip.UseZip64WhenSaving = Ionic.Zip.Zip64Option.Always;
                zip.BufferSize = 512 * 1024;
                zip.AddFiles(vFileLoaction, string.Empty);
                zip.Save();
            }

            return ZipFilename;
        }


        public static string ZipFileUsingChilkat(string vTempLocation, string[] vFileLoaction)
        {
            Zip lObjZip = new Zip();

            bool success = lObjZip.UnlockComponent("CHILKAT_UNLOCK_CODE_PLACEHOLDER");

            // Later paths are built by plain concatenation, not Path.Combine, so vTempLocation
            // must end with a directory separator. For example, D:\tmp\ plus a.txt gives
            // D:\tmp\a.txt, while D:\tmp plus a.txt gives D:\tmpa.txt.
            vTempLocation = Path.GetFullPath(vTempLocation);

            lObjZip.TempDir = vTempLocation;
            string ZipFilename = string.Format("BOUPLOAD{0:ddMMyyhhmmssff}", DateTime.Now) + ".zip";
            lObjZip.NewZip(vTempLocation + ZipFilename);

            foreach(var x in vFileLoaction)
                lObjZip.AppendOneFileOrDir(vTempLocation + x, false);


         

            lObjZip.WriteZipAndClose();
            // Only the archive file name is returned; the archive itself sits inside
            // vTempLocation.
            return ZipFilename;
        }




        public static string DownloadFile(string vTempLocation, params string[] vFileLocation)
        {
            vTempLocation = Path.GetFullPath(vTempLocation);

            // Impersonates the account from configuration before touching the folder. The bool
            // result is not checked, so copying proceeds under whichever identity is then in
            // effect.
            UploadHelper.CreateUserToken(vTempLocation);

            // The folder is named BOUPLOAD plus date and 12-hour time to the second. It is created
            // inside vTempLocation, and its bare name, not a full path, is what the method
            // returns.
            string uploadFolder = string.Format("BOUPLOAD{0:ddMMyy_hhmmss}", DateTime.Now);

            string filePath = Path.Combine(vTempLocation, uploadFolder);

            Directory.CreateDirectory(filePath);
         
            string tempFilePath = Path.Combine(vTempLocation, uploadFolder);
            foreach (var fileLocation in vFileLocation)
            {
                string sourceFilePath = Path.Combine(vTempLocation, fileLocation);

                string destinationFilePath = Path.Combine(tempFilePath, fileLocation);

                // Each file keeps its relative name inside the new folder and overwrites any
                // existing copy. A name that contains subfolders needs those subfolders to already
                // exist in the target, or Copy throws DirectoryNotFoundException.
                System.IO.File.Copy(sourceFilePath, destinationFilePath, true);
            }
            return uploadFolder;
        }


        public static IEnumerable<IEnumerable<T>> Chunk<T>(ref List<T> source, int size)
        {
            // Arguments are checked here, outside the iterator, so bad input throws at call time
            // instead of at first enumeration.
            if (source == null) throw new ArgumentNullException("source");
            if (size < 1) throw new ArgumentOutOfRangeException("size", "size must be greater than 0");
            return ChunkIterator(source, size);
        }

        private static IEnumerable<IEnumerable<T>> ChunkIterator<T>(IEnumerable<T> source, int size)
        {
            System.Diagnostics.Debug.Assert(source != null, "source is null.");

            // After a full batch is yielded, a fresh array is allocated, so batches handed out
            // earlier are never overwritten by later items.
            T[] array = new T[size];
            int count = 0;
            T tmp;
            using (IEnumerator<T> enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    tmp = enumerator.Current;
                    array[count] = tmp;
                    count++;
                    if (count == size)
                    {
                        yield return array;
                        array = new T[size];
                        count = 0;
                    }
                }
            }
            // The trailing partial batch is cut to its length. For example, 250 items with size
            // 100 yield batches of 100, 100 and 50, and an empty source yields no batches.
            if (count > 0)
            {
                if (count == size)
                    yield return array;
                else
                {
                    T[] lObjtmp = new T[count];
                    Array.Copy(array, lObjtmp, count);
                    yield return lObjtmp;
                }
            }
        }

    }
}
