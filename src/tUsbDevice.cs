namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// The USB receiver picked in Select Receiver: its product string (shown as the receiver's
    /// serial number), the driver index passed to SI_Open, and whether it is connected.
    /// </summary>
    public struct tUsbDevice
    {
        public string sDeviceId;
        public uint uiSelectedDeviceIdx;
        public bool fConnected;
    }
}
