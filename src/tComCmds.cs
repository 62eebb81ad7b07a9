namespace GALVEFEN.WinSonicRec {
    using System;
    using System.Globalization;
    using System.IO.Ports;
    using System.Linq;
    using System.Threading;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    /// <summary>
    /// Drives one recorder through a modem on a SerialPort supplied by the caller; this class
    /// neither opens nor closes it. Each Get method writes a bracketed command, reads up to the
    /// next ']' and cuts fields at fixed offsets. Failures are mostly reported through Error rather
    /// than thrown, and every raw reply is appended to sSonicModemResponse.
    /// </summary>
    [SuppressMessage( "Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "tCmd" )]
    public class tComCmds {

        public string sDiag;

        /// <summary>
        /// Response from a the Sonic Modem
        /// </summary>
        public string sSonicModemResponse;

        /// <summary>
        /// Callers check this field after each call; the structs returned on failure still hold
        /// their placeholder values.
        /// </summary>
        public tData.eError Error;

        /// <summary>
        /// Header of the Sonic
        /// </summary>
        public tData.tHeader Header;
        private int iTries;
        private string sSerNum;
        private string sTemp;
        public SerialPort sonicCom;
        private byte[] bCmdString = new byte[3];
        private byte[] bInBuf = new byte[50];

        /// <summary>
        /// Constructor for tComCmds
        /// </summary>
        public tComCmds( SerialPort _Com, string _SerNum ) {
            Error = tData.eError.None;

            // Allow for the Header to be initialized to 0
            Header = new tData.tHeader();
            sonicCom = _Com;
            sSerNum = _SerNum;
            // Only the last two digits are dialled, and leading zeros are dropped: "12345" becomes
            // "45", and "1207" becomes "7". A non-numeric serial throws FormatException from the
            // constructor.
            int numSerNum = Convert.ToInt32( sSerNum );
            numSerNum %= 100;
            sSerNum = Convert.ToString( numSerNum );
        }


        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public tData.tHeader GetHeader() {
            bool notTimedOut = true;
            string sRcvMessage = " ";       // Initialize to valid char.  If init to null, the len param on Substring method freaks out
            string sCmdString;
            string[] stringField = new string[5];

            iTries = 0;
            tData.tHeader tRetHeader = new tData.tHeader() {
                Error = tData.eError.None,
                dRecFirmwareVer = 0,
                sFileFormatVer = " ",
                sDspVer = " ",
                sRecFirmwareVer = " ",
                sRetrievalDate = " ",
                sRetrievalTime = " ",
                sSerialNumber = " ",
                sSerialPrefix = " ",
                sSiteNodeName = " ",
                sSiteNodeNumber = " ",
                sSiteUser = " ",
                sSite = " ",
                sPressureOffset = " 00",
                sTemperatureOffset = " 00",
                sStorageRate = " ",
                sTimeZoneOffset = " ",
                fTakeSensorData = false
            };

            // Read anything in the buffer that is in the buffer and add to string
            sSonicModemResponse += sonicCom.ReadExisting();

            // The timeout applies to each ReadTo and ReadExisting call, so five attempts can take
            // about 75 s.
            sonicCom.ReadTimeout = 15000;
            tRetHeader.sRetrievalTime = DateTime.Now.ToLongTimeString();
            tRetHeader.sRetrievalDate = DateTime.Now.ToShortDateString();
            try {
                // Retry until one reply holds both brackets, up to five attempts. Each attempt
                // sends [O] again.
                while( ( !sRcvMessage.Contains( '[' ) || !sRcvMessage.Contains( ']' ) ) && iTries < 5 ) {
                    sCmdString = "[O]";
                    notTimedOut = true;
                    Error = tData.eError.None;

                    // Retrieve Sonic Unit's HEADER
                    try {
                        sonicCom.Write( sCmdString );                                                  // Send [O]  Request to send Header
                    } catch( TimeoutException ) {
                        Error = tData.eError.TimeOut;
                        notTimedOut = false;
                    }

                    if( notTimedOut ) {
                        try {
                            sRcvMessage = "";                                                       // Init to empty string
                            // ReadTo consumes the ']' but does not return it, so it is added back
                            // for the bracket test and the parsing below.
                            sRcvMessage = sonicCom.ReadTo( "]" ) + "]"; // Search the buffer for a closing bracket
                            sSonicModemResponse += sRcvMessage;
                            if( sRcvMessage == "" ) {
                                Error = tData.eError.RequestingHeader;
                                sRcvMessage = "      ";
                                notTimedOut = false;
                            }
                        } catch( TimeoutException ) {
                            // Sonic modem is not responding
                            // Flush the read buffer and try to send again
                            Error = tData.eError.RequestingHeader;
                            notTimedOut = false;

                            // Read anything in the buffer that is in the buffer
                            sRcvMessage = sonicCom.ReadExisting();
                            sSonicModemResponse += sRcvMessage;
                            if( sRcvMessage == "" ) {
                                Error = tData.eError.RequestingHeader;
                                sRcvMessage = "      ";
                                notTimedOut = false;
                            }
                        }
                    }
                    iTries++;
                }
            } catch( Exception ) {
                Error = tData.eError.RequestingHeader;
                notTimedOut = false;
            }

            // Five replies without both brackets also fail. The failure is reported in this.Error;
            // tRetHeader.Error is still None, so callers must not rely on the returned struct.
            if( !sRcvMessage.Contains( '[' ) || !sRcvMessage.Contains( ']' ) ) {
                Error = tData.eError.RequestingHeader;
            }
            if( Error != tData.eError.None ) {
                return tRetHeader;
            }

            // Get Rid if chars left in buffer in front of '['
            int typeStart = 0;
            // Skip any bytes left ahead of the reply. Both brackets are present here.
            while( sRcvMessage.Substring( typeStart, 1 ) != "[" ) {
                typeStart++;
            }
            int typeEnd = typeStart;
            while( sRcvMessage.Substring( typeEnd, 1 ) != "]" ) {
                typeEnd++;
            }
            // The result starts with '[' and drops ']', so every offset below counts the bracket
            // as index 0. For example, "xx[ABC]" gives typeStart 2, typeEnd 6 and "[ABC".
            sTemp = sRcvMessage.Substring( typeStart, typeEnd - typeStart );
            sRcvMessage = sTemp;

            // Parse the header based on the format described in the protocol guide
            sTemp = sRcvMessage.Substring( 12, 15 );
            // Characters 12 to 26 hold user, node name and node number, separated by commas. Fewer
            // than two commas makes stringField[1] or [2] throw, and nothing here catches that.
            stringField = sTemp.Split( new[] { ',' } );
            tRetHeader.sSiteUser = stringField[0];
            // Five or more parts mark the configuration as corrupt. The flag goes to this.Error,
            // and the header keeps the previous value.
            if( stringField.Length >= 5 ) {
                tRetHeader.Error = Error;
                Error = tData.eError.CorruptConfig;
            }
            tRetHeader.sSiteNodeName = stringField[1];
            tRetHeader.sSiteNodeNumber = stringField[2];

            sTemp = sRcvMessage.Substring( 49, 8 );
            // The site field may be padded with NULs, which would not display, so they become
            // spaces.
            sTemp = sTemp.Replace( "\0", " " );
            tRetHeader.sSite = sTemp;
            // Prefix is at 90 to 91, number at 92 to 94, and firmware text at 95 to 134.
            sTemp = sRcvMessage.Substring( 90, 2 );
            tRetHeader.sSerialPrefix = sTemp;
            sTemp = sRcvMessage.Substring( 92, 3 );
            tRetHeader.sSerialNumber = sTemp;
            sTemp = sRcvMessage.Substring( 95, 40 );
            tRetHeader.sRecFirmwareVer = sTemp;

            // The numeric part is absolute characters 131 to 135, just past the 40 characters
            // above. The invariant culture keeps '.' as the decimal separator on any locale, so
            // "02.10" gives 2.1.
            sTemp = sRcvMessage.Substring( 131, 5 );               // Just Numeric portion should be exactly 5 chars long by definition.
            double dConvert = Convert.ToDouble( sTemp, CultureInfo.InvariantCulture );
            tRetHeader.dRecFirmwareVer = dConvert;
            // The reply must reach index 172 (at least 173 characters from '['). A shorter one
            // throws ArgumentOutOfRangeException to the caller.
            sTemp = sRcvMessage.Substring( 137, 10 );
            tRetHeader.sDspVer = sTemp;
            sTemp = sRcvMessage.Substring( 149, 24 );
            tRetHeader.sFileFormatVer = sTemp;

            return tRetHeader;
        }


        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public tData.tDataLine GetDataLine() {
            bool notTimedOut = true;
            iTries = 0;


            string sCmdString;
            string sRcvMessage;
            tData.tDataLine tRetDataLine;
            tRetDataLine.sBattery = " ";
            tRetDataLine.sBitPrd = " ";
            tRetDataLine.sDateTimeLng = "                   ";
            tRetDataLine.sFileName = " ";
            tRetDataLine.sPressure = " ";
            tRetDataLine.sSiteName = " ";
            tRetDataLine.sSNR = " ";
            tRetDataLine.sTagCode = " ";
            tRetDataLine.sTemperature = " ";
            tRetDataLine.sThreshold = " ";
            tRetDataLine.sTilt = " ";
            tRetDataLine.sAutoSetDateTimeLng = " ";

            iTries = 0;
            // Read anything in the buffer that is in the buffer and add to string; a blank reply
            // makes the loop below send [D].
            sRcvMessage = " ";
            sSonicModemResponse += sonicCom.ReadExisting();

            // Reset so that an error left by an earlier call does not block parsing here.
            Error = tData.eError.None;

            // Now send the [D] cmd
            try {
                sonicCom.ReadTimeout = 12000;
                while( ( !sRcvMessage.Contains( '[' ) || !sRcvMessage.Contains( ']' ) ) && iTries < 5 ) {
                    sCmdString = "[D]";
                    notTimedOut = true;
                    Error = tData.eError.None;

                    // Retrieve Sonic Unit's data line
                    try {
                        sonicCom.Write( sCmdString );                                                  // Send [D]  Request to send Data Line
                    } catch( TimeoutException ) {
                        Error = tData.eError.TimeOut;
                        notTimedOut = false;
                    }

                    if( notTimedOut ) {
                        try {
                            sRcvMessage = "";                                                       // Init to empty string
                            sRcvMessage = sonicCom.ReadTo( "]" ) + "]";                       // Search the buffer for a closing bracket
                            sSonicModemResponse += sRcvMessage;
                            if( sRcvMessage == "" ) {
                                Error = tData.eError.RequestingDataLine;
                                sRcvMessage = "      ";
                                notTimedOut = false;
                            }
                        } catch( TimeoutException ) {
                            // Sonic modem is not responding
                            // Flush the read buffer and try to send again
                            sRcvMessage = sonicCom.ReadExisting();
                            sSonicModemResponse += sRcvMessage;
                            if( sRcvMessage == "" ) {
                                Error = tData.eError.RequestingDataLine;
                                sRcvMessage = "      ";
                                notTimedOut = false;
                            }
                        }
                    }
                    iTries++;
                }
            } catch( Exception ) {
                Error = tData.eError.RequestingDataLine;
                notTimedOut = false;
            }

            if( Error != tData.eError.None ) {
                return tRetDataLine;
            }

            // Get Rid if chars left in buffer in front of '['
            int typeStart = 0;
            while( sRcvMessage.Substring( typeStart, 1 ) != "[" ) {
                typeStart++;
            }
            int typeEnd = typeStart;
            while( sRcvMessage.Substring( typeEnd, 1 ) != "]" ) {
                typeEnd++;
            }
            sTemp = sRcvMessage.Substring( typeStart, typeEnd - typeStart );
            sDiag = sTemp;
            sRcvMessage = sTemp;

            // Offsets count from '[' at 0. The reply must reach index 124.
            sTemp = sRcvMessage.Substring( 27, 9 );
            tRetDataLine.sSiteName = sTemp;
            sTemp = sRcvMessage.Substring( 1, 25 );
            tRetDataLine.sFileName = sTemp;
            // Date joins 6 characters at 38 with 2 at 46 and skips 44 to 45. A space and 15
            // characters at 48 follow, for 24 characters in all.
            sTemp = sRcvMessage.Substring( 38, 6 );
            sTemp += sRcvMessage.Substring( 46, 2 );
            tRetDataLine.sDateTimeLng = sTemp;
            sTemp = sRcvMessage.Substring( 48, 15 );
            tRetDataLine.sDateTimeLng +=" " + sTemp;
            sTemp = sRcvMessage.Substring( 66, 9 );
            tRetDataLine.sTagCode = sTemp;
            sTemp = sRcvMessage.Substring( 76, 5 );
            tRetDataLine.sTilt = sTemp;
            sTemp = sRcvMessage.Substring( 82, 6 );
            tRetDataLine.sBattery = sTemp;
            sTemp = ( sRcvMessage.Substring( 89, 7 ) );
            // A leading '-' keeps the sign in a 7-character field. Otherwise the 5 characters from
            // 90 are taken.
            if (sTemp.Substring(0, 1) != "-") sTemp = sRcvMessage.Substring(90, 5);
            tRetDataLine.sTemperature = sTemp;
            sTemp = sRcvMessage.Substring( 97, 7 );
            tRetDataLine.sPressure = sTemp;
            sTemp = sRcvMessage.Substring( 105, 4 );
            tRetDataLine.sSNR = sTemp;
            sTemp = sRcvMessage.Substring( 111, 9 );
            tRetDataLine.sBitPrd = sTemp;
            sTemp = sRcvMessage.Substring( 122, 3 );
            tRetDataLine.sThreshold = sTemp;
            Error = tData.eError.None;


            return tRetDataLine;
        }

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public void Online() {
            try {
                // Set first so that every early return, whether no CONN or an exception, leaves
                // this error. Only the success path at the end clears it.
                Error = tData.eError.PlacingModemOnline;


                string cmdToSend = "+++";
                sonicCom.WriteLine( cmdToSend );

                // Gives the modem time to act on the escape sequence before the dial command
                // arrives.
                Thread.Sleep(700);

                // Clear the response buffer and set it to a new buffer
                sSonicModemResponse = "";

                // Put the Sonic Modem online
                cmdToSend = "ATD" + sSerNum + "\r";
                sDiag = cmdToSend;
                sonicCom.ReadTimeout = 15000;
                sonicCom.Write( cmdToSend );

                // Up to ten lines, each waiting up to 15 s. "CONN" matches a connect reply. A
                // ReadLine timeout lands in the catch and leaves the error set.
                iTries = 0;
                while( ( !sSonicModemResponse.Contains( "CONN" ) ) && iTries < 10 ) {
                    sSonicModemResponse += sonicCom.ReadLine();
                    iTries++;
                }
                if( !sSonicModemResponse.Contains( "CONN" ) ) {
                    return; 
                }

                sSonicModemResponse += sonicCom.ReadExisting();

            } catch( Exception ) {
                return;
            }

            Error = tData.eError.None;
        }

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public string GetSerialNum()  {
            bool notTimedOut = true;
            string sCmdString;
            // Spaces without brackets make the loop run at least once.
            string sRcvMessage = "                           ";
            try {
                iTries = 0;

                // Read anything in the buffer that is in the buffer and add to string
                sSonicModemResponse += sonicCom.ReadExisting();

                sonicCom.ReadTimeout = 15000;
                while( ( !sRcvMessage.Contains( '[' ) || !sRcvMessage.Contains( ']' ) ) && iTries < 5 ) {
                    sCmdString = "[N]";
                    notTimedOut = true;

                    // Retrieve Sonic Unit's serial num
                    try {
                        sonicCom.Write( sCmdString );
                        // sDiag keeps every [N] sent, including retries.
                        sDiag += sCmdString;
                    } catch( TimeoutException ) {
                        Error = tData.eError.TimeOut;
                        notTimedOut = false;
                    }

                    if( notTimedOut ) {
                        try {
                            sRcvMessage = "";                                                       // Init to empty string
                            sRcvMessage = sonicCom.ReadTo( "]" ) + "]";                       // Search the buffer for a closing bracket
                            sSonicModemResponse += sRcvMessage;
                        } catch( TimeoutException ) {
                            // Read anything in the buffer that is in the buffer
                            sRcvMessage = sonicCom.ReadExisting();
                            sSonicModemResponse += sRcvMessage;
                            if( sRcvMessage == "" ) {
                                Error = tData.eError.RequestingSerialNum;
                                sRcvMessage = "      ";
                                notTimedOut = false;
                            }
                        }
                    }
                    iTries++;
                }
            } catch( Exception ) {
                Error = tData.eError.RequestingSerialNum;
                notTimedOut = false;
            }

            // Gated on notTimedOut, which reflects only the last attempt. For example, "[12345]"
            // returns "12345". On failure the raw or blank text is returned as is.
            if( notTimedOut ) {
                // Get Rid if chars left in buffer in front of '['
                int typeStart = 0;
                while( sRcvMessage.Substring( typeStart, 1 ) != "[" ) {
                    typeStart++;
                }
                typeStart++;            // Advance past "["
                sTemp = sRcvMessage.Substring( typeStart, 5 );
                sRcvMessage = sTemp;
                // Clear out any cited flags
                Error = tData.eError.None;
            }
            return sRcvMessage;
        }

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        public tData.tStatistics GetStatistics() {
            bool notTimedOut = true;
            int iError;
            string sCmdString;


            string sRcvMessage = " ";
            iTries = 0;
            tData.tStatistics tRetStatistics;
            tRetStatistics.Error = tData.eError.None;
            tRetStatistics.sError1 = " ";
            tRetStatistics.sError2 = " ";
            tRetStatistics.sError3 = " ";
            tRetStatistics.sError4 = " ";
            tRetStatistics.sError5 = " ";
            tRetStatistics.sHrNumDetections = " ";
            tRetStatistics.sSerialNumber = " ";
            tRetStatistics.sStartTime = " ";
            tRetStatistics.sTotNumDetections = " ";
            tRetStatistics.sBattUsage = "0";
            tRetStatistics.sDateTimeLng = " ";
            tRetStatistics.sAutoSetDateTimeLng = " ";


            sRcvMessage = " ";

            // Now send the [U] cmd
            try {
                iTries = 0;
                // Read anything in the buffer that is in the buffer and add to string
                sSonicModemResponse += sonicCom.ReadExisting();

                while( ( !sRcvMessage.Contains( '[' ) || !sRcvMessage.Contains( ']' ) ) && iTries < 5 ) {
                    sCmdString = "[U]";
                    notTimedOut = true;
                    Error = tData.eError.None;

                    // Retrieve Sonic Unit's Statistics structure
                    try {
                        sonicCom.Write( sCmdString ); // Send [U]  Request to send Statistics
                    } catch( TimeoutException ) {
                        Error = tData.eError.TimeOut;
                        notTimedOut = false;
                    }

                    if( notTimedOut ) {
                        try {
                            sRcvMessage = "";                       // Init to empty string
                            sRcvMessage = sonicCom.ReadTo( "]" ) + "]";       // Search the buffer for a closing bracket
                            sSonicModemResponse += sRcvMessage;
                            if( sRcvMessage == "" ) {
                                Error = tData.eError.RequestingStatistics;
                                sRcvMessage = "      ";
                                notTimedOut = false;
                            }
                        } catch( TimeoutException ) {
                            // Read anything in the buffer that is in the buffer
                            sRcvMessage = sonicCom.ReadExisting();
                            sSonicModemResponse += sRcvMessage;
                            if( sRcvMessage == "" ) {
                                Error = tData.eError.RequestingStatistics;
                                sRcvMessage = "      ";
                                notTimedOut = false;
                            }
                        }
                    }
                    iTries++;
                }
            } catch( Exception ) {
                Error = tData.eError.RequestingStatistics;
                notTimedOut = false;
            }

            if( Error != tData.eError.None ) {
                return tRetStatistics;
            }
       

            // At this point we've received a complete message from the Sonic
            // Parse the message

            // Get Rid if chars left in buffer in front of '['
            int typeStart = 0;
            while( sRcvMessage.Substring( typeStart, 1 ) != "[" ) {
                typeStart++;
            }
            int typeEnd = typeStart;
            while( sRcvMessage.Substring( typeEnd, 1 ) != "]" ) {
                typeEnd++;
            }
            sTemp = sRcvMessage.Substring( typeStart, typeEnd - typeStart );
            sRcvMessage = sTemp;

            // Start time joins 6 characters at 1 with 11 at 9 and skips 7 to 8.
            sTemp = sRcvMessage.Substring( 1, 6 );
            sTemp += sRcvMessage.Substring( 9, 11 );
            tRetStatistics.sStartTime = sTemp;
            
            sTemp = sRcvMessage.Substring( 21, 10 );
            tRetStatistics.sTotNumDetections = sTemp;
            sTemp = sRcvMessage.Substring( 31, 5 );
            tRetStatistics.sHrNumDetections = sTemp;

            // Each error count is one character offset by 32, so a space means 0 and '#' means 3.
            sTemp = sRcvMessage.Substring( 36, 1 );
            char[] cnum = sTemp.ToCharArray();
            iError = cnum[0] - 32;
            tRetStatistics.sError1 = Convert.ToString( iError );// Subtract 32 for "offset" binary in modem response

            sTemp = sRcvMessage.Substring( 37, 1 );
            cnum = sTemp.ToCharArray();
            iError = cnum[0] - 32;          // Subtract 32 for "offset" binary in modem response
            tRetStatistics.sError2 = Convert.ToString( iError );

            sTemp = sRcvMessage.Substring( 38, 1 );
            cnum = sTemp.ToCharArray();
            iError = cnum[0] - 32;          // Subtract 32 for "offset" binary in modem response
            tRetStatistics.sError3 = Convert.ToString( iError );

            sTemp = sRcvMessage.Substring( 39, 1 );
            cnum = sTemp.ToCharArray();
            iError = cnum[0] - 32;          // Subtract 32 for "offset" binary in modem response
            tRetStatistics.sError4 = Convert.ToString( iError );

            sTemp = sRcvMessage.Substring( 40, 1 );
            cnum = sTemp.ToCharArray();
            iError = cnum[0] - 32;          // Subtract 32 for "offset" binary in modem response
            tRetStatistics.sError5 = Convert.ToString( iError );

            // 6 characters at 41 plus 2 at 49, then a space and 9 characters at 51. The reply must
            // reach index 63.
            sTemp = sRcvMessage.Substring( 41, 6 );
            sTemp +=sRcvMessage.Substring( 49, 2 ) ;
            tRetStatistics.sDateTimeLng = sTemp;
            sTemp = sRcvMessage.Substring( 51, 9 );
            tRetStatistics.sDateTimeLng += " "+sTemp;

            sTemp = sRcvMessage.Substring( 60, 4 );
            // sBattUsage starts as "0", so the result reads "0 " followed by the 4 characters, for
            // example "0 1234".
            tRetStatistics.sBattUsage +=" "+ sTemp;
            
            return tRetStatistics;
        }

        /// <summary>
        /// The reply to ATH is not read here, so it stays in the input buffer for the next read.
        /// </summary>
        public void HangUp() {
            string sData = "ATH\r";
            sonicCom.Write( sData );
        }
    }
}
