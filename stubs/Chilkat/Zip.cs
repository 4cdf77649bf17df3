// Replacement for the Zip class of the Chilkat library, which no package registry serves: the
// members BLLCompressor calls. NewZip names the archive, AppendOneFileOrDir queues files or folders
// and WriteZipAndClose writes them with System.IO.Compression. The library needs no unlock code,
// so UnlockComponent accepts any.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Chilkat
{
    public class Zip
    {
        private string _FileName;
        private readonly List<KeyValuePair<string, bool>> _Entries = new List<KeyValuePair<string, bool>>();

        public string TempDir { get; set; }

        public bool UnlockComponent(string unlockCode)
        {
            return true;
        }

        public bool NewZip(string zipFilePath)
        {
            _FileName = zipFilePath;
            _Entries.Clear();
            return true;
        }

        /// <summary>
        /// Queues a file, or a folder with everything under it; with saveExtraPath the entry keeps the
        /// path as given (less its root), otherwise only its name.
        /// </summary>
        public bool AppendOneFileOrDir(string fileOrDirPath, bool saveExtraPath)
        {
            if (!File.Exists(fileOrDirPath) && !Directory.Exists(fileOrDirPath))
                return false;
            _Entries.Add(new KeyValuePair<string, bool>(fileOrDirPath, saveExtraPath));
            return true;
        }

        public bool WriteZipAndClose()
        {
            if (_FileName == null)
                return false;
            // The entries are read into memory first, since the archive may replace one of them.
            List<KeyValuePair<string, byte[]>> contents = new List<KeyValuePair<string, byte[]>>();
            foreach (KeyValuePair<string, bool> entry in _Entries)
            {
                string path = Path.GetFullPath(entry.Key);
                string baseName = entry.Value ? path.Substring(Path.GetPathRoot(path).Length) : Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
                if (File.Exists(path))
                    contents.Add(new KeyValuePair<string, byte[]>(baseName, File.ReadAllBytes(path)));
                else
                    foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                        contents.Add(new KeyValuePair<string, byte[]>(Path.Combine(baseName, file.Substring(path.Length).TrimStart(Path.DirectorySeparatorChar)), File.ReadAllBytes(file)));
            }
            using (FileStream stream = new FileStream(_FileName, FileMode.Create))
            using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, byte[]> content in contents)
                {
                    using (Stream entryStream = archive.CreateEntry(content.Key.Replace('\\', '/')).Open())
                        entryStream.Write(content.Value, 0, content.Value.Length);
                }
            }
            _Entries.Clear();
            return true;
        }
    }
}
