/*
 * Opens a new mail in the user's mail program through Simple MAPI (MAPISendMail of mapi32.dll),
 * with the recipients and attachments added first, for the user to check and send. A failure is
 * thrown with the MAPI error code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace BLL.Helpers
{
    /// <summary>
    /// Keeps the To and CC recipients and the attachment paths across calls. Nothing here clears
    /// them, so a second send on the same instance reuses everything added before it.
    /// </summary>
    public class MAPI
    {
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;
        private const int MAPI_CC = 2;

        /// <summary>
        /// Recipients stay in the order added, and each one carries its To or CC class. Only the
        /// name field is filled; the address and entry ID stay empty.
        /// </summary>
        private readonly List<MapiRecipDesc> _Recipients = new List<MapiRecipDesc>();
        private readonly List<string> _Attachments = new List<string>();

        public bool AddRecipientTo(string vEmail)
        {
            return AddRecipient(vEmail, MAPI_TO);
        }

        public bool AddRecipientCC(string vEmail)
        {
            return AddRecipient(vEmail, MAPI_CC);
        }

        /// <summary>
        /// A blank path is rejected with false. Any other path is stored as given, without checking
        /// that the file exists.
        /// </summary>
        public bool AddAttachment(string vFileName)
        {
            if (string.IsNullOrWhiteSpace(vFileName))
                return false;
            _Attachments.Add(vFileName);
            return true;
        }

        /// <summary>
        /// The combined flags let MAPI show a logon prompt if needed and open the compose window
        /// instead of sending at once. The result is 0 or 1; higher codes throw.
        /// </summary>
        public int SendMailPopup(string vSubject, string vBody)
        {
            return SendMail(vSubject, vBody, MAPI_LOGON_UI | MAPI_DIALOG);
        }

        private bool AddRecipient(string vEmail, int vType)
        {
            if (string.IsNullOrWhiteSpace(vEmail))
                return false;
            _Recipients.Add(new MapiRecipDesc { recipClass = vType, name = vEmail });
            return true;
        }

        private int SendMail(string vSubject, string vBody, int vFlags)
        {
            MapiMessage vMessage = new MapiMessage { subject = vSubject, noteText = vBody };
            // Every unmanaged block that Pack allocates is recorded here, so the finally block can
            // free it even when MAPISendMail fails or the error check throws.
            List<IntPtr> vBlocks = new List<IntPtr>();
            try
            {
                vMessage.recipCount = _Recipients.Count;
                vMessage.recips = Pack(_Recipients, vBlocks);
                List<MapiFileDesc> vFiles = new List<MapiFileDesc>();
                foreach (string vFile in _Attachments)
                    vFiles.Add(new MapiFileDesc { position = -1, path = vFile, name = Path.GetFileName(vFile) });
                vMessage.fileCount = vFiles.Count;
                vMessage.files = Pack(vFiles, vBlocks);
                // No session handle and no parent window are given, so MAPI opens its own session.
                int vError = MAPISendMail(IntPtr.Zero, IntPtr.Zero, vMessage, vFlags, 0);
                // 0 is success and 1 a mail the user cancelled.
                if (vError > 1)
                    throw new InvalidOperationException(string.Format("MAPISendMail failed with error {0}", vError));
                return vError;
            }
            finally
            {
                foreach (IntPtr vBlock in vBlocks)
                    Marshal.FreeHGlobal(vBlock);
            }
        }

        /// <summary>
        /// Copies the items into one contiguous unmanaged array. For example, with three recipients
        /// and a struct size of S, the block is 3*S bytes and item i starts at offset i*S. An empty
        /// list returns a zero pointer, to match a count of 0.
        /// </summary>
        private static IntPtr Pack<T>(List<T> vItems, List<IntPtr> vBlocks)
        {
            if (vItems.Count == 0)
                return IntPtr.Zero;
            int vSize = Marshal.SizeOf(typeof(T));
            IntPtr vBlock = Marshal.AllocHGlobal(vSize * vItems.Count);
            vBlocks.Add(vBlock);
            for (int i = 0; i < vItems.Count; i++)
                Marshal.StructureToPtr(vItems[i], new IntPtr(vBlock.ToInt64() + i * vSize), false);
            return vBlock;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// This is a class rather than a struct, so it is passed to MAPISendMail by reference. The
        /// field order must match the native message layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }
    }
}
