using System;
using System.Text;
using System.Runtime.InteropServices;

namespace PelneNo.Components
{
    /// <summary>
    /// Singleton wrapper over the native USB library; it caches link state and device strings, and
    /// the native calls are not serialized beyond the instance creation lock.
    /// </summary>
    public sealed class Comunication
    {
        #region DLL import

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool isInitialized();

        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe bool initUsbSerial(byte* usb_string, int bufCnt, Int32* size);

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool checkUsbFunction();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool sendLink();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool sendNewLink();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool sendSwitchModeNew();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool sendSwitchModeOld();

        [DllImport("BrabeTro.Communication.dll")]
        static extern int sendNewDbStatus();

        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe int getLinkName(byte* linkName, int size);

        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe int getLinkVersion(byte* linkVer, int size);

        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe int getLinkSerial(byte* linkSerial, int size);

        [DllImport("BrabeTro.Communication.dll")]
        static extern int getRevexVersion();
        [DllImport("BrabeTro.Communication.dll")]
        static extern int getTransferVal();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool startTransferFromRevex();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool isFromTransfer();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool isNewMode();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool isAbort();

        [DllImport("BrabeTro.Communication.dll")]
        static extern void setAbort();

        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe int getLastError(byte* err, int size);
        
        [DllImport("BrabeTro.Communication.dll")]
        static extern int getRevDataLength();
        
        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe int getRevexData(byte* d, int bufSize);

        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe int setRevexData(byte* d, int size);

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool startTransferToRevex();

        [DllImport("BrabeTro.Communication.dll")]
        static extern bool isToTransfer();

        [DllImport("BrabeTro.Communication.dll")]
        static extern int getTransferDataLength();

        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe void enableLogs(byte* logPath);

        [DllImport("BrabeTro.Communication.dll")]
        static extern unsafe void setTemplate(byte* name, byte* list, int cnt, bool clean);

        [DllImport("BrabeTro.Communication.dll")]
        static extern void resetLibrary();

        [DllImport("FTD2XX.dll")]
        static extern int FT_Purge(UInt32 ftHandle, UInt32 dwMask);
        #endregion

        public enum ComStatus
        {
            /// <summary>
            /// Status advances from None to UsbOk once the USB link is open, then to Link1Ok, and to
            /// Link2Ok when the second link also succeeds; TransferFrom and TransferTo are set while
            /// a transfer runs and are dropped back to the link level by CheckLastOperation.
            /// </summary>
            None=0, UsbOk, Link1Ok, Link2Ok, TransferFrom, TransferTo
        }

        ASCIIEncoding enc = new ASCIIEncoding();
        ComStatus revexInitStatus;

        string usbName, revexName, revexSerNum, revexVersion, last_report;
        int revexNumVersion;
        bool linkOk, newLinkOk;

        byte[] dataBuffer;
        int dataBuffLen;

        private Comunication()
        {
            revexInitStatus = ComStatus.None;
            linkOk = newLinkOk = false;
            usbName = "";
            revexName = "---";
            revexNumVersion = 0;
            revexSerNum = "---";
            revexVersion = "---";
        }

        private static readonly object padlock = new object();
        private static Comunication instance = null;

        public static Comunication Instance
        {
            get
            {
                // The lock makes sure only one instance is created when several threads touch
                // Instance for the first time.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new Comunication();
                    }
                    return instance;
                }
            }
        }

        public ComStatus GetRevexInitStatus()
        {
            return revexInitStatus;
        }

        public void ResetComLib()
        {
            // The native library is reset first, so the cached strings below match a disconnected
            // device; note the strings become empty here, not "---" as in the constructor.
            resetLibrary();
            revexInitStatus = ComStatus.None;
            linkOk = false;
            newLinkOk = false;
            revexName = "";
            revexSerNum = "";
            revexVersion = "";
            revexNumVersion = 0;
        }

        public unsafe bool InitUsbRevex()
        {
            byte[] inBuff = new byte[64];
            Int32 size = 0;
            fixed (byte* d = inBuff)
            {
                if (!initUsbSerial(d, inBuff.Length, &size))
                    return false;
            }
            usbName = enc.GetString(inBuff, 0, size);
            revexInitStatus = ComStatus.UsbOk;
            return true;
        }

        public unsafe bool InitLinkRevex()
        {
            // With no initialized USB connection, all link state is dropped so CheckLink and later
            // calls report no link.
            if (!isInitialized())
            {
                revexInitStatus = ComStatus.None;
                usbName = "";
                linkOk = newLinkOk = false;
                return false;
            }

            // An established link is reused without sending the link command again.
            if (linkOk)
                return true;

            if (sendLink())
            {
                revexNumVersion = getRevexVersion();
                revexInitStatus = ComStatus.Link1Ok;
                linkOk = true;
                // Short pause before the second link command is sent.
                System.Threading.Thread.Sleep(50);
                // Only devices reporting version 20 or higher get the second link; older ones stay
                // at Link1Ok.
                if (revexNumVersion >= 20)
                {
                    if (sendNewLink())
                    {
                        newLinkOk = true;
                        revexInitStatus = ComStatus.Link2Ok;
                    }
                }
                byte[] inBuff = new byte[64];
                int bufSize = inBuff.Length;
                fixed (byte* d = inBuff)
                {
                    int len = getLinkName(d, bufSize);
                    // The returned length counts a terminating byte, so len - 1 drops it; a
                    // returned length of 0 would give -1 and throw.
                    revexName = enc.GetString(inBuff, 0, (int)(len - 1));
                    byte* tmp = d;
                    // The same 64-byte buffer is reused for name, serial and version, each string
                    // being decoded before the next call overwrites it.
                    len = getLinkSerial(tmp, bufSize);
                    revexSerNum = enc.GetString(inBuff, 0, len - 1);
                    tmp = d;
                    len = getLinkVersion(tmp, bufSize);
                    revexVersion = enc.GetString(inBuff, 0, len - 1);
                }
                return true;
            }
            else
            {
                revexName = "";
                revexSerNum = "";
                revexVersion = "";
                revexNumVersion = 0;
                linkOk = newLinkOk = false;
                return false;
            }
        }

        public void CheckUsb()
        {
            // The USB check is skipped during a transfer so a busy device is not mistaken for a
            // lost one and reset mid-transfer.
            if (isToTransfer() || isFromTransfer())
                return;
            if (!checkUsbFunction())
            {
                ResetComLib();
            }
        }

        public string GetUsbName()
        {
            return usbName;
        }

        public string GetRevexName()
        {
            return revexName;
        }

        public string GetRevexSerial()
        {
            return revexSerNum;
        }

        public string GetRevexVersion()
        {
            return revexVersion;
        }

        public bool CheckLink()
        {
            // The link is refreshed with the same command that established it; with no link, false
            // is returned without touching the device.
            if (linkOk && !newLinkOk)
                return sendLink();
            else if (linkOk && newLinkOk)
                return sendNewLink();
            else
                return false;
        }

        public bool IsTransfer()
        {
            return (isFromTransfer() | isToTransfer());
        }

        public bool DoTransferFromRevex()
        {
            // A new transfer is refused while one in either direction is still running.
            if (IsTransfer())
                return false;
            revexInitStatus = ComStatus.TransferFrom;
            return startTransferFromRevex();
        }

        public unsafe bool DoTransferToRevex(byte[] data, int size)
        {
            fixed (byte* d = data)
            {
                revexInitStatus = ComStatus.TransferTo;
                // The data is handed to the library while the array is pinned; size should not
                // exceed data.Length.
                setRevexData(d, size);
                return startTransferToRevex();
            }
        }

        public unsafe string GetLastMessage()
        {
            byte[] inBuff = new byte[128];
            int bufSize = inBuff.Length;
            fixed (byte* d = inBuff)
            {
                int len = getLastError(d, bufSize);
                // The length is used as is here, so any trailing NUL bytes are stripped by the
                // Trim calls below.
                last_report = enc.GetString(inBuff, 0, len);
                last_report = last_report.Trim();
                last_report = last_report.Trim(new char[] { (char)(0) });
            }
            return last_report;
        }

        /// <summary>
        /// Poll this while a transfer runs; once the library reports it finished, results are
        /// collected and the status falls back to the highest link level reached. Returns true
        /// after every finished receive, whatever its outcome.
        /// </summary>
        public unsafe bool CheckLastOperation()
        {
            bool error = false;
            switch (revexInitStatus)
            {
                case ComStatus.TransferFrom:
                    if (!isFromTransfer())
                    {
                        error = true;
                        byte[] inBuff = new byte[128];
                        int bufSize = inBuff.Length;
                        fixed (byte* d = inBuff)
                        {
                            int len = getLastError(d, bufSize);
                            last_report = enc.GetString(inBuff, 0, len);
                        }
                        // Received data is only copied when the library's last message is exactly
                        // "OK"; otherwise the previous buffer and length are kept.
                        if (last_report.CompareTo("OK") == 0)
                        {
                            int num = getRevDataLength();
                            if (dataBuffer != null)
                                dataBuffer = null;

                            // Buffer sized from the reported length; dataBuffLen holds the count
                            // actually copied, which callers should use instead of the array
                            // length.
                            dataBuffer = new byte[num];
                            fixed (byte* d = dataBuffer)
                            {
                                dataBuffLen = getRevexData(d, num);
                            }
                        }
                        if (newLinkOk)
                            revexInitStatus = ComStatus.Link2Ok;
                        else if (linkOk)
                            revexInitStatus = ComStatus.Link1Ok;
                        else
                            revexInitStatus = ComStatus.None;
                    }
                    break;
                case ComStatus.TransferTo:
                    // A finished send is not flagged as an error; callers read the outcome from
                    // GetLastMessage.
                    if (!isToTransfer())
                    {
                        byte[] inBuff = new byte[128];
                        int bufSize = inBuff.Length;
                        fixed (byte* d = inBuff)
                        {
                            int len = getLastError(d, bufSize);
                            last_report = enc.GetString(inBuff, 0, len);
                        }
                        if (newLinkOk)
                            revexInitStatus = ComStatus.Link2Ok;
                        else if (linkOk)
                            revexInitStatus = ComStatus.Link1Ok;
                        else
                            revexInitStatus = ComStatus.None;
                    }
                    break;
                default:
                    // Polling with no transfer pending resets the status to None, even when a link
                    // was established.
                    revexInitStatus = ComStatus.None;
                    break;
            }
            return error;
        }

        public int GetDataLength()
        {
            return dataBuffLen;
        }

        public byte[] GetData()
        {
            return dataBuffer;
        }

        public unsafe void EnableLogs(string log_path)
        {
            // The path is encoded with code page 1250, despite the variable name; characters
            // outside that code page are replaced.
            Encoding utf8 = Encoding.GetEncoding(1250);
            byte[] data = utf8.GetBytes(log_path);
            fixed (byte* d = data)
            {
                enableLogs(d);
            }
        }

        public int GetTransferValue()
        {
            return getTransferVal();
        }

        public void AbortTransfer()
        {
            setAbort();
        }

        public int GetRevexNumVersion()
        {
            return revexNumVersion;
        }
    }

}
