/*
 * Talks to a USB receiver through the SIUSBXP library. Each request is a three-byte '[' letter ']'
 * frame, and each bracketed reply is cut at fixed character columns into header, data-line,
 * statistics or clock fields. Most requests go through SendOutCmdRecResponse, which opens the
 * device, empties its receive queue, writes the frame and then calls ReadData; ReadData reads up
 * to the closing ']' and closes the handle again. Because of this, hUsbDevice, iUsbStatus, Error
 * and the byte counters are shared fields that each call overwrites. GetHeader_ConfigCmd fills
 * Hdr, which GetHeader_SensorOffsetsCmd and GetStatistics read afterwards. A file upload goes out
 * as 48-byte packets through SendFirstPkt, SendInsidePkts and SendLastPkt, in that order, with
 * each packet acknowledged through GetAck. CmdOpen starts two threads that copy the raw receive
 * stream into UsbIn.bin and cut it into bracketed lines, and CmdClose stops them.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using SIUSBXP_DLL;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// An instance is bound to one tUsbDevice; every SI_Open call in the class uses that device's
    /// uiSelectedDeviceIdx to pick which device to open.
    /// </summary>
    public class tUSBCmds : IDisposable
    {
        #region Initialize local variables and IDisposable pattern

        /// <summary>
        /// Progress of a file upload. SendFirstPkt, SendInsidePkts and SendLastPkt set it to Busy
        /// first, then to Fail or Success. SendLastPkt also steps it through Blue, Yellow and Reset
        /// between the acknowledgments it waits for.
        /// </summary>
        public tUSBCmds.eMsgStatus MsgStatus = tUSBCmds.eMsgStatus.NA;
        /// <summary>
        /// Result of the header and statistics requests: Busy while they run, then Success or Fail.
        /// GetStats resets it to NA before it starts.
        /// </summary>
        public tUSBCmds.eMsgStatus UsbMsgStatus = tUSBCmds.eMsgStatus.NA;
        /// <summary>
        /// ReadUSB_DataStream keeps polling only while this field is Run, so any other value ends
        /// that thread's loop.
        /// </summary>
        public tUSBCmds.eUSBDataLogControl UsbDatastreamControl;
        /// <summary>
        /// ReadUSB_FileStream exits only on Quit. When it sees Pause it switches the field to Idle
        /// once it has finished a pass, which tells the setter the pause took effect.
        /// </summary>
        public tUSBCmds.eUSBDataLogControl UsbFilestreamControl;
        /// <summary>
        /// USBFileWrite and USBFileRead are busy flags that let the two capture threads take turns
        /// on the single shared FileStream.
        /// </summary>
        public tUSBCmds.eUSBFileStatus USBFileWrite;
        public tUSBCmds.eUSBFileStatus USBFileRead;
        /// <summary>
        /// Chooses local time (true) or UTC (false) for the retrieval date and time that
        /// GetHeader_ConfigCmd stamps into Hdr.
        /// </summary>
        public bool fLocalTime = false;
        /// <summary>
        /// Reallocated to the expected reply size before each request. FlushUsbBuffer also reads
        /// the discarded bytes into it.
        /// </summary>
        public byte[] bInBuf;
        const int ciCmdStringSz = 3;
        /// <summary>
        /// Payload bytes per upload packet. Each packet is sent as '[' + letter + 48 bytes + ']',
        /// which is ciDspPktSz + ciCmdStringSz = 51 bytes.
        /// </summary>
        public const int ciDspPktSz = 48;
        private bool fDisposed = false;
        private uint uiBytesReadRequest = 0;
        /// <summary>
        /// Byte count from the most recent SI_Read or SI_Write. The capture thread writes it too,
        /// so it is meaningful only right after the call that set it.
        /// </summary>
        private uint uiBytesSucceed = 0;
        private uint uiNumBytesInQueue = 0;
        private uint uiQueueStatus = 0;
        private int iInBufSize;
        private byte[] bCmdString = new byte[ciCmdStringSz];
        /// <summary>
        /// iPacketNum is the upload length divided by 48, rounded down; iPacketsSent counts the
        /// packets that have been acknowledged.
        /// </summary>
        public int iPacketNum = 0;
        public int iPacketsSent = 0;
        private int iTries = 0;
        /// <summary>
        /// Next free slot in sUsbInLines. CmdOpen resets it to 0, and ReadUSB_FileStream stops
        /// collecting once it reaches 2000.
        /// </summary>
        public int iUSBLineNum = 0;
        /// <summary>
        /// Return code of the last SIUSBXP call. All checks in this class treat 0 as success.
        /// ReadData's loops also read it as a precondition on entry.
        /// </summary>
        private int iUsbStatus;
        /// <summary>
        /// Upload bytes not yet sent. SendFirstPkt sets it from the stream length, and all three
        /// send methods decrement it for each byte copied into a packet.
        /// </summary>
        private long lBytesLeft = 0;
        public string sError = "NA";
        /// <summary>
        /// sFileMiles, sMiles and sUsbMiles are short progress markers. The request code and the
        /// capture threads overwrite them as they pass certain steps.
        /// </summary>
        public string sFileMiles = "";
        public string sMiles = "";
        public string sPkt = "";
        /// <summary>
        /// Accumulates a label plus the raw reply text of the current request, for example "Header:
        /// " followed by the config reply.
        /// </summary>
        public string sRec = "";
        public string sRecSerNum;
        private string sTemp = "";
        public string sUsbMiles = "";
        public string sUsbMsg = "";
        private string[] sSplit = new string[12];
        /// <summary>
        /// One decoded bracketed line per entry, filled by ReadUSB_FileStream up to the 2000-entry
        /// capacity.
        /// </summary>
        public string[] sUsbInLines = new string[2000];
        /// <summary>
        /// Must be assigned and positioned at the start of the upload file before SendFirstPkt
        /// runs. The three send methods read it in sequence without seeking.
        /// </summary>
        public BinaryReader binUploadStream;
        private FileStream fsUSBData;
        /// <summary>
        /// hUsbDevice is rewritten by every SI_Open. hUsbDeviceOld keeps the handle from the last
        /// successful command write in SendOutCmdRecResponse, which falls back to it.
        /// </summary>
        public IntPtr hUsbDevice;
        public IntPtr hUsbDeviceOld;
        private BinaryReader brUSBData;
        private BinaryWriter bwUSBData;
        /// <summary>
        /// Makes each thread's "wait for the other flag to clear, then set mine" a single step, so
        /// both threads cannot mark the file busy at the same time.
        /// </summary>
        private readonly object oUsbFileLock = new object();
        private Thread thrReadUSB_DataStream;
        private Thread thrReadUSB_FileStream;
        public tData.eError Error;
        public tData.tDataLine DataLine;
        /// <summary>
        /// Hdr is filled by GetHeader_ConfigCmd and read by GetHeader_SensorOffsetsCmd and
        /// GetStatistics. Header is read here only by GetDataLine's firmware check.
        /// </summary>
        public tData.tHeader Header = new tData.tHeader();
        public tData.tHeader Hdr = new tData.tHeader();
        public tData.tStatistics Statistics;
        public tUsbDevice Device;

        /// <summary>
        /// Run keeps the capture threads working. Quit ends both threads. Pause is turned into Idle
        /// by the file reader, and Idle keeps the file thread alive but not reading.
        /// </summary>
        public enum eUSBDataLogControl
        {
            Pause = 0,
            Run,
            Quit,
            Idle
        }

        public enum eUSBFileStatus
        {
            Busy = 0,
            Free
        }

        /// <summary>
        /// Blue, Yellow and Reset are set only by SendLastPkt, in that order, as successive
        /// acknowledgments arrive after the last packet.
        /// </summary>
        public enum eMsgStatus
        {
            NA = 0,
            Busy,
            Success,
            Blue,
            Yellow,
            Reset,
            Fail
        }

        // Public implementation of Dispose pattern callable by consumers. 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool _disposing)
        {
            if (fDisposed)
            {
                return;
            }

            if (_disposing)
            {
                if (fsUSBData != null)
                {
                    fsUSBData.Dispose();
                }
                if (brUSBData != null)
                {
                    brUSBData.Dispose();
                }
                if (bwUSBData != null)
                {
                    bwUSBData.Dispose();
                }
            }

            fDisposed = true;
        }

        ~tUSBCmds()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only stores the device and clears Error. Nothing is opened until a command or CmdOpen
        /// runs.
        /// </summary>
        public tUSBCmds(ref tUsbDevice _Usb)
        {
            Error = tData.eError.None;
            Device = _Usb;
        }
        #endregion

        #region USB Routines
        /// <summary>
        /// Stops the capture started by CmdOpen. It sets both control fields to Quit, waits, aborts
        /// both threads, closes the capture file and then closes the device handle. Exceptions from
        /// the aborts and the file close are swallowed so that SI_Close still runs.
        /// </summary>
        public void CmdClose()
        {
            UsbDatastreamControl = eUSBDataLogControl.Quit;
            UsbFilestreamControl = eUSBDataLogControl.Quit;
            // Gives both threads a second to see Quit and leave their loops before they are
            // aborted. ReadUSB_DataStream closes its own handle on the way out.
            Thread.Sleep(1000);
            try
            {
                try
                {
                    thrReadUSB_DataStream.Abort();
                }
                catch (Exception)
                {

                }
                thrReadUSB_FileStream.Abort();
                // Closing the shared FileStream ends all use of UsbIn.bin. The reader and writer
                // built on it are left for Dispose.
                fsUSBData.Close();

            }
            catch (Exception)
            { }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);

        }

        /// <summary>
        /// Starts the background capture. Both threads must see the stream, reader and writer in
        /// place, so those are created before the threads start.
        /// </summary>
        public void CmdOpen()
        {
            // FileMode.Create truncates any existing UsbIn.bin in the working directory, so each
            // session starts with an empty capture.
            fsUSBData = new FileStream("UsbIn.bin", FileMode.Create);
            bwUSBData = new BinaryWriter(fsUSBData);
            // The reader and writer wrap the same FileStream and therefore share one Position.
            // ReadUSB_FileStream moves Position back to the end after every read so that the
            // writer keeps appending.
            brUSBData = new BinaryReader(fsUSBData);
            iUSBLineNum = 0;
            UsbDatastreamControl = eUSBDataLogControl.Run;
            UsbFilestreamControl = eUSBDataLogControl.Run;
            thrReadUSB_DataStream = new Thread(new ThreadStart(ReadUSB_DataStream));
            thrReadUSB_DataStream.Start();
            thrReadUSB_FileStream = new Thread(new ThreadStart(ReadUSB_FileStream));
            thrReadUSB_FileStream.Start();
        }

        /// <summary>
        /// Sends a caller-built buffer in a single write on a freshly opened handle, then closes
        /// it. Returns 0 only when every byte was written with status 0, otherwise 1. The result of
        /// SI_Open is not checked separately; a failed open shows up as a failed write.
        /// </summary>
        public int CmdSendConfig(byte[] _IOBuf, uint _BytesToWrite)
        {
            uint uiBytesWritten = 0;

            // In the SIUSBXP API the first argument is the read timeout and the second the write
            // timeout, both in milliseconds.
            iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            iUsbStatus = SIUSBXP.SI_Write(hUsbDevice, _IOBuf, _BytesToWrite, ref uiBytesWritten, IntPtr.Zero);
            if (uiBytesWritten != _BytesToWrite || iUsbStatus != 0)
            {
                iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                return (1);
            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
            return (0);
        }

        /// <summary>
        /// Sends "[x]" for a single command byte x. Returns 0 when all three bytes were written and
        /// 1 otherwise. Its local bCmdString and iTries hide the fields with the same names.
        /// </summary>
        public int CmdSendOneByteCommand(byte _Cmd)
        {
            int iTries = 0;
            uint uiBytesWritten = 0;
            byte[] bCmdString;

            bCmdString = new byte[ciCmdStringSz];

            //Make byte array to be sent
            bCmdString[0] = 91; //'['
            bCmdString[1] = _Cmd;
            bCmdString[2] = 93; //']'
            iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
            // The open is tried at most three times, 250 ms apart. iTries++ < 2 allows two retries
            // after the first failure: 0 < 2 and 1 < 2 retry, 2 < 2 stops.
            do
            {
                iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
                Thread.Sleep(250);
            } while (iUsbStatus != 0 && iTries++ < 2);
            if (iUsbStatus != 0)
            {
                return (1);
            }

            iUsbStatus = SIUSBXP.SI_Write(hUsbDevice, bCmdString, ciCmdStringSz, ref uiBytesWritten, IntPtr.Zero);

            if (uiBytesWritten != ciCmdStringSz || iUsbStatus != 0)
            {
                iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                return (1);
            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
            return (0);
        }

        /// <summary>
        /// Waits for one acknowledgment reply on its own handle and closes that handle before
        /// returning. It returns true only if characters 1 to 3 of a framed reply contain 'A'; for
        /// example "[ABC]" gives "ABC", which is true. SendFirstPkt, SendInsidePkts and SendLastPkt
        /// call it repeatedly until it returns true.
        /// </summary>
        public bool GetAck()
        {
            byte[] bAckRead;

            bAckRead = new byte[10];
            int iRows;
            string sBufZip = "                          ";
            iRows = 0;
            iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            // The loop waits, for up to five reads, for a 6-byte read that starts with '[' and has
            // ']' at index 4. Failed reads leave sBufZip unchanged, and the 26 spaces keep
            // Substring(4, 1) valid before the first reply.
            while ((sBufZip.Substring(0, 1) != "[" || sBufZip.Substring(4, 1) != "]") && (iRows < 5))
            {
                iRows++;
                // A short or failed read changes nothing, and the loop simply reads again within
                // its five-read limit.
                iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bAckRead, 6, ref uiBytesSucceed, IntPtr.Zero);

                if (uiBytesSucceed != 6 || iUsbStatus != 0)
                {
                }
                else
                {
                    sBufZip = System.Text.Encoding.UTF7.GetString(bAckRead);
                    sTemp = sBufZip.Substring(0, 1);
                    // The first byte was not '[', so the 6 bytes started partway through a reply.
                    // Reading single bytes until one is ']' (93) discards the rest of that reply,
                    // so the next 6-byte read starts on a frame boundary.
                    if (sTemp != "[")
                    {
                        //Pick out packet.
                        while (bAckRead[0] != 93 && iUsbStatus == 0)
                        {
                            iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bAckRead, 1, ref uiBytesSucceed, IntPtr.Zero);
                        }
                        if (iUsbStatus != 0)
                        {
                            Error = tData.eError.ReadingSerialNum_DataOutOfSync;
                            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                            return (false);
                        }
                    }
                }
            }
            // If no framed reply arrived within five reads, sBufZip is still the run of spaces.
            // The three characters taken are then spaces and the result is false.
            sTemp = sBufZip.Substring(1, 3);
            sBufZip = sTemp;
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
            if (sBufZip.Contains("A"))
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Sends [O] and parses the configuration reply into Hdr: site user, serial prefix and
        /// number, site node name and number, site, firmware text and number, DSP version and file
        /// format version. The reply comes in one of several layouts, told apart by where "Serial"
        /// falls among the ':' fields, with fixed columns as the last resort. Success and failure
        /// are reported through UsbMsgStatus and sUsbMsg. Hdr.Error keeps transport and
        /// corrupt-config errors for later calls.
        /// </summary>
        public void GetHeader_ConfigCmd()
        {
            bool fAltVer = false;
            bool fAlt2Msg = false;
            int iColShift;
            int offset = 0;
            int iCol = 0;
            string sBufZip = " ";
            string sCurData = "700";
            string[] sSplit0 = new string[5];
            string[] sSplit1 = new string[5];
            string[] sSplit2 = new string[5];
            string[] sSplit3 = new string[5];

            // The loop body normally runs once, because a break follows it. Only the continue in
            // the short-reply retry runs it again.
            while (true)
            {
                try
                {
                    UsbMsgStatus = tUSBCmds.eMsgStatus.Busy;
                    sCurData = "705";
                    Hdr.dRecFirmwareVer = 0.0;
                    Hdr.sFileFormatVer = " ";
                    Hdr.sDspVer = "DSP ";
                    Hdr.sRecFirmwareVer = "GALVEFEN Sonic Receiver SR Series";
                    Hdr.sRetrievalDate = " ";
                    Hdr.sRetrievalTime = " ";
                    Hdr.sSerialNumber = " ";
                    Hdr.sSerialPrefix = " ";
                    Hdr.sSiteNodeName = " ";
                    Hdr.sSiteNodeNumber = " ";
                    Hdr.sSiteUser = "GALVEFEN";
                    Hdr.sSite = "Lakeview";
                    Hdr.sPressureOffset = " 00";
                    Hdr.sTemperatureOffset = " 00";
                    Hdr.sTimeZoneOffset = " ";
                    Hdr.Error = tData.eError.None;
                    Error = tData.eError.None;
                    sCurData = "710";
                    // Sizes bInBuf for 128 * 2 + 6 = 262 bytes before the request.
                    uiBytesReadRequest = 128 * 2 + 6;
                    iInBufSize = (int)uiBytesReadRequest;
                    bInBuf = new byte[iInBufSize];
                    if (fLocalTime)
                    {
                        Hdr.sRetrievalTime = DateTimeOffset.Now.LocalDateTime.ToString("HH:mm:ss");
                        Hdr.sRetrievalDate = DateTimeOffset.Now.LocalDateTime.ToString("MM/dd/yy");
                    }
                    else
                    {
                        Hdr.sRetrievalTime = DateTimeOffset.Now.UtcDateTime.ToString("HH:mm:ss");
                        Hdr.sRetrievalDate = DateTimeOffset.Now.UtcDateTime.ToString("MM/dd/yy");
                    }
                    sRec = "Header: ";
                    sCurData = "730";
                    // Sends [O] until the reply contains "Serial", at most three times. offset++
                    // >= 3 is tested only while "Serial" is missing and is false for the values 0,
                    // 1 and 2, so three sends happen before it stops.
                    while (!(sBufZip.Contains("Serial") || offset++ >= 3))
                        sBufZip = SendOutCmdRecResponse(true, (byte)'O');
                    if (Error == tData.eError.SendingCommand)
                    {
                        Hdr.Error = Error;
                        sUsbMsg = "Error 730";
                        UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
                        return;
                    }
                    sRec = sRec + sBufZip;
                    sCurData = "735";
                    // An empty or all-null reply is replaced by a long run of spaces, so the
                    // fixed-column Substring calls below read blanks instead of throwing.
                    if (sBufZip == "" || sBufZip == "\0" + "\0" + "\0")
                    {
                        sBufZip = "                                                                                                                                                                                                ";
                    }
                    try
                    {
                        // Characters 12 to 26 are split on ','. The first field becomes the site
                        // user, and the second and third are used later for the node name and node
                        // number.
                        sTemp = sBufZip.Substring(12, 15);
                        sSplit0 = sTemp.Split(',');
                        Hdr.sSiteUser = sSplit0[0];
                    }
                    catch (Exception)
                    {
                        Error = tData.eError.CorruptConfig;
                        sCurData = "740";
                        // A reply under 2 characters restarts the whole parse while offset is
                        // still below 3. After that UsbMsgStatus becomes Fail, but parsing goes on
                        // with the defaults.
                        if (sBufZip.Length < 2)
                        {
                            offset++;
                            if (offset < 3)
                            {
                                continue;
                            }
                            UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
                        }
                    }
                    if (Error != tData.eError.None)
                    {
                        Hdr.Error = Error;
                    }
                    // Hdr.Error is assigned None first, and only Error is set to CorruptConfig
                    // when that 15-character slice held five or more comma fields.
                    if (sSplit0.Length >= 5 && Error == tData.eError.None)
                    {
                        Hdr.Error = Error;
                        Error = tData.eError.CorruptConfig;
                        sCurData = "Error 745";
                    }
                    sCurData = "750";
                    // Appending three colons makes sure that sSplit1[1] to sSplit1[3] exist even
                    // when the reply has no ':' at all.
                    sBufZip = sBufZip + ":   :   :   ";
                    sSplit1 = sBufZip.Split(':');
                    iColShift = 0;
                    // When "Serial" ends field 0, field 1 begins with a separator and then the
                    // serial. For " AB123..." the prefix is "AB" (characters 1-2) and the number
                    // is "123" (characters 3-5). The two branches that follow do the same with the
                    // text after "Serial" in field 2 (which sets fAltVer) or field 3 (which sets
                    // fAlt2Msg).
                    if (sSplit1[0].Contains("Serial"))
                    {
                        sTemp = sSplit1[1].Substring(1, 2);
                        fAltVer = false;
                        Hdr.sSerialPrefix = sTemp;
                        sTemp = sSplit1[1].Substring(3, 3);
                        Hdr.sSerialNumber = sTemp;
                    }
                    else if (sSplit1[2].Contains("Serial"))
                    {
                        sTemp = sSplit1[3].Substring(1, 2);
                        fAltVer = true;
                        Hdr.sSerialPrefix = sTemp;
                        sTemp = sSplit1[3].Substring(3, 3);
                        Hdr.sSerialNumber = sTemp;
                    }
                    else if (sSplit1[3].Contains("Serial"))
                    {
                        sTemp = sSplit1[4].Substring(1, 2);
                        fAlt2Msg = true;
                        Hdr.sSerialPrefix = sTemp;
                        sTemp = sSplit1[4].Substring(3, 3);
                        Hdr.sSerialNumber = sTemp;
                    }
                    else
                    {
                        try
                        {
                            sCurData = "750A";
                            // Fixed-column layout. A comma in columns 88-89 means that the prefix
                            // sits at 3-4 and the number at 5-7. Otherwise columns 88-89, with
                            // spaces removed, hold the prefix.
                            if (sBufZip.Length > 90)
                            {
                                sTemp = sBufZip.Substring(88, 2);
                                sCurData = "750B";
                                if (sTemp.Contains(","))
                                {
                                    sTemp = sBufZip.Substring(3, 2);
                                    Hdr.sSerialPrefix = sTemp;
                                    sTemp = sBufZip.Substring(5, 3);
                                    Hdr.sSerialNumber = sTemp;
                                }
                                else
                                {
                                    sCurData = "750C";
                                    sTemp = sTemp.Replace(" ", "");
                                    sCurData = "750D";
                                    // If fewer than two characters are left after removing spaces,
                                    // the prefix is taken from 89-90 and the number from 91-93,
                                    // and the one-column shift also applies to the site and
                                    // firmware columns.
                                    if (sTemp.Length < 2)
                                    {
                                        // iColShift = 1 shifts every later fixed column by one when
                                        // the prefix starts at 89 instead of 88.
                                        iColShift = 1;
                                        sTemp = sBufZip.Substring(89, 2);
                                    }
                                    sCurData = "750E";
                                    Hdr.sSerialPrefix = sTemp;
                                    iCol = 90 + iColShift;
                                    sTemp = sBufZip.Substring(iCol, 3);
                                    Hdr.sSerialNumber = sTemp;
                                }
                            }
                            else
                            {
                                // A reply of 90 characters or less cannot hold the fixed-column
                                // serial. The method gives up with placeholder values, puts the
                                // reply into sUsbMsg and reports Fail.
                                Hdr.sSerialPrefix = "00";
                                Hdr.sSerialNumber = "ERR";
                                sUsbMsg = " Debug" + sBufZip;
                                UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
                                return;
                            }
                        }
                        catch (Exception es)
                        {
                            Hdr.sSerialPrefix = "00";
                            Hdr.sSerialNumber = "ERR";
                            sUsbMsg = " Debug" + sBufZip;
                            sCurData = sCurData + " ## " + es.Message + " ## " + es.StackTrace;
                            UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
                            return;
                        }
                    }
                    sCurData = "755";
                    if (sSplit0.Length > 1) Hdr.sSiteNodeName = sSplit0[1];
                    else
                    {
                        Hdr.sSiteNodeName = " ";
                    }
                    if (sSplit0.Length > 2 && sSplit0[2] != null)
                    {
                        Hdr.sSiteNodeNumber = sSplit0[2].Substring(0, 2);
                        try
                        {
                            if (fAltVer)
                            {
                                sTemp = sSplit1[2].Substring(1, 8);
                            }
                            else
                            {
                                sTemp = sBufZip.Substring(47, 1);
                                // The site is 8 characters starting at 49 when column 47 is ':',
                                // otherwise at 48, plus the shift. Null characters in it become
                                // spaces.
                                if (sBufZip.Substring(47, 1) == ":") iCol = 49 + iColShift;
                                else iCol = 48 + iColShift;
                                sTemp = sBufZip.Substring(iCol, 8);
                            }
                            sTemp = sTemp.Replace("\0", " ");
                            Hdr.sSite = sTemp;
                        }
                        catch (Exception)
                        {
                            Hdr.sSite = "***";
                            sCurData = "Error 755";
                        }
                    }
                    else
                    {
                        Hdr.sSiteNodeName = Hdr.sRetrievalDate.Substring(0, 2);
                        Hdr.sSiteNodeNumber = Hdr.sRetrievalDate.Substring(3, 2);
                        Hdr.sSiteUser = "ERR";
                        if (Hdr.sSerialPrefix == "00")
                        {
                            Hdr.sSite = "SR18ERR";
                        }
                        else
                        {
                            Hdr.sSite = "SR" + Hdr.sSerialPrefix + Hdr.sSerialNumber;
                        }
                    }
                    sCurData = "760";
                    // In the two split-based layouts the firmware text is the 41 characters after
                    // the first 6 of the field that follows "Serial". Its last 5 characters
                    // (36-40) are kept in sTemp and converted to the numeric version further down.
                    if (fAltVer)
                    {
                        sTemp = sSplit1[3].Substring(6, 41);
                        Hdr.sRecFirmwareVer = sTemp;
                        sTemp = sTemp.Substring(36, 5);
                    }
                    else if (fAlt2Msg)
                    {
                        sTemp = sSplit1[4].Substring(6, 41);
                        Hdr.sRecFirmwareVer = sTemp;
                        sTemp = sTemp.Substring(36, 5);
                    }
                    else
                    {
                        try
                        {
                            iCol = 93 + iColShift;
                            // The fixed layout needs at least 41 characters starting at column 93
                            // plus the shift. A shorter reply returns at once with the retry
                            // message and skips the numeric version.
                            if (sBufZip.Length >= (iCol + 41))
                            {
                                sCurData = "780";
                                sTemp = sBufZip.Substring(iCol, 41);
                                // The reply must contain "GALVEFEN Sonic Receiver ". Otherwise this
                                // returns before the final assignment at 606, so sUsbMsg keeps the
                                // "Try Again" text.
                                sSplit2 = sBufZip.Split(new string[] { "GALVEFEN Sonic Receiver " }, System.StringSplitOptions.None);
                                if (sSplit2.Length > 1)
                                {
                                    Hdr.sRecFirmwareVer = sTemp;
                                }
                                else
                                {
                                    sUsbMsg = "Error 781 Try Again";
                                    return;
                                }
                                sTemp = sTemp.Substring(36, 5);
                            }
                            else
                            {
                                sCurData = "810";
                                sUsbMsg = "Error 781 Try Again";
                                return;
                            }
                        }
                        catch (Exception et)
                        {
                            // If the firmware parse throws, sTemp keeps whatever was stored in it
                            // last, so the numeric conversion below most likely fails and leaves
                            // the version at 0.0.
                            string s = et.Message + " Diag:" + sCurData;
                            Hdr.sSiteNodeName = Hdr.sRetrievalDate.Substring(0, 2);
                            Hdr.sSiteNodeNumber = Hdr.sRetrievalDate.Substring(3, 2);
                        }
                    }
                    sCurData = "765";
                    try
                    {
                        // InvariantCulture makes '.' the decimal separator whatever the PC's
                        // locale is; for example "03.25" becomes 3.25. GetStatistics compares this
                        // number with 3.00.
                        Hdr.dRecFirmwareVer = Convert.ToDouble(sTemp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        Hdr.dRecFirmwareVer = 0.0;
                        sCurData = "775";
                    }
                    try
                    {
                        iCol = 135 + iColShift;
                        // Six characters after the first "DSP " are appended to the "DSP "
                        // default. If the label is missing, sSplit3 has only one element, the
                        // index throws, and the default is kept.
                        sSplit3 = sBufZip.Split(new string[] { "DSP " }, System.StringSplitOptions.None);
                        Hdr.sDspVer += sSplit3[1].Substring(0, 6);
                    }
                    catch (Exception)
                    {
                        sCurData = "Error 787";
                    }
                    if (!Hdr.sDspVer.Contains("DSP"))
                    {
                        sCurData = "Error 767";
                    }
                    // The file format version is the first 4 characters of the field after the
                    // firmware field in the split layouts. In the fixed layout it is the 4
                    // characters after the "File Format Version:" label, and without the label
                    // only the label text remains.
                    if (fAltVer)
                    {
                        sTemp = "File Format Version:";
                        sTemp += (sSplit1[4].Substring(0, 4));
                        Hdr.sFileFormatVer = sTemp;
                    }
                    else if (fAlt2Msg)
                    {
                        sTemp = "File Format Version:";
                        sTemp += (sSplit1[5].Substring(0, 4));
                        Hdr.sFileFormatVer = sTemp;
                    }
                    else
                    {
                        Hdr.sFileFormatVer = "File Format Version:";
                        try
                        {
                            iCol = 147 + iColShift;
                            sSplit3 = sBufZip.Split(new string[] { "File Format Version:" }, System.StringSplitOptions.None);
                            Hdr.sFileFormatVer += sSplit3[1].Substring(0, 4);
                        }
                        catch (Exception)
                        { }
                    }
                    sCurData = "797";
                    UsbMsgStatus = tUSBCmds.eMsgStatus.Success;
                }
                catch (Exception et)
                {
                    sCurData = sCurData + " ## " + et.Message + " ## " + et.StackTrace;
                    UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
                    sUsbMsg = "Error 730";
                }
                break;
            }
            // This is reached after success or after the outer catch. It replaces sUsbMsg with
            // sCurData, which after an exception also holds the message and stack trace. The early
            // returns skip it and keep their own sUsbMsg.
            sUsbMsg = sCurData;
        }

        /// <summary>
        /// Sends [P] up to three times until the reply parses into pressure offset, temperature
        /// offset and time zone offset. It only runs when Hdr.fTakeSensorData is set. The final
        /// status comes from Hdr.Error, so a transport error here or one left by
        /// GetHeader_ConfigCmd gives Fail, while a reply that never parses keeps the earlier
        /// offsets and can still give Success.
        /// </summary>
        public void GetHeader_SensorOffsetsCmd()
        {
            bool fGood = false;
            int i = 0;
            string sResp = " ";
            if (Hdr.fTakeSensorData)
            {
                while (!fGood && i < 3)
                {
                    uiBytesReadRequest = 12;
                    iInBufSize = (int)uiBytesReadRequest;
                    bInBuf = new byte[iInBufSize];
                    sRec += (sResp = SendOutCmdRecResponse(true, (byte)'P'));
                    if (Error != tData.eError.None)
                    {
                        Hdr.Error = Error;
                    }
                    // The layout uses characters 1-3, 4-6 and 8-10. For "[+05-02,-07]" the
                    // pressure offset is "+05", the temperature offset is "-02" and the time zone
                    // offset is "-7". Both decimal conversions only check that the text is
                    // numeric; the strings are what gets stored.
                    if (sResp.Length >= 11)
                    {
                        try
                        {
                            sTemp = sResp.Substring(1, 3);
                            decimal dTemp = Convert.ToDecimal(sTemp, System.Globalization.CultureInfo.InvariantCulture);
                            Hdr.sPressureOffset = sTemp;
                            sTemp = sResp.Substring(4, 3);
                            Hdr.sTemperatureOffset = sTemp;
                            dTemp = Convert.ToDecimal(sTemp, System.Globalization.CultureInfo.InvariantCulture);
                            sTemp = sResp.Substring(8, 3);
                            // Convert.ToInt16 drops leading zeros and a plus sign, so "-07" is
                            // stored as "-7". Text that is not numeric throws, and the attempt
                            // counts as not good.
                            Int16 iTemp = Convert.ToInt16(sTemp);
                            Hdr.sTimeZoneOffset = Convert.ToString(iTemp);
                            fGood = true;
                        }
                        catch (Exception)
                        {
                            fGood = false;
                        }
                    }
                    i++;
                }
            }
            else
            {
                sPkt += " Skip";
            }
            if (Hdr.Error == tData.eError.None)
            {
                UsbMsgStatus = tUSBCmds.eMsgStatus.Success;
            }
            else
            {
                UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
            }
        }

        /// <summary>
        /// Sends [D], unless _sendCmd is false, in which case it reads a reply that is already
        /// queued. The reply is cut at fixed columns into the DataLine fields. On a transport error
        /// it returns early, and on any other parse exception it sets
        /// RequestingDataLine_DataOutOfSync and returns whatever fields were filled by then.
        /// </summary>
        public tData.tDataLine GetDataLine(bool _sendCmd)
        {
            // The priority is raised for the exchange and set back to Normal on both return paths.
            // It is not restored to whatever it was before.
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            DataLine.sBattery = " ";
            DataLine.sBitPrd = " ";
            DataLine.sDateTimeLng = "                   ";
            DataLine.sAutoSetDateTimeLng = "                   ";
            DataLine.sFileName = " ";
            DataLine.sPressure = " ";
            DataLine.sSiteName = " ";
            DataLine.sSNR = " ";
            DataLine.sTagCode = " ";
            DataLine.sTemperature = " ";
            DataLine.sThreshold = " ";
            DataLine.sTilt = " ";
            try
            {
                uiBytesReadRequest = 128;
                iInBufSize = (int)uiBytesReadRequest;
                Error = tData.eError.None;
                bInBuf = new byte[iInBufSize];
                sRec = "DataLine: ";
                string sDat;
                sRec += (sDat = SendOutCmdRecResponse(_sendCmd, (byte)'D'));
                int p;
                // While the previous exchange left an error, [D] is sent again, always with a send
                // even if the first call only read, up to five more times.
                for (p = 0; (p < 5) && (Error != tData.eError.None); p++)
                {
                    Error = tData.eError.None;
                    bInBuf = new byte[iInBufSize];
                    sRec = "DataLine: ";
                    sRec += (sDat = SendOutCmdRecResponse(true, (byte)'D'));
                }
                if (sDat.Length > 63)
                {
                    // Two date layouts are possible. With '/' at column 46 the date is columns
                    // 40-46 plus 48-50 and the time is 52-62. Otherwise the date is 38-43 plus
                    // 46-47 and the time is 48-62.
                    if (sDat.Substring(46, 1) == "/")
                    {
                        sTemp = sDat.Substring(40, 7);
                        sTemp += (sDat.Substring(49, 2));
                        DataLine.sDateTimeLng = sTemp;
                        sTemp = sDat.Substring(52, 11);
                        DataLine.sDateTimeLng += " " + sTemp;
                    }
                    else
                    {
                        sTemp = sDat.Substring(38, 6);
                        sTemp += (sDat.Substring(46, 2));
                        DataLine.sDateTimeLng = sTemp;
                        sTemp = sDat.Substring(48, 15);
                        DataLine.sDateTimeLng += " " + sTemp;
                    }
                }
                if (Error != tData.eError.None)
                {
                    Thread.CurrentThread.Priority = ThreadPriority.Normal;
                    return (DataLine);
                }
                else if (sDat.Length > 63 && Header.dRecFirmwareVer >= 3.0)
                {
                    if (sDat.Substring(46, 1) == "/")
                    {
                        sTemp = sDat.Substring(40, 7);
                        sTemp += (sDat.Substring(49, 2));
                        DataLine.sAutoSetDateTimeLng = sTemp;
                        sTemp = sDat.Substring(52, 11);
                        DataLine.sAutoSetDateTimeLng += "    " + sTemp;
                    }
                    else
                    {
                        sTemp = sDat.Substring(38, 6);
                        sTemp += (sDat.Substring(46, 2));
                        DataLine.sAutoSetDateTimeLng = sTemp;
                        sTemp = sDat.Substring(48, 15);
                        DataLine.sAutoSetDateTimeLng += "    " + sTemp;
                    }
                }
                // From here on every field is a fixed-column cut, so a reply shorter than 125
                // characters throws and ends in the catch.
                sTemp = sDat.Substring(27, 9);
                DataLine.sSiteName = sTemp;

                sTemp = sDat.Substring(1, 25);
                DataLine.sFileName = sTemp;

                sTemp = sDat.Substring(66, 9);
                DataLine.sTagCode = sTemp;

                sTemp = sDat.Substring(76, 5);
                DataLine.sTilt = sTemp;

                sTemp = sDat.Substring(82, 6);
                DataLine.sBattery = sTemp;

                // Commas in the temperature slice become spaces. A leading '-' keeps the
                // 8-character slice starting at 89; otherwise the 5 characters starting at 90 are
                // used.
                sTemp = sDat.Substring(89, 8);
                sTemp = sTemp.Replace(',', ' ');
                if (sTemp.Substring(0, 1) != "-")
                    sTemp = sDat.Substring(90, 5);
                DataLine.sTemperature = sTemp;

                sTemp = sDat.Substring(97, 7);
                sTemp = sTemp.Replace(',', ' ');
                DataLine.sPressure = sTemp;

                sTemp = sDat.Substring(105, 4);
                DataLine.sSNR = sTemp;

                sTemp = sDat.Substring(111, 9);
                DataLine.sBitPrd = sTemp;

                sTemp = sDat.Substring(122, 3);
                DataLine.sThreshold = sTemp;
            }
            catch (Exception)
            {
                Error = tData.eError.RequestingDataLine_DataOutOfSync;
            }
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            return (DataLine);
        }

        /// <summary>
        /// Asks for the serial with [N] on its own handle and returns characters 1-5 of an 8-byte
        /// reply that has '[' at 0 and ']' at 6; for "[AB123]x" it returns "AB123". On an open or
        /// write failure it returns early, before that cut, with Error set.
        /// </summary>
        public string GetSerialNum()
        {
            byte[] bAckRead;
            byte[] bFlush;

            bAckRead = new byte[10];
            bFlush = new byte[5];
            iTries = 0;
            sRecSerNum = "                           ";
            iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            if (iUsbStatus != 0)
            {
                Error = tData.eError.RequestingSerialNum;
                return sRecSerNum;
            }

            // Each pass sends [N] again and reads 8 bytes, for at most five passes. If none
            // matches the frame check, the result is cut from the blank default or from the last
            // unframed reply, and Error is not set.
            while (((sRecSerNum.Substring(0, 1) != "[") || (sRecSerNum.Substring(6, 1) != "]")) && (iTries < 5))
            {
                //Make byte array to be sent
                bCmdString[0] = 91; //'['
                bCmdString[1] = (byte)'N';
                bCmdString[2] = 93; //']'
                uiBytesSucceed = 0;
                iUsbStatus = SIUSBXP.SI_Write(hUsbDevice, bCmdString, ciCmdStringSz, ref uiBytesSucceed, IntPtr.Zero);
                if (uiBytesSucceed != ciCmdStringSz || iUsbStatus != 0)
                {
                    Error = tData.eError.RequestingSerialNum;
                    iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                    return (sRecSerNum);
                }

                iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bAckRead, 8, ref uiBytesSucceed, IntPtr.Zero);
                if (uiBytesSucceed != 8 || iUsbStatus != 0)
                {
                }
                else
                {
                    sRecSerNum = System.Text.Encoding.UTF7.GetString(bAckRead);
                    sTemp = sRecSerNum.Substring(0, 1);
                    if (sTemp != "[")
                    {
                        //Pick out packet.
                        bFlush[0] = 0;
                        while (bFlush[0] != 93 && iUsbStatus == 0)
                        {
                            iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bFlush, 1, ref uiBytesSucceed, IntPtr.Zero);
                        }
                        if (iUsbStatus != 0)
                        {
                            Error = tData.eError.ReadingSerialNum_DataOutOfSync;
                            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                            return (sRecSerNum);
                        }
                    }
                }
                iTries++;
            }

            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
            sTemp = sRecSerNum.Substring(1, 5);
            sRecSerNum = sTemp;
            return (sRecSerNum);
        }

        /// <summary>
        /// Runs GetStatistics without the diagnostic flag and without refreshing the serial, and
        /// turns a CorruptConfig error into Fail. Any other result keeps the status that
        /// GetStatistics set.
        /// </summary>
        public void GetStats()
        {
            UsbMsgStatus = tUSBCmds.eMsgStatus.NA;
            GetStatistics(false, false);
            if (Error == tData.eError.CorruptConfig)
            {
                UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
            }
        }

        /// <summary>
        /// Fills Statistics from a [V] reply and, when Hdr's firmware version is above 3.00, from a
        /// [U] reply. It can first refresh the serial with [N]. Fields that cannot be parsed keep
        /// their blank or '*' defaults, and UsbMsgStatus reports the outcome. The fDiag flag is not
        /// read in this method.
        /// </summary>
        public tData.tStatistics GetStatistics(bool fDiag, bool _GetSerNo)
        {
            bool fSendCmd;
            int i;
            string sBufZip = "                                                ";
            string sCurData = "15000";
            string sFile = "";
            UsbMsgStatus = tUSBCmds.eMsgStatus.Busy;
            Statistics.sError1 = " ";
            Statistics.sError2 = " ";
            Statistics.sError3 = " ";
            Statistics.sError4 = " ";
            Statistics.sError5 = " ";
            Statistics.sHrNumDetections = " ";
            Statistics.sSerialNumber = " ";
            Statistics.sStartTime = " ";
            Statistics.sTotNumDetections = " ";
            Statistics.sBattUsage = " ";
            Statistics.sDateTimeLng = "   ";
            Statistics.sAutoSetDateTimeLng = "   ";
            Thread.Sleep(250);

            bCmdString[0] = 91; //'['
            bCmdString[2] = 93; //']'
            try
            {
                // The serial is characters 1-5 of the [N] reply; "[AB123]" gives "AB123". A reply
                // shorter than 6 characters throws, and the fallback in the catch below runs.
                if (_GetSerNo)
                {
                    uiBytesReadRequest = 7 + 2;
                    iInBufSize = (int)uiBytesReadRequest;
                    bInBuf = new byte[iInBufSize];
                    sRec = "Serial Number: ";
                    sPkt = "3 - Refreshing serial number";
                    sRec += (sRecSerNum = SendOutCmdRecResponse(true, (byte)'N'));
                    sTemp = sRecSerNum.Substring(1, 5);
                    sRecSerNum = sTemp;
                    Statistics.sSerialNumber = sRecSerNum;
                    Thread.Sleep(500);
                }

                uiBytesReadRequest = 120;
                iInBufSize = (int)uiBytesReadRequest;
                bInBuf = new byte[iInBufSize];
            }
            catch (Exception)
            {
                // The fallback reads a data line without sending a command, copies its two time
                // strings into Statistics and returns Fail.
                uiBytesReadRequest = 128 + 2 + 1;
                iInBufSize = (int)uiBytesReadRequest;
                bInBuf = new byte[iInBufSize];
                DataLine = GetDataLine(false);
                Statistics.sDateTimeLng = DataLine.sDateTimeLng;
                Statistics.sAutoSetDateTimeLng = DataLine.sAutoSetDateTimeLng;
                UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
                return (Statistics);
            }
            try
            {
                sRec = "Statistics: ";
                sCurData = "15000";
                fSendCmd = true;
                i = 0;
                // Up to three [V] exchanges, each stopping early once a time has been parsed.
                while (i < 3)
                {
                    sCurData = "15100";
                    bInBuf = new byte[iInBufSize];
                    sRec = "Statistics: ";
                    sPkt = "4 - Getting current time";
                    try
                    {
                        // fSendCmd decides whether this pass sends [V] or only reads a reply
                        // that is already queued. It starts true and turns false when
                        // characters 1-6 of the reply hold no '/'.
                        sRec += (sBufZip = SendOutCmdRecResponse(fSendCmd, (byte)'V'));
                        i++;
                    }
                    catch (Exception)
                    {
                        Error = tData.eError.RequestingTime;
                    }
                    try
                    {
                        // A reply whose characters 1-6 contain no '/' makes the next pass read
                        // what is already queued instead of sending [V] again.
                        sTemp = sBufZip.Substring(1, 6);
                        if (!sTemp.Contains("/"))
                        {
                            fSendCmd = false;
                        }
                        else
                        {
                            fSendCmd = true;
                        }
                    }
                    catch (Exception)
                    {
                        Error = tData.eError.TempRetrieval;
                    }
                    sCurData = "15200";
                    if (sBufZip.Length >= 9)
                    {
                        try
                        {
                            sTemp = sBufZip.Substring(41, 6);
                            sTemp += (sBufZip.Substring(49, 2));
                            // Moves the date so that its first '/' ends up at column 43. With '/'
                            // at 42, column 39 is dropped and two spaces are put in front of 40,
                            // which shifts the rest right by one. With '/' at 41, columns 38-39
                            // become three spaces, which shifts the rest right by two.
                            if (sTemp.Substring(1, 1) == "/")
                            {
                                sTemp = sBufZip.Substring(0, 39) + "  ";
                                sTemp += sBufZip.Substring(40);
                                sBufZip = sTemp;
                                sTemp = sBufZip.Substring(41, 6);
                                sTemp += (sBufZip.Substring(49, 2));
                            }
                            else if (sTemp.Substring(0, 1) == "/")
                            {
                                sTemp = sBufZip.Substring(0, 38) + "   ";
                                sTemp += sBufZip.Substring(39);
                                sBufZip = sTemp;
                                sTemp = sBufZip.Substring(41, 6);
                                sTemp += (sBufZip.Substring(49, 2));
                            }
                        }
                        catch (Exception)
                        {
                            sTemp = "********";
                        }
                        // sDateTimeLng is 8 date characters (41-46 plus 49-50), a space and 9
                        // characters from 51, for example "05/17/24 12:34:56 " when the reply
                        // lines up that way.
                        Statistics.sDateTimeLng = sTemp;
                        try
                        {
                            sTemp = sBufZip.Substring(51, 9);
                        }
                        catch (Exception)
                        {
                            sTemp = "*********";
                        }
                        Statistics.sDateTimeLng += " " + sTemp;
                        i = 3;
                    }
                    // Index 12 is the fourth character of the 9-character time part. If the reply
                    // was shorter than 9 characters, sDateTimeLng is still its 3-character
                    // default, so this throws and the outer catch reports Fail.
                    if (Statistics.sDateTimeLng.Substring(12, 1) == ":")
                    {
                        i = 3;
                    }
                }
                // The check is strict, so a version of exactly 3.00 skips [U]. GetDataLine's
                // autoset check uses >= 3.0 on Header instead.
                if (Hdr.dRecFirmwareVer > 3.00)
                {
                    sCurData = "15400";
                    i = 0;
                    while (i < 3)
                    {
                        sCurData = "15500";
                        bInBuf = new byte[iInBufSize];
                        sRec = "Statistics: ";
                        sPkt = "5 - Getting last autoset time";
                        try
                        {
                            // The [U] reply replaces sBufZip, so the start-time and counter cuts
                            // below read the [U] reply instead of the [V] reply when this loop
                            // runs. Unlike the [V] reply it is not realigned.
                            sRec += (sBufZip = SendOutCmdRecResponse(true, (byte)'U'));
                            i++;
                        }
                        catch (Exception)
                        {
                            Error = tData.eError.RequestingTime;
                        }
                        sCurData = "15600";
                        if (sBufZip.Length >= 9)
                        {
                            sCurData = "15700";
                            try
                            {
                                sTemp = sBufZip.Substring(41, 6);
                                sTemp += (sBufZip.Substring(49, 2));
                            }
                            catch (Exception)
                            {
                                sTemp = "........";
                            }
                            Statistics.sAutoSetDateTimeLng = sTemp;
                            try
                            {
                                sTemp = sBufZip.Substring(51, 9);
                            }
                            catch (Exception)
                            {
                                sTemp = ".........";
                            }
                            Statistics.sAutoSetDateTimeLng += "    " + sTemp;
                            i = 3;
                        }
                        sCurData = "15750";
                        try
                        {
                            if (Statistics.sAutoSetDateTimeLng.Substring(12, 1) == ":")
                            {
                                i = 3;
                            }
                        }
                        catch (Exception)
                        {
                            sCurData = "15755";
                        }
                    }
                    // Clearing Error here means that on this branch no error from either loop
                    // reaches Statistics.Error or causes a Fail return.
                    Error = tData.eError.None;
                }
                sCurData = "15800";
                Statistics.Error = Error;
                if (Error != tData.eError.None)
                {
                    UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
                    return (Statistics);
                }

                sCurData = "15900";
                try
                {
                    sTemp = sBufZip.Substring(1, 5);
                }
                catch (Exception)
                {
                    sTemp = "*****";
                }
                Statistics.sStartTime = "*CF Card??*";
                Statistics.sTotNumDetections = "**********";
                Statistics.sHrNumDetections = "*****";
                Statistics.sBattUsage = "****";
                // A '/' among characters 1-5 marks a start time. It becomes those five characters,
                // a '/', and characters 9-19.
                if (sTemp.Contains("/"))
                {
                    sCurData = "15990";
                    sTemp += "/";
                    sTemp += sBufZip.Substring(9, 11);
                    Statistics.sStartTime = sTemp;
                }
                try
                {
                    sTemp = sBufZip.Substring(43, 1);
                }
                catch (Exception)
                {
                    sTemp = "*";
                }
                sCurData = "16000";
                // Column 43 is where the [V] alignment step puts the date's first '/'; if it holds
                // one, the counters and error bytes are read from their fixed columns.
                if (sTemp.Contains('/'))
                {
                    sCurData = "16100";
                    sTemp = sBufZip.Substring(21, 10);
                    Statistics.sTotNumDetections = sTemp;
                    sTemp = sBufZip.Substring(31, 5);
                    Statistics.sHrNumDetections = sTemp;
                    sTemp = sBufZip.Substring(36, 1);
                    char[] cError = sTemp.ToCharArray();
                    // Each error count is stored as a printable character offset by 32: ' ' gives
                    // 0, '!' gives 1 and 'A' (65) gives 33.
                    i = cError[0] - 32;
                    Statistics.sError1 = Convert.ToString(i);
                    sTemp = sBufZip.Substring(37, 1);
                    cError = sTemp.ToCharArray();
                    i = cError[0] - 32;
                    Statistics.sError2 = Convert.ToString(i);
                    sTemp = sBufZip.Substring(38, 1);
                    cError = sTemp.ToCharArray();
                    i = cError[0] - 32;
                    Statistics.sError3 = Convert.ToString(i);
                    sTemp = sBufZip.Substring(39, 1);
                    cError = sTemp.ToCharArray();
                    i = cError[0] - 32;
                    Statistics.sError4 = Convert.ToString(i);
                    sTemp = sBufZip.Substring(40, 1);
                    cError = sTemp.ToCharArray();
                    i = cError[0] - 32;
                    Statistics.sError5 = Convert.ToString(i);
                    sTemp = sBufZip.Substring(60, 4);
                    Statistics.sBattUsage = sTemp;
                }
                UsbMsgStatus = tUSBCmds.eMsgStatus.Success;
            }
            catch (Exception et)
            {
                sFile = "Error USB GetStatistics 100:" + et.Message + ". Miles = " + sCurData;
                UsbMsgStatus = tUSBCmds.eMsgStatus.Fail;
            }
            return (Statistics);
        }

        /// <summary>
        /// Runs on its own thread from CmdOpen. It opens its own handle (stored in the shared
        /// hUsbDevice), drains the device's receive queue into UsbIn.bin while the control field
        /// stays Run, and closes the handle when it stops.
        /// </summary>
        private void ReadUSB_DataStream()
        {
            USBFileWrite = tUSBCmds.eUSBFileStatus.Free;
            iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            uiBytesReadRequest = 128;
            uiBytesSucceed = 0;
            sTemp = "  ";
            byte[] bInUsb;
            byte[] bUsbData = new byte[90000];
            uiNumBytesInQueue = 0;
            uiQueueStatus = 0;
            sUsbMiles = "100";
            while (UsbDatastreamControl == eUSBDataLogControl.Run)
            {
                sUsbMiles = "110";
                SIUSBXP.SI_CheckRXQueue(hUsbDevice, ref uiNumBytesInQueue, ref uiQueueStatus);
                // Nothing is read until at least 8 bytes are queued; smaller amounts wait for a
                // later poll.
                if (uiNumBytesInQueue >= 8)
                {
                    // The buffer has 10 bytes more than the queued count, and Write sends the
                    // whole array. Each chunk in the file is therefore followed by those spare
                    // bytes, left zero unless the read filled them, which the file reader skips
                    // while it looks for '['.
                    bInUsb = new byte[uiNumBytesInQueue + 10];
                    iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bInUsb, uiNumBytesInQueue, ref uiBytesSucceed, IntPtr.Zero);
                    sUsbMiles = "200";
                    // USBFileRead and USBFileWrite form a handshake. The writer waits while the
                    // file reader holds the stream, then marks it busy for the length of one
                    // Write. The lock makes each side's wait and mark one step.
                    lock (oUsbFileLock)
                    {
                        while (USBFileRead == eUSBFileStatus.Busy)
                            System.Threading.Thread.Sleep(2);
                        USBFileWrite = eUSBFileStatus.Busy;
                    }
                    sUsbMiles = "210";
                    bwUSBData.Write(bInUsb);
                    USBFileWrite = eUSBFileStatus.Free;
                }

            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
        }

        /// <summary>
        /// Runs on its own thread from CmdOpen. It walks UsbIn.bin from iRdPos, skips bytes until
        /// '[', collects bytes through ']' into bLine, and stores each finished frame in
        /// sUsbInLines. Every single-byte read takes the busy handshake with the writer, and the
        /// frame state (bChar, bLine, i, iRdPos) carries over between passes.
        /// </summary>
        private void ReadUSB_FileStream()
        {
            byte bChar = 0;
            byte[] bLine = new byte[900];
            int iRdPos = 0;
            int i = 0;
            string sCurData = "";
            string sGood = "";
            USBFileRead = eUSBFileStatus.Free;
            sFileMiles = "100";
            while (!(UsbFilestreamControl == eUSBDataLogControl.Quit))
            {
                sFileMiles = "110";
                // Collection stops once 2000 lines are stored. After that the outer loop keeps
                // checking the control field until Quit.
                while (((UsbFilestreamControl == eUSBDataLogControl.Run) || (UsbFilestreamControl == eUSBDataLogControl.Pause)) && (iUSBLineNum < 2000))
                {
                    sFileMiles = "120 " + Convert.ToString(brUSBData.BaseStream.Length) + ":" + Convert.ToString(iRdPos);
                    while ((brUSBData.BaseStream.Length > iRdPos) && (bChar != 91))    // '['
                    {
                        sFileMiles = "130";
                        lock (oUsbFileLock)
                        {
                            while (USBFileWrite == eUSBFileStatus.Busy)
                                System.Threading.Thread.Sleep(2);
                            USBFileRead = eUSBFileStatus.Busy;
                        }
                        // The read position is set explicitly before each byte, because the
                        // writer's appends keep moving the shared Position.
                        brUSBData.BaseStream.Position = iRdPos;
                        try
                        {
                            bChar = brUSBData.ReadByte();
                        }
                        catch (Exception)
                        {
                            // If ReadByte throws, this decrement cancels the increment below, so
                            // the same position is tried again on the next pass.
                            iRdPos--;
                        }
                        // Moving Position back to the end before releasing the flag keeps the
                        // writer's next Write appending, instead of overwriting bytes that have
                        // not been read yet.
                        brUSBData.BaseStream.Position = brUSBData.BaseStream.Length;
                        USBFileRead = eUSBFileStatus.Free;
                        iRdPos++;

                    }
                    sFileMiles = "160";
                    if (bChar == 91)
                    {
                        bLine[i++] = bChar;
                        while ((brUSBData.BaseStream.Length > iRdPos) && (bChar != 93))     // ']'
                        {
                            lock (oUsbFileLock)
                            {
                                while (USBFileWrite == eUSBFileStatus.Busy)
                                    System.Threading.Thread.Sleep(2);
                                USBFileRead = eUSBFileStatus.Busy;
                            }
                            brUSBData.BaseStream.Position = iRdPos;
                            try
                            {
                                bChar = brUSBData.ReadByte();
                            }
                            catch (Exception)
                            {
                                iRdPos--;
                            }
                            brUSBData.BaseStream.Position = brUSBData.BaseStream.Length;
                            USBFileRead = eUSBFileStatus.Free;
                            iRdPos++;
                            bLine[i] = bChar;
                            i++;
                            // A frame longer than 875 bytes has its collected part moved into the
                            // local sCurData, and bLine starts over, so the stored line keeps only
                            // the bytes after that point.
                            if (i > 875)
                            {
                                sGood = System.Text.Encoding.UTF7.GetString(bLine);
                                if (sGood != "")
                                {
                                    sCurData += System.Text.Encoding.UTF7.GetString(bLine);
                                }
                                bLine = new byte[900];
                                i = 0;
                            }
                        }
                        if (bChar == 93)    // ']'
                        {
                            try
                            {
                                // UTF-7 decodes the whole 900-byte buffer, so the unused zero
                                // bytes become trailing '\0' characters that are kept in the
                                // stored line.
                                sUsbInLines[iUSBLineNum++] = System.Text.Encoding.UTF7.GetString(bLine);
                            }
                            catch (Exception et)
                            {
                                sGood = et.Message;
                                sUsbInLines = new string[2000];
                                iUSBLineNum = 0;
                            }
                            bLine = new byte[900];
                            i = 0;
                        }
                        bChar = 0;
                    }
                    // A Pause request is answered with Idle after one pass. Idle fails the inner
                    // loop's test, so collection halts until the field is set back to Run.
                    if (UsbFilestreamControl == eUSBDataLogControl.Pause) { UsbFilestreamControl = eUSBDataLogControl.Idle; }
                }
                if (UsbFilestreamControl == eUSBDataLogControl.Pause) { UsbFilestreamControl = eUSBDataLogControl.Idle; }
            }
        }

        /// <summary>
        /// Reads one reply frame from the handle that is already open, one byte at a time. Bytes
        /// before '[' are skipped, and _CurData gets everything through the matching ']'. It closes
        /// the handle before returning, and returns 1 if the last SIUSBXP call failed, otherwise 0.
        /// </summary>
        public int ReadData(out string _CurData)
        {

            byte bChar = 0;
            string x;
            string[] s;
            int i = 0;
            uint uiMaxBytesReadRequest = 128 + 2 + 2;
            uiBytesReadRequest = 128;
            uiBytesSucceed = 0;
            sTemp = "  ";
            byte[] bInUsb = new byte[uiMaxBytesReadRequest];
            byte[] bLine = new byte[900];

            _CurData = "";

            uiNumBytesInQueue = 0;
            uiQueueStatus = 0;
            SIUSBXP.SI_CheckRXQueue(hUsbDevice, ref uiNumBytesInQueue, ref uiQueueStatus);

            bChar = 0;
            // Both loops run only while iUsbStatus is 0, so a failed call just before this method
            // skips the reads and returns 1. A read that gets no byte sets a nonzero status, which
            // also ends the loop.
            while (bChar != 91 && iUsbStatus == 0)  // '['
            {
                iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bInUsb, 1, ref uiBytesSucceed, IntPtr.Zero);
                bLine[i++] = (bChar = bInUsb[0]);
                if (i > 875)
                {
                    _CurData += System.Text.Encoding.UTF7.GetString(bLine);
                    i = 0;
                }
            }
            _CurData = System.Text.Encoding.UTF7.GetString(bLine);

            // The frame is rebuilt from index 0 with '[' in place, so the frame's own bytes
            // overwrite the skipped bytes that came before it.
            i = 1;
            bLine[0] = 91;
            while (bChar != 93 && iUsbStatus == 0)  // ']'
            {
                iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bInUsb, 1, ref uiBytesSucceed, IntPtr.Zero);
                bLine[i++] = (bChar = bInUsb[0]);
                if (i > 875)
                {
                    _CurData += System.Text.Encoding.UTF7.GetString(bLine);
                    i = 0;
                }
            }
            _CurData = System.Text.Encoding.UTF7.GetString(bLine);
            // Decoding covers the whole 900-byte buffer; removing '\0' drops the unused zero bytes
            // at the end.
            _CurData = _CurData.Replace("\0", "");
            sTemp = _CurData.Substring(0, 1);
            // bLine[0] is set to '[' above, so this branch is reached when a frame ran past 875
            // bytes and index 0 was written again after the wrap.
            if (sTemp != "[")
            {
                bChar = 0;
                if (sTemp != "]")
                {
                    s = _CurData.Split(']');
                    if (s.Length > 1)
                    {
                        x = s[1];
                        s = _CurData.Split(',');
                        while (s[0].Length < 30)
                        {
                            s[0] = " " + s[0];
                        }
                        // After padding to 30 characters, the first comma field is stripped up to
                        // and including its first '['. For example "    xx[AB" becomes "AB".
                        if (s[0].Contains("["))
                        {
                            i = 0;
                            while (i < s[0].Length)
                            {
                                sTemp = s[0].Substring(0, 1);
                                if (sTemp == "[")
                                {
                                    i = s[0].Length;
                                }
                                sTemp = s[0].Substring(1, s[0].Length - 1);
                                s[0] = sTemp;
                                i++;
                            }
                        }
                        i = 0;
                        sTemp = "[";
                        // The reply is rebuilt as '[' followed by each comma field and a ','.
                        // Fields "AB" and "12" give "[AB,12,".
                        while (i < s.Length)
                        {
                            sTemp += s[i++] + ",";
                        }
                        _CurData = sTemp;
                        bChar = 93;
                    }
                }
                else
                {
                    sTemp = _CurData;
                }

                // Unless the text was rebuilt or holds "][", single bytes are read up to the next
                // ']'. This consumes the rest of a misaligned reply so that the next read starts
                // on a frame.
                if (sTemp.Contains("]["))
                {
                    bChar = 93;
                }
                i = 0;
                while (bChar != 93 && iUsbStatus == 0)  // ']'
                {
                    iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bInUsb, 1, ref uiBytesSucceed, IntPtr.Zero);
                    bChar = bInUsb[0];
                    bLine[i++] = bChar;
                    if (i > 875)
                    {
                        sTemp += System.Text.Encoding.UTF7.GetString(bLine);
                        i = 0;
                    }
                }
                sTemp += System.Text.Encoding.UTF7.GetString(bLine);
                s = _CurData.Split(']');
                sTemp = s[0];
                sTemp = sTemp.Replace("\0", "");
            }
            // Returns 1 on a USB error, on either path, and 0 otherwise; the handle is closed in
            // both cases.
            if (iUsbStatus != 0)
            {
                iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                return (1);
            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
            return (0);
        }

        /// <summary>
        /// Drains whatever is queued on the current handle. It stops when the queue is empty, or
        /// when a read does not change the queued count, which keeps a steadily refilling queue
        /// from looping forever. It closes the handle at the end, so callers must open the device
        /// again before writing.
        /// </summary>
        public void FlushUsbBuffer()
        {
            uint uiLastNumBytesInQueue = 0;
            SIUSBXP.SI_CheckRXQueue(hUsbDevice, ref uiNumBytesInQueue, ref uiQueueStatus);
            while (uiNumBytesInQueue != 0)
            {
                uiLastNumBytesInQueue = uiNumBytesInQueue;
                bInBuf = new byte[uiNumBytesInQueue];

                sMiles = "120";
                iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bInBuf, uiNumBytesInQueue, ref uiBytesSucceed, IntPtr.Zero);
                SIUSBXP.SI_CheckRXQueue(hUsbDevice, ref uiNumBytesInQueue, ref uiQueueStatus);
                if (uiLastNumBytesInQueue == uiNumBytesInQueue)
                {
                    uiNumBytesInQueue = 0;
                }
            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
        }

        /// <summary>
        /// Sends "[_Cmd]" on a freshly opened handle unless _sendCmd is false, then reads one reply
        /// frame through ReadData. Error is reset on entry and then set to SendingCommand when the
        /// open or write fails, or to RequestingDataLine when the read fails. Without a send,
        /// ReadData uses whatever hUsbDevice holds.
        /// </summary>
        public string SendOutCmdRecResponse(bool _sendCmd, byte _Cmd)
        {
            uint uiBytesWritten = 0;
            byte[] bCmdString = new byte[ciCmdStringSz];
            string sData = " ";
            // The default return is a long run of spaces. An early failure therefore still gives
            // callers a string they can cut at fixed columns without an exception.
            sData = "                                                                                                                                                                                                ";
            Error = tData.eError.None;
            if (_sendCmd)
            {
                sMiles = "110";
                uiNumBytesInQueue = 0;
                uiQueueStatus = 0;
                iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
                iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
                // A failed first open is tried once more, because FlushUsbBuffer below reads from
                // this handle.
                if (iUsbStatus != 0)
                {
                    iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
                }
                // FlushUsbBuffer discards stale bytes so that the reply read next belongs to this
                // command. It closes the handle, which is why the device is opened again before
                // the write.
                FlushUsbBuffer();
                //Make byte array to be sent
                bCmdString[0] = 91; //'['
                bCmdString[1] = _Cmd;
                bCmdString[2] = 93; //']'
                iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
                iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
                // A negative handle value means that this open failed. The method tries once to
                // close the last handle that worked and reopen; if the handle is still negative it
                // marks the device disconnected and returns the blank default.
                if ((int)hUsbDevice < 0)
                {
                    Error = tData.eError.SendingCommand;
                    hUsbDevice = hUsbDeviceOld;
                    iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                    iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
                    if ((int)hUsbDevice < 0)
                    {
                        Device.fConnected = false;
                        Error = tData.eError.SendingCommand;
                        return (sData);
                    }
                }

                iUsbStatus = SIUSBXP.SI_Write(hUsbDevice, bCmdString, ciCmdStringSz, ref uiBytesWritten, IntPtr.Zero);
                if (uiBytesWritten != ciCmdStringSz || iUsbStatus != 0)
                {
                    iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                    Error = tData.eError.SendingCommand;
                    return (sData);
                }
                // Remembers this handle as the last one that completed a write, for the fallback
                // above.
                hUsbDeviceOld = hUsbDevice;
            }

            if (ReadData(out sData) > 0)
            {
                Error = tData.eError.RequestingDataLine;
            }
            return (sData);
        }

        /// <summary>
        /// Starts an upload. It counts whole 48-byte packets, copies the first 48 bytes of
        /// binUploadStream into an "[F...]" frame, writes it and waits for an acknowledgment. At
        /// least 48 bytes must remain in the stream, otherwise ReadByte throws
        /// EndOfStreamException.
        /// </summary>
        public void SendFirstPkt()
        {
            byte[] bCmdString;
            int p;

            MsgStatus = tUSBCmds.eMsgStatus.Busy;
            lBytesLeft = binUploadStream.BaseStream.Length;
            // Integer division. A 200-byte file gives 4: this packet and 3 inside packets send 192
            // bytes, leaving 8 for SendLastPkt. A 192-byte file also gives 4, and the last packet
            // then carries no data bytes.
            iPacketNum = (int)(lBytesLeft / ciDspPktSz);
            iPacketsSent = 0;
            bCmdString = new byte[58];
            bCmdString[0] = 91; //'['
            bCmdString[1] = 70; //'F'
            for (p = 0; p < ciDspPktSz; p++)
            {
                bCmdString[2 + p] = binUploadStream.ReadByte();
                lBytesLeft--;
            }
            // The closing ']' sits at index 50, after the 48 data bytes at indices 2-49.
            bCmdString[50] = 93; //']'
            uiBytesSucceed = 0;

            iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            // Only 51 bytes of the 58-byte array are written, ending with the ']' at index 50.
            iUsbStatus = SIUSBXP.SI_Write(hUsbDevice, bCmdString, ciDspPktSz + ciCmdStringSz, ref uiBytesSucceed, IntPtr.Zero);
            if (uiBytesSucceed != ciDspPktSz + ciCmdStringSz || iUsbStatus != 0)
            {
                MsgStatus = tUSBCmds.eMsgStatus.Fail;
            }
            else
            {
                while (!GetAck()) ;
                // Success is set only after GetAck has returned true, which it does once an
                // acknowledgment containing 'A' arrives. GetAck opens and closes its own handle in
                // hUsbDevice.
                MsgStatus = tUSBCmds.eMsgStatus.Success;
                iPacketsSent = 1;
            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
        }

        /// <summary>
        /// Sends the middle packets as "[M...]" frames, iPacketNum - 1 of them, continuing from
        /// where SendFirstPkt left the stream. Each packet waits for an acknowledgment. A failed
        /// write marks Fail but does not stop the loop, so later packets are still sent.
        /// </summary>
        public void SendInsidePkts()
        {
            byte[] bCmdString;
            int p, i;
            int iPktsLeft = iPacketNum - 1;
            MsgStatus = tUSBCmds.eMsgStatus.Busy;

            bCmdString = new byte[58];
            bCmdString[0] = 91; //'['
            bCmdString[1] = (byte)'M';
            iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            for (i = 0; i < iPktsLeft; i++)
            {
                for (p = 0; p < ciDspPktSz; p++)
                {
                    bCmdString[2 + p] = binUploadStream.ReadByte();
                    lBytesLeft--;
                }
                bCmdString[50] = 93; //']'
                uiBytesSucceed = 0;

                iUsbStatus = SIUSBXP.SI_Write(hUsbDevice, bCmdString, ciDspPktSz + ciCmdStringSz, ref uiBytesSucceed, IntPtr.Zero);
                if (uiBytesSucceed != ciDspPktSz + ciCmdStringSz || iUsbStatus != 0)
                {
                    MsgStatus = tUSBCmds.eMsgStatus.Fail;
                }
                else
                {
                    while (!GetAck()) ;
                    // GetAck closed the handle; the next packet needs it open.
                    iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
                    iPacketsSent++;
                }
            }
            if (MsgStatus != tUSBCmds.eMsgStatus.Fail)
                MsgStatus = tUSBCmds.eMsgStatus.Success;
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
        }

        /// <summary>
        /// Sends the bytes left after the first and inside packets in one "[E...]" frame. It then
        /// waits for four acknowledgments in turn.
        /// </summary>
        public void SendLastPkt()
        {
            byte[] bCmdString;
            int p;

            MsgStatus = tUSBCmds.eMsgStatus.Busy;
            bCmdString = new byte[58];
            bCmdString[0] = 91; //'['
            bCmdString[1] = 69; //'E'

            p = 0;
            // After the other two steps, fewer than 48 bytes remain. They fill indices 2 and up,
            // and the unused data bytes stay zero because the array is new.
            while (lBytesLeft > 0)
            {
                bCmdString[2 + p] = binUploadStream.ReadByte();
                lBytesLeft--;
                p++;
            }
            bCmdString[50] = 93; //']'

            iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            iUsbStatus = SIUSBXP.SI_Write(hUsbDevice, bCmdString, ciDspPktSz + ciCmdStringSz, ref uiBytesSucceed, IntPtr.Zero);
            if (uiBytesSucceed != ciDspPktSz + ciCmdStringSz || iUsbStatus != 0)
            {
                MsgStatus = tUSBCmds.eMsgStatus.Fail;
            }
            else
            {
                while (!GetAck()) ;
                iPacketsSent++;
                // Three further acknowledgments are expected after the one for the data. MsgStatus
                // moves through Blue, Yellow and Reset to Success, so code polling it during the
                // call can see how many have arrived.
                MsgStatus = tUSBCmds.eMsgStatus.Blue;
                while (!GetAck()) ;
                MsgStatus = tUSBCmds.eMsgStatus.Yellow;
                while (!GetAck()) ;
                MsgStatus = tUSBCmds.eMsgStatus.Reset;
                while (!GetAck()) ;
                MsgStatus = tUSBCmds.eMsgStatus.Success;
            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
        }

        /// <summary>
        /// Writes a caller-built buffer on a fresh handle with a 10-second read timeout and closes
        /// it. Returns 0 when every byte was written, otherwise 1.
        /// </summary>
        public int SendTime(byte[] _IOBuf, uint _BytesToWrite)
        {
            uint uiBytesWritten = 0;

            iUsbStatus = SIUSBXP.SI_SetTimeouts(10000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            iUsbStatus = SIUSBXP.SI_Write(hUsbDevice, _IOBuf, _BytesToWrite, ref uiBytesWritten, IntPtr.Zero);
            if (uiBytesWritten != _BytesToWrite || iUsbStatus != 0)
            {
                iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                return (1);
            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
            return (0);
        }

        /// <summary>
        /// Waits for a framed device reply and cuts out the device time, date, temperature and
        /// pressure, paired with the PC's clock in local time or UTC. Returns 1 when sending [c]
        /// fails during a retry, otherwise 0, even if the reply was too short to fill the device
        /// fields.
        /// </summary>
        public int TimeRead(out string _DeviceTime, out string _DeviceDate, out string _PcTime, out string _PcDate, out string _DeviceTemp, out string _DevicePress, bool _LocalTime)
        {
            uint uiBytesInMax = (128 + 2 + 2);
            string sRecDataLine = "                                       ";
            byte[] bIn = new byte[uiBytesInMax];
            uiBytesSucceed = 0;
            sTemp = "";

            // The read requests 128 bytes, 4 fewer than the 132-byte buffer.
            uiBytesReadRequest = uiBytesInMax - 4;
            _DeviceTime = "";
            _DeviceDate = "";
            _DeviceTemp = "";
            _DevicePress = "";
            if (_LocalTime)
            {
                _PcTime = DateTimeOffset.Now.LocalDateTime.ToString("HH:mm:ss");
                _PcDate = DateTimeOffset.Now.LocalDateTime.ToString("MM/dd/yy");
            }
            else
            {
                _PcTime = DateTimeOffset.Now.UtcDateTime.ToString("HH:mm:ss");
                _PcDate = DateTimeOffset.Now.UtcDateTime.ToString("MM/dd/yy");
            }
            iUsbStatus = SIUSBXP.SI_SetTimeouts(10000, 10000);
            iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
            // Reads repeat until the decoded text begins with '['. The loop has no limit of its
            // own and ends only through that match or a failed [c] send.
            Thread.Sleep(500);
            while (sTemp != "[")   // != [
            {
                uiNumBytesInQueue = 0;
                uiQueueStatus = 0;
                iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bIn, uiBytesReadRequest, ref uiBytesSucceed, IntPtr.Zero);
                if (uiBytesSucceed != uiBytesReadRequest || iUsbStatus != 0)
                {
                    // A zero or -1 handle means the open did not give a usable handle, so the
                    // device is closed and opened again with the shorter timeout before [c] is
                    // sent. CmdSendOneByteCommand opens and closes the device itself.
                    if (hUsbDevice == IntPtr.Zero || hUsbDevice == (IntPtr)(-1))
                    {
                        iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                        Thread.Sleep(500);
                        iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
                        iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
                        Thread.Sleep(500);
                    }
                    if (CmdSendOneByteCommand((byte)'c') > 0)
                    {
                        iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                        return (1);
                    }
                }
                sRecDataLine = System.Text.Encoding.UTF7.GetString(bIn);
                sTemp = sRecDataLine.Substring(0, 1);
                // On a misaligned reply, single bytes are read until one is ']' so that the next
                // 128-byte read starts on a frame. If that fails, the device is reopened and [c]
                // is sent again.
                if (sTemp != "[")
                {
                    //Pick out packet.
                    while (bIn[0] != 93 && iUsbStatus == 0)
                    {
                        iUsbStatus = SIUSBXP.SI_Read(hUsbDevice, bIn, 1, ref uiBytesSucceed, IntPtr.Zero);
                    }
                    if (iUsbStatus != 0)
                    {
                        iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                        Thread.Sleep(500);
                        iUsbStatus = SIUSBXP.SI_SetTimeouts(5000, 10000);
                        iUsbStatus = SIUSBXP.SI_Open(Device.uiSelectedDeviceIdx, ref hUsbDevice);
                        Thread.Sleep(500);
                        if (CmdSendOneByteCommand((byte)'c') > 0)
                        {
                            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
                            return (1);
                        }
                    }
                }
            }
            if (sRecDataLine.Length > 105)
            {
                sSplit = sRecDataLine.Split(',');
                _DeviceTime = sRecDataLine.Substring(49, 8);
                _DeviceDate = sRecDataLine.Substring(38, 6) + sRecDataLine.Substring(46, 2);
                // If the reply has at least 10 comma fields, temperature and pressure are fields 8
                // and 9. Otherwise only a fixed-column temperature (91-95) is taken.
                if (sSplit.Length > 9)
                {
                    _DeviceTemp = sSplit[8];
                    _DevicePress = sSplit[9];
                }
                else
                {
                    _DeviceTemp = sRecDataLine.Substring(91, 5);
                }
            }
            // The PC time is taken again here, so the returned PC time matches the moment the
            // device reply arrived, not the moment the method was entered.
            if (_LocalTime)
            {
                _PcTime = DateTimeOffset.Now.LocalDateTime.ToString("HH:mm:ss");
                _PcDate = DateTimeOffset.Now.LocalDateTime.ToString("MM/dd/yy");
            }
            else
            {
                _PcTime = DateTimeOffset.Now.UtcDateTime.ToString("HH:mm:ss");
                _PcDate = DateTimeOffset.Now.UtcDateTime.ToString("MM/dd/yy");
            }
            iUsbStatus = SIUSBXP.SI_Close(hUsbDevice);
            return (0);
        }
        #endregion
    }
}
