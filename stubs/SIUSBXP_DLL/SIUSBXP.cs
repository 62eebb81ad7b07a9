// Stand-in for the USBXpress driver (SIUSBXP_DLL) and the receiver behind it; no real device is
// reached. It plays one receiver from the text file named by the environment variable
// SIUSBXP_RECEIVER: line 1 is device 0's product string (its serial number), every other line is
// a command letter, one space and one reply frame. A write whose byte after '[' is a letter
// queues that letter's replies in file order; every byte written is appended to
// SIUSBXP_RECEIVER + ".sent". With no variable or no file there is no device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace SIUSBXP_DLL
{
    public static class SIUSBXP
    {
        const int SI_SUCCESS = 0x00;
        const int SI_DEVICE_NOT_FOUND = 0xFF;
        const int SI_READ_ERROR = 0x03;

        static readonly Queue<byte> qReply = new Queue<byte>();

        static string[] ReceiverLines()
        {
            string sFile = Environment.GetEnvironmentVariable("SIUSBXP_RECEIVER");
            if (string.IsNullOrEmpty(sFile) || !File.Exists(sFile)) return new string[0];
            return File.ReadAllLines(sFile, Encoding.ASCII);
        }

        public static int SI_GetNumDevices(ref uint _NumDevices)
        {
            _NumDevices = ReceiverLines().Length > 0 ? 1u : 0u;
            return _NumDevices > 0 ? SI_SUCCESS : SI_DEVICE_NOT_FOUND;
        }

        public static int SI_GetProductString(uint _DeviceNum, StringBuilder _ProductString, uint _Options)
        {
            string[] sLines = ReceiverLines();
            if (_DeviceNum != 0 || sLines.Length == 0) return SI_DEVICE_NOT_FOUND;
            _ProductString.Clear().Append(sLines[0]);
            return SI_SUCCESS;
        }

        public static int SI_Open(uint _DeviceNum, ref IntPtr _Handle)
        {
            if (_DeviceNum != 0 || ReceiverLines().Length == 0)
            {
                _Handle = (IntPtr)(-1);
                return SI_DEVICE_NOT_FOUND;
            }
            _Handle = (IntPtr)1;
            return SI_SUCCESS;
        }

        public static int SI_Close(IntPtr _Handle)
        {
            return SI_SUCCESS;
        }

        public static int SI_SetTimeouts(uint _ReadTimeout, uint _WriteTimeout)
        {
            return SI_SUCCESS;
        }

        public static int SI_Write(IntPtr _Handle, byte[] _Buffer, uint _BytesToWrite, ref uint _BytesWritten, IntPtr _Overlapped)
        {
            string[] sLines = ReceiverLines();
            _BytesWritten = 0;
            if (_Handle != (IntPtr)1 || sLines.Length == 0) return SI_DEVICE_NOT_FOUND;
            byte[] bSent = _Buffer.Take((int)_BytesToWrite).ToArray();
            using (FileStream fsSent = new FileStream(Environment.GetEnvironmentVariable("SIUSBXP_RECEIVER") + ".sent", FileMode.Append))
                fsSent.Write(bSent, 0, bSent.Length);
            if (bSent.Length > 1 && bSent[0] == '[' && char.IsLetter((char)bSent[1]))
            {
                string sCmd = ((char)bSent[1]).ToString() + " ";
                lock (qReply)
                    foreach (string sLine in sLines.Skip(1).Where(l => l.StartsWith(sCmd, StringComparison.Ordinal)))
                        foreach (byte b in Encoding.ASCII.GetBytes(sLine.Substring(2)))
                            qReply.Enqueue(b);
            }
            _BytesWritten = (uint)bSent.Length;
            return SI_SUCCESS;
        }

        public static int SI_Read(IntPtr _Handle, byte[] _Buffer, uint _BytesToRead, ref uint _BytesReturned, IntPtr _Overlapped)
        {
            _BytesReturned = 0;
            lock (qReply)
            {
                if (qReply.Count == 0) return SI_READ_ERROR;
                while (_BytesReturned < _BytesToRead && _BytesReturned < _Buffer.Length && qReply.Count > 0)
                    _Buffer[_BytesReturned++] = qReply.Dequeue();
            }
            return SI_SUCCESS;
        }

        public static int SI_CheckRXQueue(IntPtr _Handle, ref uint _NumBytesInQueue, ref uint _QueueStatus)
        {
            lock (qReply) _NumBytesInQueue = (uint)qReply.Count;
            _QueueStatus = _NumBytesInQueue > 0 ? 2u : 0u;
            if (_NumBytesInQueue == 0) Thread.Sleep(5);
            return SI_SUCCESS;
        }
    }
}
