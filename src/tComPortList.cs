using System.IO.Ports;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// The machine's serial ports, listed when the object is made, and the port picked from them.
    /// </summary>
    public class tComPortList
    {
        public string[] strComPorts;
        public decimal decNumSerialPortsAvailable;
        public int iSelectedComPort;
        public string strLastPortUsed;
        public string strSelectedComPort;

        public tComPortList()
        {
            strComPorts = SerialPort.GetPortNames();
            decNumSerialPortsAvailable = strComPorts.Length;
        }
    }
}
