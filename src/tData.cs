/*
 * Collects the fixed byte lengths of a receiver's replies, error codes for each retrieval step,
 * and records for a header, a detection line and a statistics block. Every value in these records,
 * dates and numbers included, is held as text, except the firmware number, the sensor flag and the
 * error codes. The constructor fills the private Header with placeholder text so no string field
 * there starts null; the other structs get no defaults.
 */
using System.Data.SqlClient;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// This class is used to store the key retrieved data
    /// </summary>
    public class tData
    {
        /// <summary>
        /// ACK length in bytes
        /// </summary>
        public const int ciAckSz = 6;
        /// <summary>
        /// Data line length in bytes
        /// </summary>
        public const int ciDataLineSz = 128;
        /// <summary>
        /// Serial Number length in bytes
        /// </summary>
        public const int ciSerialNumSz = 8;
        /// <summary>
        /// Statistics line length in bytes
        /// </summary>
        public const int ciStatisticsSz = 119;
        /// <summary>
        /// Errors on the retrieval types
        /// </summary>
        public enum eError
        {
            /// <summary>
            /// CorruptConfig is 0, so an Error field that is never assigned, whether in a new
            /// struct or in Header after the constructor, reads as CorruptConfig rather than None.
            /// </summary>
            CorruptConfig = 0,
            RequestingSerialNum = 1,
            ReadingSerialNum_DataOutOfSync = 2,
            RequestingDataLine = 3,
            RequestingDataLine_DataOutOfSync = 4,
            RequestingHeader = 5,
            RequestingHeader_NoIncoming = 6,
            RequestingHeader_DataOutOfSync = 7,
            RequestingStatistics = 8,
            RequestingStatistics_DataOutOfSync = 9,
            RequestingTime = 10,
            ReadingDesiredNum = 11,
            SendingCommand = 12,
            PlacingModemOnline = 13,
            TimeOut = 14,
            TempRetrieval = 15,
            /// <summary>
            /// None is the last value, 16, not the default; code that means no error must assign
            /// it.
            /// </summary>
            None = 16
        }
        /// <summary>
        /// A struct of Header
        /// </summary>
        public struct tHeader
        {
            /// <summary>
            /// Numeric firmware version kept beside its text form sRecFirmwareVer; the constructor
            /// sets it to 0.0.
            /// </summary>
            public double dRecFirmwareVer; //d
            public string sSiteUser; //s
            public string sSiteNodeName; //s
            public string sSiteNodeNumber; //s
            public string sSite; //s
            public string sSerialPrefix; //s
            public string sSerialNumber; //s
            public string sRecFirmwareVer; //s
            public string sDspVer; //s
            public string sFileFormatVer; //s
            public string sRetrievalTime; //s
            public string sRetrievalDate; //s
            public string sPressureOffset;
            public string sTemperatureOffset;
            public string sStorageRate;
            public string sTimeZoneOffset;
            public bool fTakeSensorData;
            public eError Error; //e
        }
        /// <summary>
        /// A struct of DataLine
        /// </summary>
        public struct tDataLine
        {
            public string sFileName;
            public string sSiteName;
            public string sDateTimeLng;
            public string sTagCode;
            public string sTilt;
            public string sBattery;
            public string sTemperature;
            public string sPressure;
            public string sSNR;
            public string sBitPrd;
            public string sThreshold;
            public string sAutoSetDateTimeLng;
        }
        /// <summary>
        /// A struct of Statistics
        /// </summary>
        public struct tStatistics
        {
            public string sSerialNumber;
            public string sStartTime;
            public string sTotNumDetections;
            public string sHrNumDetections;
            public string sError1;
            public string sError2;
            public string sError3;
            public string sError4;
            public string sError5;
            public string sBattUsage;
            public string sDateTimeLng;
            public string sAutoSetDateTimeLng;
            public eError Error;
        }

        /// <summary>
        /// Only this class touches Header; the constructor below is what sets its defaults.
        /// </summary>
        private tHeader Header;


        //----------------------------------------------------------------------------
        #region Constructor to set up struct defaults

        public tData()
        {
            // Set up header defult structure
            Header.dRecFirmwareVer = 0.0;
            // Single spaces rather than empty strings, so any header text field read before being
            // filled yields " ".
            Header.sFileFormatVer = " ";
            Header.sDspVer = " ";
            Header.sRecFirmwareVer = " ";
            Header.sRetrievalDate = " ";
            Header.sRetrievalTime = " ";
            Header.sSerialNumber = " ";
            Header.sSerialPrefix = " ";
            Header.sSiteNodeName = " ";
            Header.sSiteNodeNumber = " ";
            Header.sSiteUser = " ";
            Header.sSite = " ";
            // Offsets start as " 00", a leading space then two zero digits, unlike the
            // single-space text fields.
            Header.sTemperatureOffset = " 00";
            Header.sPressureOffset = " 00";
            Header.sStorageRate = " ";
            Header.sTimeZoneOffset = " ";
            // Sensor data is off by default; Error is not set here and stays at 0, CorruptConfig.
            Header.fTakeSensorData = false;
        }
        #endregion

        //----------------------------------------------------------------------------

    }
}
