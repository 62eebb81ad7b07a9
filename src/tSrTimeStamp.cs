/*
 * Holds one point in time both as text fields and as a DateTime. The default constructor fills
 * them from fixed text values, while the string constructor cuts fields from fixed character
 * positions, converts each to a number and builds the DateTime. Any failure in the string
 * constructor is shown in a message box instead of being thrown.
 */
using System;
using System.Windows.Forms;

namespace GALVEFEN.WinSonicRec
{
    //========== tSrTimeStamp Class ==========//
    // This structure/class contains time stamp
    //   information for a given instance of time

    public class tSrTimeStamp

    {

        public tSrTimeStamp()
        {
            sDay = "01";
            sHr = "00";
            sMin = "00";
            sMon = "01";
            sSec = "00";
            sYr = "2000";
            iDay = Convert.ToInt16(sDay);
            iHr = Convert.ToInt16(sHr);
            iMin = Convert.ToInt16(sMin);
            iMon = Convert.ToInt16(sMon);
            iSec = Convert.ToInt16(sSec);
            iYr = Convert.ToInt16(sYr);
            dtDateTime = new DateTime(iYr, iMon, iDay, iHr, iMin, iSec);
        }

        public tSrTimeStamp(string _datetimestamp)
        {
            try
            {
                sDateTimeStamp = _datetimestamp;
                // Fields are read by position: month 1-2, day 4-5, year 7-10, hour 12-13, minute
                // 15-16, second 18-19, so the input needs at least 20 characters.
                sDay = sDateTimeStamp.Substring(4, 2);
                sHr = sDateTimeStamp.Substring(12, 2);
                sMin = sDateTimeStamp.Substring(15, 2);
                sMon = sDateTimeStamp.Substring(1, 2);
                sSec = sDateTimeStamp.Substring(18, 2);
                sYr = sDateTimeStamp.Substring(7, 4);

                iDay = Convert.ToInt16(sDay);
                iHr = Convert.ToInt16(sHr);
                iMin = Convert.ToInt16(sMin);
                iMon = Convert.ToInt16(sMon);
                iSec = Convert.ToInt16(sSec);
                iYr = Convert.ToInt16(sYr);
                // Invalid combinations, such as month 13 or day 31 in April, throw here and reach
                // the catch.
                dtDateTime = new DateTime(iYr, iMon, iDay, iHr, iMin, iSec);
            }

            catch (Exception e)
            {
                // After an error, fields not yet set stay null or zero and dtDateTime keeps the
                // DateTime default.
                MessageBox.Show("Error tSrTimeStamp 20000100: " + e.Message, 
                                                 "GALVEFEN Trident Receiver SR Series Status Box");
            }
        }

        /// <summary>
        /// The numeric parts are only kept internally; callers see the strings and dtDateTime.
        /// </summary>
        private int iDay, iHr, iMin, iMon, iSec, iYr;

        public string sDay, sHr, sMin, sMon, sSec, sYr;
        public string sDateTimeStamp;
        public DateTime dtDateTime;
    } // End of tSrTimeStamp class
} // End of namespace
