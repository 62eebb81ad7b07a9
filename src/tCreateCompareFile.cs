/*
 * Lines up tag detections from two to four receiver CSV logs in one table, so that the times at
 * which each file logged the same tag transmission can be subtracted. ProcessFileData drives the
 * run: it reads the files one after another, sends each tag line through ProcessCsvDataLine and
 * each other line through ProcessCsvHdr, and writes partition and single-compare copies of each
 * input, split at every new log and every ciMaxLines passes. ProcessCsvDataLine checks each line
 * against the repeating list of expected tag codes. Rows are seeded from the first file, and later
 * files are matched to those rows within 1.5 seconds through the shared cursor iRowPos. Timestamps
 * become second counts in TallySeconds, which also sets CurDateTime and reads the log start year
 * from CsvHdrIn, so a file's start line must be parsed before its tag lines. The finished table is
 * written as a compare chart CSV next to the first input.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// One instance carries a whole compare run: the constructor fixes the file list and tag codes,
    /// ProcessFileData builds dtTagTable from them, and the status and progress fields are public
    /// but only written inside this class.
    /// </summary>
    class tCreateCompareFile
    {
        //This file finds the differences between 2 or more files, within one second
        //Each file has specific tag codes checked against the list of valid tag codes produced by tTire.vb.
        //Any differences in these files produces a Compare File which is the data base that is written 
        //to the Graphing system, a .csv file used  to import the data into Microsoft Excel.

        public tCreateCompareFile(string[] _CsvFile, tFilter _Filter, string[] _TagCodes, Int32 _fileNum)
        {
            //ctor
            sCompareFiles = new string[_fileNum];
            // The tag code array is held by reference, not copied, and its order is the cycle each
            // file's tag lines are checked against.
            Filter = _Filter;
            // Copies only the first _fileNum paths, so _CsvFile must hold at least that many. The
            // length of sCompareFiles then decides the file count, and fewer than two makes
            // ProcessFileData return at once.
            for (int i = 0; i < _fileNum; i++)
            {
                sCompareFiles[i] = _CsvFile[i];
            }

            // Index 0 of this list has a special role: a placeholder created when the line's code
            // is this first entry gets its time moved back by one filter period.
            sTagCodes = _TagCodes;

            MsgStatus = eMsgStatus.Idle;
            PartStatus = ePartStatus.Idle;
            StatusType = eStatusType.Idle;

            // Log numbering starts at 1. ProcessFileData resets it for each file and raises it
            // when a new log begins inside a file.
            sLogNum = "1";


            // Counter that DataOutCompare raises by one per call.
            iPts = 0;
        }

        #region LocalVariables
        /// <summary>
        /// Row cursor into dtTagTable, shared between calls of ProcessCsvDataLine. For the first
        /// file it marks the row just appended. For later files it is where the forward search for
        /// a match starts and where a matched or inserted row is left. ProcessFileData sets it to 0
        /// before each file.
        /// </summary>
        public int iRowPos = 0;

        /// <summary>
        /// Part counter used in part file names. It restarts at 1 for each file and each new log,
        /// and grows each time the line limit closes a part.
        /// </summary>
        private int iPartNum = 1;

        /// <summary>
        /// Pass count at which a new part file is begun; also the cap for the progress total.
        /// </summary>
        public const int ciMaxLines = 500000;
        /// <summary>
        /// Input paths in compare order. Index 0 is the file whose lines seed the table rows, and
        /// its path also names the compare chart.
        /// </summary>
        public string[] sCompareFiles;
        private string[] sTagCodes;
        /// <summary>
        /// Short start tag built from the latest start line. It is written by ProcessFileData but
        /// never read in this class.
        /// </summary>
        public string sLogStart_Old = " ";
        private DataColumn colDetDateTime;
        private DataColumn colDetNum;
        private DataColumn colDspVer;
        private DataColumn colBitPrd;
        private DataColumn colEstPRI;
        private DataColumn colEventNum;
        private DataColumn colFileFormatVer;
        private DataColumn colFileName;

        private DataColumn colFiltered;
        private DataColumn colFilterType;
        private DataColumn colFirmwareVer;
        private DataColumn colLogStartDate;
        private DataColumn colLogEndDate;
        private DataColumn colMultipath;
        private DataColumn colNominalPRI;
        private DataColumn colPressure;
        private DataColumn colRecSerialNum;
        private DataColumn colSigStr;
        private DataColumn colImportTime;
        private DataColumn colAvePRI;
        private DataColumn colReleaseDate;
        private DataColumn colNotes;
        /// <summary>
        /// The compare table built by DefineCompareDataTbl. It has one row per tag transmission,
        /// and each file's columns are filled as that file is read.
        /// </summary>
        private DataTable dtTagTable;

        /// <summary>
        /// Set as a side effect of each TallySeconds call to the parsed date with whole seconds.
        /// ProcessCsvDataLine reads it right after such a call to stamp a missing tag.
        /// </summary>
        private DateTime CurDateTime;
        /// <summary>
        /// Parsed form of the line being handled. It is rebuilt on each ProcessCsvDataLine call,
        /// and for a missing tag its fields are overwritten with placeholder text.
        /// </summary>
        private tCsvDataIn CsvDataIn;
        /// <summary>
        /// Header values of the file being read, filled by ProcessCsvHdr. TallySeconds and
        /// dLogStartSecs read LogStartDate from it, and the line-limit split copies its fields into
        /// each new part header.
        /// </summary>
        private tCsvHdrIn CsvHdrIn;
        /// <summary>
        /// Supplies tpPrds; the first period is subtracted from the time of a placeholder whose
        /// line code is at list index 0.
        /// </summary>
        private tFilter Filter;



        /// <summary>
        /// Number of files in the run, set before any line is read. ProcessCsvDataLine uses it to
        /// decide which per-file and difference cells exist, so it has to match the count given to
        /// DefineCompareDataTbl.
        /// </summary>
        private Int32 iFilesNumOf;

        /// <summary>
        /// Result of checking one tag line, passed as an int. Found means the line has the expected
        /// code. Missing means the code is elsewhere on the list, so the expected code is taken as
        /// skipped. False means the code is on no entry of the list.
        /// </summary>
        private enum eTagCodeStatus
        {
            Missing,
            Found,
            False
        }

        /// <summary>
        /// Overall progress state. ProcessFileData sets PreparingToCompare, LoadingFile, Complete
        /// and Fail, and DataOutCompare can also set Fail.
        /// </summary>
        public enum eMsgStatus
        {
            NA,
            Idle,
            PartitioningFiles,
            PreparingToCompare,
            LoadingFile,
            WritingDatabase,
            Complete,
            Fail
        }

        /// <summary>
        /// Only Idle and PartSummaryFileBuilt are set here; the latter is set each time the line
        /// limit closes a part.
        /// </summary>
        public enum ePartStatus
        {
            NA,
            Idle,
            RenderingPartSummaryFile,
            PartFileBuilt,
            PartSummaryFileBuilt,
            PartSummaryFileRendered,
            Fail,
        }
        /// <summary>
        /// Set per line: Data_Not_Started while the line's time is before the log start, Normal
        /// once it is at or after it.
        /// </summary>
        public enum eStatusType
        {
            Idle,
            Normal,
            Data_Not_Started
        }

        public eMsgStatus MsgStatus = eMsgStatus.Idle;
        public ePartStatus PartStatus = ePartStatus.Idle;
        public eStatusType StatusType = eStatusType.Idle;

        /// <summary>
        /// Text forms of counters. sFileNum is the 1-based index of the file being read, and
        /// sFilesNumOf is the total number of files.
        /// </summary>
        public string sFileNum;
        public string sFilesNumOf;
        public string sLogNum;
        /// <summary>
        /// Progress marker that many steps overwrite and that error messages append, so a message
        /// shows how far the method got. ProcessFileData and TallySeconds use a local sMiles of
        /// their own instead.
        /// </summary>
        public string sMiles;
        /// <summary>
        /// Part number shown in partition headers. Unlike iPartNum, it is not reset when a new log
        /// starts inside a file, only at the start of each file.
        /// </summary>
        public string sFilePartNum;


        private int iPts;
        private int iRow;

        /// <summary>
        /// Progress counters. lProgressStep counts the lines handled in the current part, and
        /// lTotalSteps is the expected total, capped near ciMaxLines.
        /// </summary>
        public long lProgressStep;
        public long lTotalSteps;

        #endregion


        /// <summary>
        /// With true, releases the table and the column fields. The null-conditional calls pass
        /// over any field that was never assigned.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                dtTagTable?.Dispose();
                colAvePRI?.Dispose();
                colBitPrd?.Dispose();
                colDetDateTime?.Dispose();
                colDetNum?.Dispose();
                colDspVer?.Dispose();
                colEstPRI?.Dispose();
                colEventNum?.Dispose();
                colFileFormatVer?.Dispose();
                colFileName?.Dispose();

                colFiltered?.Dispose();
                colFilterType?.Dispose();
                colFirmwareVer?.Dispose();
                colImportTime?.Dispose();
                colLogEndDate?.Dispose();
                colLogStartDate?.Dispose();
                colMultipath?.Dispose();
                colNominalPRI?.Dispose();
                colNotes?.Dispose();
                colRecSerialNum?.Dispose();
                colReleaseDate?.Dispose();
                colPressure?.Dispose();
                colSigStr?.Dispose();



            }
        }

        /// <summary>
        /// Disposes the managed fields and tells the garbage collector that no finalizer needs to
        /// run for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Puts "0" in place of an empty time-since-last-detection and counts one point. Any
        /// exception is shown in a message box and marks the run as failed.
        /// </summary>
        private void DataOutCompare(tCsvDataIn _DataIn, bool _Filtered, bool _Multipath, string _FilterReason,
             int _DetNum, double _PRI, int _Event, int _NumFiltered, string _OtherPosCode)
        {
            sMiles = "7000";
            try
            {

                sMiles = "7010";

                sMiles = "7130";

                if (_DataIn.TimeSinceLastDet == null || _DataIn.TimeSinceLastDet == "")
                {
                    _DataIn.TimeSinceLastDet = "0";
                }
                if (_Filtered)
                {

                }
                else
                {
                }
                sMiles = "7140";

                sMiles = "7150";

                iPts += 1;


            }
            catch (Exception en)
            {

                MessageBox.Show("Error DataOut 100: " + en.Message + " Miles = " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");
                MsgStatus = eMsgStatus.Fail;
            }
        }





        /// <summary>
        /// Replaces _CompareTbl with a new table. Column order is Tag, DecTime, Prd1, then
        /// Ser/Internal/Time/DecTime per file, then the differences. With 3 files the differences
        /// are 1minus2, 1minus3 and 2minus3. DecTime cells are read with a (double) cast, so every
        /// row-creating path must set DecTime.
        /// </summary>
        public void DefineCompareDataTbl(ref DataTable _CompareTbl, int _NumOfFiles)
        {
            //Declare DataTable object and construct its columns.
            _CompareTbl = new System.Data.DataTable("Test_Receiver_Time Compare_Data");

            // Every per-file and difference column is created here, but only the ones the file
            // count needs are added below.
            DataColumn Ser1Col = new System.Data.DataColumn("Ser1", typeof(System.String));
            DataColumn Internal1Col = new System.Data.DataColumn("Internal1", typeof(System.String));
            DataColumn Time1Col = new System.Data.DataColumn("Time1", typeof(System.String));
            DataColumn DecTime1Col = new System.Data.DataColumn("DecTime1", typeof(System.Double));
            DataColumn Ser2Col = new System.Data.DataColumn("Ser2", typeof(System.String));
            DataColumn Internal2Col = new System.Data.DataColumn("Internal2", typeof(System.String));
            DataColumn Time2Col = new System.Data.DataColumn("Time2", typeof(System.String));
            DataColumn DecTime2Col = new System.Data.DataColumn("DecTime2", typeof(System.Double));
            DataColumn Ser3Col = new System.Data.DataColumn("Ser3", typeof(System.String));
            DataColumn Internal3Col = new System.Data.DataColumn("Internal3", typeof(System.String));
            DataColumn Time3Col = new System.Data.DataColumn("Time3", typeof(System.String));
            DataColumn DecTime3Col = new System.Data.DataColumn("DecTime3", typeof(System.Double));
            DataColumn Ser4Col = new System.Data.DataColumn("Ser4", typeof(System.String));
            DataColumn Internal4Col = new System.Data.DataColumn("Internal4", typeof(System.String));
            DataColumn Time4Col = new System.Data.DataColumn("Time4", typeof(System.String));
            DataColumn DecTime4Col = new System.Data.DataColumn("DecTime4", typeof(System.Double));
            DataColumn DecTimeCol = new System.Data.DataColumn("DecTime", typeof(System.Double));
            DataColumn TagCol = new System.Data.DataColumn("Tag", typeof(System.String));
            DataColumn Prd1Col = new System.Data.DataColumn("Prd1", typeof(System.Double));

            DataColumn Diff1minus2Col = new System.Data.DataColumn("1minus2", typeof(System.Double));
            DataColumn Diff1minus3Col = new System.Data.DataColumn("1minus3", typeof(System.Double));
            DataColumn Diff1minus4Col = new System.Data.DataColumn("1minus4", typeof(System.Double));

            DataColumn Diff2minus3Col = new System.Data.DataColumn("2minus3", typeof(System.Double));
            DataColumn Diff2minus4Col = new System.Data.DataColumn("2minus4", typeof(System.Double));
            DataColumn Diff3minus4Col = new System.Data.DataColumn("3minus4", typeof(System.Double));

            //Add Columns to the DataTable.
            _CompareTbl.Columns.Add(TagCol);
            // DecTime is the row's reference time, which ProcessCsvDataLine uses to find, match
            // and order rows; Prd1 holds the gap to the previous row with the same code.
            _CompareTbl.Columns.Add(DecTimeCol);
            _CompareTbl.Columns.Add(Prd1Col);
            _CompareTbl.Columns.Add(Ser1Col);
            _CompareTbl.Columns.Add(Internal1Col);
            _CompareTbl.Columns.Add(Time1Col);
            _CompareTbl.Columns.Add(DecTime1Col);
            _CompareTbl.Columns.Add(Ser2Col);
            _CompareTbl.Columns.Add(Internal2Col);
            _CompareTbl.Columns.Add(Time2Col);
            _CompareTbl.Columns.Add(DecTime2Col);
            // Worked counts: two files give 12 columns, three give 18 and four give 25. A count
            // above 4 adds nothing more, so a fifth file has no columns of its own.
            if (_NumOfFiles > 2)
            {
                _CompareTbl.Columns.Add(Ser3Col);
                _CompareTbl.Columns.Add(Internal3Col);
                _CompareTbl.Columns.Add(Time3Col);
                _CompareTbl.Columns.Add(DecTime3Col);
            }

            if (_NumOfFiles > 3)
            {
                _CompareTbl.Columns.Add(Ser4Col);
                _CompareTbl.Columns.Add(Internal4Col);
                _CompareTbl.Columns.Add(Time4Col);
                _CompareTbl.Columns.Add(DecTime4Col);
            }

            _CompareTbl.Columns.Add(Diff1minus2Col);
            if (_NumOfFiles > 2)
            {
                _CompareTbl.Columns.Add(Diff1minus3Col);
                _CompareTbl.Columns.Add(Diff2minus3Col);
            }
            if (_NumOfFiles > 3)
            {
                _CompareTbl.Columns.Add(Diff1minus4Col);
                _CompareTbl.Columns.Add(Diff2minus4Col);
                _CompareTbl.Columns.Add(Diff3minus4Col);
            }

        }

        /// <summary>
        /// Converts the current header's start date into the units used for line times. The leading
        /// space and six-digit fraction give the 27-character layout that TallySeconds cuts up,
        /// with the seconds at offsets 18 to 26. CsvHdrIn.LogStartDate has to be set first.
        /// </summary>
        public double dLogStartSecs()
        {
            string sTmpLogStart = " " + CsvHdrIn.LogStartDate + ".000000";
            return (TallySeconds(sTmpLogStart));
        }


        /// <summary>
        /// Classifies one tag line against the expected code and writes it, with notes where
        /// needed, to the single-compare file. Lines at or after the log start also have their time
        /// recorded in dtTagTable. On a Missing result the caller passes the same line again with
        /// the next expected index. An exception is shown in a message box, and the status reached
        /// so far is returned.
        /// </summary>
        private int ProcessCsvDataLine(string _Line, ref DataTable _Tbl, ref int _Row, ref StreamWriter _SingleCompareFileP,
                                        int _FileNum, int _expectedTagNum, string[] _SerNum)
        {
            eTagCodeStatus eTagFound = eTagCodeStatus.False;

            sMiles = "500";
            try
            {
                eTagFound = eTagCodeStatus.False;

                int i;
                double tmprd, currTim, dTim;
                string tmpTag;
                string sTime;

                int iPrdtpLength = Filter.tpPrds.Length;

                if (_FileNum > 0)
                {
                    sMiles = "505";

                }

                // _SerNum[_FileNum] is the serial read from this file's header; new rows below
                // also copy the serials of the other files.
                CsvDataIn = new tCsvDataIn(_Line, false, _SerNum[_FileNum]);
                sMiles = "510";
                tmpTag = sTagCodes[_expectedTagNum];
                sMiles = "520";
                sTime = CsvDataIn.DateTime;
                // If TallySeconds throws, the time is taken as 0, which makes the line count as
                // being before the log start.
                try
                {
                    sMiles = "530";
                    currTim = TallySeconds(sTime);
                }
                catch (Exception)
                {

                    currTim = 0.0;
                }
                sMiles = "548";
                // Log start of the current header in the same units, recomputed for each line, so
                // a resume line read earlier shifts the cut-off.
                dTim = dLogStartSecs();
                sMiles = "550";
                // Found only on an exact match with the code at the expected index; anything else
                // goes through the list search.
                if (CsvDataIn.TagCode == tmpTag)
                {
                    eTagFound = eTagCodeStatus.Found;
                }
                else
                {
                    //Check the scenario of a false postive tag. Find the tag later in the
                    //tags on the list
                    for (i = 0; i < sTagCodes.Length; i++)
                    {
                        // The line's code appears elsewhere on the list, so the expected code is
                        // taken as missed. CsvDataIn becomes a placeholder record for the expected
                        // code, and the real line is left for the caller to offer again.
                        if (CsvDataIn.TagCode == sTagCodes[i])
                        {
                            eTagFound = eTagCodeStatus.Missing;
                            CsvDataIn.FileName = "Missed";
                            CsvDataIn.SiteName1 = "Inserted";
                            CsvDataIn.SiteName2 = "During";
                            CsvDataIn.SiteName3 = "Compare";
                            CsvDataIn.iSigStr = 0;
                            CsvDataIn.TagCode = tmpTag;
                            CsvDataIn.Temperature = "N/A";
                            CsvDataIn.Pressure = "N/A";
                            CsvDataIn.Tilt = "N/A";
                            CsvDataIn.TimeSinceLastDet = "Missed";
                            CsvDataIn.SigStr = "N/A";
                            CsvDataIn.BitPeriod = "N/A";


                            //Have to make a time for the missing tag

                            currTim = TallySeconds(sTime);
                            // The placeholder takes the line's time cut to whole seconds; for
                            // example 1333230.75 becomes 1333230.
                            int iCurrTim = (int)currTim;
                            currTim = iCurrTim;

                            //try to add period to time of next tag
                            if (i == 0)
                            {
                                // Only when the line's code is the first list entry, the
                                // placeholder time is moved one filter period earlier, both in the
                                // second count and in CurDateTime.
                                currTim -= Filter.tpPrds[0].dPeriod;
                                CurDateTime = CurDateTime.AddSeconds(-Filter.tpPrds[0].dPeriod);
                            }

                            if ((int)currTim == 4462197)
                            {
                                sMiles = "630";
                            }
                            // CurDateTime still holds the value from the TallySeconds call above,
                            // less the period for index 0. This 20-character form carries no
                            // fraction.
                            CsvDataIn.DateTime = " " + CurDateTime.ToString("MM/dd/yyyy HH:mm:ss");

                            //This break terminates out of the for loop
                            i = sTagCodes.Length;
                            break;
                        }
                    }
                }

                //Lines timed before the log start are written out as not used
                if (dTim > currTim)
                {
                    // Lines before the log start go only to the single-compare file, with a note,
                    // and never reach the table. The returned status still lets the caller move
                    // the expected index on.
                    StatusType = eStatusType.Data_Not_Started;
                    if (eTagFound == eTagCodeStatus.Found)
                    {
                        _Line = _Line + ",data not used,Error Time Backup";
                        _SingleCompareFileP.WriteLine(_Line);
                    }
                    else if (eTagFound == eTagCodeStatus.False)
                    {
                        _Line = _Line + ",data not used,Error Time Backup,False Positive";
                        _SingleCompareFileP.WriteLine(_Line);
                    }
                    else if (eTagFound == eTagCodeStatus.Missing)
                    {
                        // The placeholder for the expected code is written here, not the real
                        // line, because the caller passes that line again.
                        _Line = CsvDataIn.LineB();
                        _Line = _Line + ",data not used,Error Time Backup,Missing";
                        _SingleCompareFileP.WriteLine(_Line);
                    }
                    return (int)eTagFound;
                }

                //That ends the code for checking File start in life / SIM data

                StatusType = eStatusType.Normal;
                sMiles = "620";
                // A code on no list entry is noted and skipped, leaving the table untouched, and
                // the caller does not move the expected index.
                if (eTagFound == eTagCodeStatus.False)
                {
                    _Line = _Line + ",data not used,,False Positive";
                    _SingleCompareFileP.WriteLine(_Line);
                    return (int)eTagFound;
                }


                if (eTagFound == eTagCodeStatus.Missing)
                {
                    // A missing code is written as its placeholder record with a Missing note; a
                    // found line is written unchanged.
                    _Line = CsvDataIn.LineB();
                    _Line = _Line + ",no data,,Missing";

                }

                // The line is written before the table step, so it reaches the single-compare file
                // even if the table update then fails.
                _SingleCompareFileP.WriteLine(_Line);



                //Plugin the dat for this tag "as is" from the first HDDL file

                bool tagReDetect = false;
                // Gap since the previous detection of the same code; it stays 0 when none is
                // found.
                tmprd = 0.0;

                // The first file seeds the rows: each of its lines at or after the log start,
                // found or missing, appends one row in file order.
                if (_FileNum == 0)
                {
                    sMiles = "625";
                    //_FileNum indexes the multiple files used to compare the data
                    //_FileNum is the first file, the primary compare file
                    //It is the seed for the data compare file.
                    for (i = (_Tbl.Rows.Count - 1); i >= 0; i--)
                    {
                        // Searches backward for the latest row with this code whose DecTime is
                        // non-zero. For example, a row at 1000.0 and this line at 1008.2 give a
                        // Prd1 of 8.2.
                        tmpTag = (string)(_Tbl.Rows[i]["Tag"]);
                        if (CsvDataIn.TagCode == tmpTag && !tagReDetect)
                        {
                            tagReDetect = true;
                            if ((double)_Tbl.Rows[i]["DecTime"] != 0.0)
                            {
                                tmprd = currTim - (double)_Tbl.Rows[i]["DecTime"];
                                // Setting i to 0 ends the loop once it is decremented.
                                i = 0;
                            }
                            else
                            {
                                tagReDetect = false;
                            }
                        }
                    }
                    sMiles = "660";
                    _Tbl.Rows.Add(_Tbl.NewRow());
                    iRowPos = _Tbl.Rows.Count - 1;

                    _Tbl.Rows[iRowPos]["Tag"] = CsvDataIn.TagCode;
                    _Tbl.Rows[iRowPos]["Ser1"] = CsvDataIn.SerialNum;
                    _Tbl.Rows[iRowPos]["Internal1"] = CsvDataIn.FileName;
                    _Tbl.Rows[iRowPos]["Time1"] = (CsvDataIn.DateTime);
                    _Tbl.Rows[iRowPos]["DecTime1"] = 0;
                    // A missing entry keeps DecTime1 at 0 but still gets DecTime, so later files
                    // can match against it and sort around it.
                    _Tbl.Rows[iRowPos]["DecTime"] = currTim;

                    if (eTagFound == eTagCodeStatus.Found)
                    {
                        _Tbl.Rows[iRowPos]["DecTime1"] = currTim;
                        _Tbl.Rows[iRowPos]["DecTime"] = currTim;
                    }

                    if (tagReDetect)
                    {
                        _Tbl.Rows[iRowPos]["Prd1"] = tmprd;
                    }
                    else
                    {
                        _Tbl.Rows[iRowPos]["Prd1"] = 0;
                    }
                    // The other files' time and difference cells start at 0, so the (double) casts
                    // in later passes never meet DBNull. A 0 means "no time yet".
                    _Tbl.Rows[iRowPos]["DecTime2"] = 0;
                    _Tbl.Rows[iRowPos]["1minus2"] = 0;

                    if (iFilesNumOf > 2)
                    {
                        _Tbl.Rows[iRowPos]["DecTime3"] = 0;
                        _Tbl.Rows[iRowPos]["1minus3"] = 0;
                        _Tbl.Rows[iRowPos]["2minus3"] = 0;
                    }
                    if (iFilesNumOf > 3)
                    {
                        _Tbl.Rows[iRowPos]["DecTime4"] = 0;
                        _Tbl.Rows[iRowPos]["1minus4"] = 0;
                        _Tbl.Rows[iRowPos]["2minus4"] = 0;
                        _Tbl.Rows[iRowPos]["3minus4"] = 0;
                    }

                }
                else
                {
                    // Later files are matched to existing rows: the search runs forward from the
                    // cursor to the first row with this code whose DecTime is within 1.5 seconds
                    // of this line.
                    sMiles = "630";
                    for (i = iRowPos; i < _Tbl.Rows.Count; i++)
                    {
                        tmpTag = (string)(_Tbl.Rows[i]["Tag"]);
                        if (CsvDataIn.TagCode == tmpTag && !tagReDetect)
                        {
                            tagReDetect = true;
                            // Rows with DecTime 0 never match. Worked case: with a row at 5000.0
                            // and this line at 5001.2, the gap is 1.2 and the row is taken; at
                            // 5001.6 the row is passed over and the search goes on.
                            if ((double)(_Tbl.Rows[i]["DecTime"]) != 0.0)
                            {
                                //Here is where detection data is "walked" to better line up
                                tmprd = currTim - (double)_Tbl.Rows[i]["DecTime"];
                                //This is checking for out of limit spacings
                                if (tmprd > 1.5 || tmprd < -1.5)
                                {
                                    tagReDetect = false;
                                }
                                else
                                {
                                    // The cursor moves to the matched row, so the next line of
                                    // this file only searches from here onward.
                                    iRowPos = i;
                                    break;
                                }
                            }
                            else
                            {
                                tagReDetect = false;
                            }
                        }
                    }
                    sMiles = "670";
                    // If new tag time is more then 1.5 seconds from an existing tag time,
                    // add a row and put it here
                    if (!tagReDetect)
                    {
                        // No row matched, so a new row is placed to keep DecTime ascending: before
                        // the first row whose positive DecTime is greater than this time, provided
                        // the row above it is not later than this time.
                        bool rowInserted = false;
                        sMiles = "680";
                        //Build the table
                        for (i = 0; i < _Tbl.Rows.Count; i++)
                        {
                            // Rows whose DecTime is 0 are never used as insertion points.
                            if ((double)_Tbl.Rows[i]["DecTime"] > 0.0)
                            {
                                if (currTim < ((double)_Tbl.Rows[i]["DecTime"]))
                                {
                                    if (i == 0)
                                    {
                                        // A time earlier than the first row's goes to the top of
                                        // the table.
                                        _Tbl.Rows.InsertAt(_Tbl.NewRow(), 0);
                                        iRowPos = 0;
                                        rowInserted = true;
                                        break;
                                    }


                                    // Example: with rows at 100 and 110 and this time at 105, i
                                    // points at the 110 row, and since 105 is not below 100 the
                                    // new row goes between them.
                                    double dDecTime = (double)_Tbl.Rows[i - 1]["DecTime"];

                                    if (currTim >= dDecTime)
                                    {
                                        if ((_FileNum > 2))
                                        {
                                            sMiles = "700b";
                                        }

                                        _Tbl.Rows.InsertAt(_Tbl.NewRow(), i);
                                        iRowPos = i;
                                        rowInserted = true;
                                        break;
                                    }
                                }
                            }

                        }
                        if (!rowInserted)
                        {
                            // After a full pass i equals Rows.Count, so this reads the last row; a
                            // time at or after it is appended at the end.
                            double dDecTime = (double)_Tbl.Rows[i - 1]["DecTime"];

                            if (currTim >= dDecTime)
                            {
                                _Tbl.Rows.Add(_Tbl.NewRow());
                                iRowPos = _Tbl.Rows.Count - 1;
                            }
                            else
                                rowInserted = true;




                            rowInserted = true;
                        }

                        // A row created here holds "Missing" and zero times for every file of the
                        // run. This file's own columns are filled in further down.
                        _Tbl.Rows[iRowPos]["Tag"] = CsvDataIn.TagCode;
                        _Tbl.Rows[iRowPos]["Ser1"] = _SerNum[0];
                        _Tbl.Rows[iRowPos]["Internal1"] = "Missing";
                        _Tbl.Rows[iRowPos]["Time1"] = "Missing";
                        _Tbl.Rows[iRowPos]["DecTime1"] = 0;
                        _Tbl.Rows[iRowPos]["Ser2"] = _SerNum[1];
                        _Tbl.Rows[iRowPos]["Internal2"] = "Missing";
                        _Tbl.Rows[iRowPos]["Time2"] = "Missing";
                        _Tbl.Rows[iRowPos]["DecTime2"] = 0;
                        _Tbl.Rows[iRowPos]["1minus2"] = 0;

                        if (iFilesNumOf > 2)
                        {
                            _Tbl.Rows[iRowPos]["Ser3"] = _SerNum[2];
                            _Tbl.Rows[iRowPos]["Internal3"] = "Missing";
                            _Tbl.Rows[iRowPos]["Time3"] = "Missing";
                            _Tbl.Rows[iRowPos]["DecTime3"] = 0;
                            _Tbl.Rows[iRowPos]["1minus3"] = 0;
                            _Tbl.Rows[iRowPos]["2minus3"] = 0;
                        }
                        if (iFilesNumOf > 3)
                        {
                            _Tbl.Rows[iRowPos]["Ser4"] = _SerNum[3];
                            _Tbl.Rows[iRowPos]["Internal4"] = "Missing";
                            _Tbl.Rows[iRowPos]["Time4"] = "Missing";
                            _Tbl.Rows[iRowPos]["DecTime4"] = 0;
                            _Tbl.Rows[iRowPos]["1minus4"] = 0;
                            _Tbl.Rows[iRowPos]["2minus4"] = 0;
                            _Tbl.Rows[iRowPos]["3minus4"] = 0;
                        }
                        _Tbl.Rows[iRowPos]["Prd1"] = 0;
                        // This file's time becomes the row's reference for matching and ordering
                        // later lines.
                        _Tbl.Rows[iRowPos]["DecTime"] = currTim;
                    }
                    //Do the dateTime math for these newly discovered tags
                    sMiles = "690";
                    // If the row has no period yet, the nearest earlier row with the same code
                    // gives Prd1 as the time difference. Unlike the first-file search, this search
                    // does not skip rows whose DecTime is 0.
                    if ((double)_Tbl.Rows[iRowPos]["Prd1"] == 0.0)
                    {
                        for (i = iRowPos - 1; i >= 0; i--)
                        {
                            tmpTag = (string)(_Tbl.Rows[i]["Tag"]);
                            if (CsvDataIn.TagCode == tmpTag)
                            {
                                tmprd = currTim - (double)_Tbl.Rows[i]["DecTime"];
                                tagReDetect = true;
                                _Tbl.Rows[iRowPos]["Prd1"] = tmprd;
                                break;
                            }
                        }
                    }


                    // Each file fills its own column set. The time goes into its DecTime cell only
                    // when the tag was found, so a placeholder keeps that cell at 0 and adds no
                    // differences.
                    if (_FileNum == 1)
                    {
                        sMiles = "700";
                        _Tbl.Rows[iRowPos]["Ser2"] = CsvDataIn.SerialNum;
                        _Tbl.Rows[iRowPos]["Internal2"] = CsvDataIn.FileName;
                        _Tbl.Rows[iRowPos]["Time2"] = (CsvDataIn.DateTime);
                        _Tbl.Rows[iRowPos]["DecTime2"] = 0;
                        if (eTagFound == eTagCodeStatus.Found)
                        {
                            _Tbl.Rows[iRowPos]["DecTime2"] = currTim;
                            // A difference is computed only when file 1 has a real time on the
                            // row; for example, DecTime1 of 100.2 and this 100.9 give a 1minus2 of
                            // -0.7.
                            if ((double)_Tbl.Rows[iRowPos]["DecTime1"] != 0.0)
                            {
                                double Dtime1 = (double)_Tbl.Rows[iRowPos]["DecTime1"];
                                double Dtime2 = (double)_Tbl.Rows[iRowPos]["DecTime2"];
                                double Dtime12Df = Dtime1 - Dtime2;

                                // The 1-second and 5-second checks only change sMiles, so they
                                // affect nothing but the text of a later error message.
                                if (Dtime12Df > 1.0 || Dtime12Df < -1.0)
                                {
                                    sMiles = "710b";
                                }

                                if (Dtime12Df > 5.0 || Dtime12Df < -5.0)
                                {
                                    sMiles = "710c";
                                }
                                _Tbl.Rows[iRowPos]["1minus2"] = Dtime12Df;
                            }
                            else
                            {
                                // With no time from file 1 on the row, this file's time becomes
                                // the row's reference DecTime.
                                _Tbl.Rows[iRowPos]["DecTime"] = currTim;
                            }
                        }
                    }
                    else if (_FileNum == 2)
                    {
                        sMiles = "2120";
                        _Tbl.Rows[iRowPos]["Ser3"] = CsvDataIn.SerialNum;
                        _Tbl.Rows[iRowPos]["Internal3"] = CsvDataIn.FileName;
                        _Tbl.Rows[iRowPos]["Time3"] = (CsvDataIn.DateTime);
                        _Tbl.Rows[iRowPos]["DecTime3"] = 0;
                        sMiles = "2130";
                        if (eTagFound == eTagCodeStatus.Found)
                        {
                            _Tbl.Rows[iRowPos]["DecTime3"] = currTim;
                            sMiles = "2240";
                            if ((double)_Tbl.Rows[iRowPos]["DecTime1"] != 0.0)
                            {
                                double Dtime1 = (double)_Tbl.Rows[iRowPos]["DecTime1"];
                                double Dtime3 = (double)_Tbl.Rows[iRowPos]["DecTime3"];

                                double Dtime13Df = Dtime1 - Dtime3;
                                if (Dtime13Df > 1.0 || Dtime13Df < -1.0)
                                {
                                    sMiles = "710b";
                                }
                                if (Dtime13Df > 5.0 || Dtime13Df < -5.0)
                                {
                                    sMiles = "720b";
                                }
                                _Tbl.Rows[iRowPos]["1minus3"] = Dtime13Df;
                            }
                            else
                            {
                                _Tbl.Rows[iRowPos]["DecTime"] = currTim;
                            }

                            sMiles = "2330";
                            // The same is done for the pair with file 2; each difference is the
                            // earlier-numbered file's time minus the later one's.
                            if ((double)_Tbl.Rows[iRowPos]["DecTime2"] != 0.0)
                            {
                                double Dtime2 = (double)_Tbl.Rows[iRowPos]["DecTime2"];
                                double Dtime3 = (double)_Tbl.Rows[iRowPos]["DecTime3"];

                                double Dtime23Df = Dtime2 - Dtime3;
                                if (Dtime23Df > 1.0 || Dtime23Df < -1.0)
                                {
                                    sMiles = "710b";
                                }
                                if (Dtime23Df > 5.0 || Dtime23Df < -5.0)
                                {
                                    sMiles = "730c";
                                }
                                _Tbl.Rows[iRowPos]["2minus3"] = Dtime23Df;
                            }

                        }
                    }
                    else if (_FileNum == 3)
                    {
                        sMiles = "3120";
                        _Tbl.Rows[iRowPos]["Ser4"] = CsvDataIn.SerialNum;
                        _Tbl.Rows[iRowPos]["Internal4"] = CsvDataIn.FileName;
                        _Tbl.Rows[iRowPos]["Time4"] = (CsvDataIn.DateTime);
                        _Tbl.Rows[iRowPos]["DecTime4"] = 0;
                        sMiles = "3130";
                        // The fourth file is compared with each of the three earlier files whose
                        // time on this row is non-zero, giving up to three differences.
                        if (eTagFound == eTagCodeStatus.Found)
                        {
                            _Tbl.Rows[iRowPos]["DecTime4"] = currTim;
                            sMiles = "3230";
                            if ((double)_Tbl.Rows[iRowPos]["DecTime1"] != 0.0)
                            {
                                sMiles = "3330";
                                double Dtime1 = (double)_Tbl.Rows[iRowPos]["DecTime1"];
                                double Dtime4 = (double)_Tbl.Rows[iRowPos]["DecTime4"];
                                double Dtime14Df = Dtime1 - Dtime4;

                                if (Dtime14Df > 1.0 || Dtime14Df < -1.0)
                                {
                                    sMiles = "710c";
                                }
                                if (Dtime14Df > 5.0 || Dtime14Df < -5.0)
                                {
                                    sMiles = "740b";
                                }
                                _Tbl.Rows[iRowPos]["1minus4"] = Dtime14Df;
                            }
                            else
                            {
                                sMiles = "3430";
                                _Tbl.Rows[iRowPos]["DecTime"] = currTim;
                            }

                            if ((double)_Tbl.Rows[iRowPos]["DecTime2"] != 0.0)
                            {
                                sMiles = "3530";
                                double Dtime2 = (double)_Tbl.Rows[iRowPos]["DecTime2"];
                                double Dtime4 = (double)_Tbl.Rows[iRowPos]["DecTime4"];
                                double Dtime24Df = Dtime2 - Dtime4;

                                if (Dtime24Df > 1.0 || Dtime24Df < -1.0)
                                {
                                    sMiles = "710c";
                                }
                                if (Dtime24Df > 5.0 || Dtime24Df < -5.0)
                                {
                                    sMiles = "750b";
                                }
                                _Tbl.Rows[iRowPos]["2minus4"] = Dtime24Df;
                            }

                            if ((double)_Tbl.Rows[iRowPos]["DecTime3"] != 0.0)
                            {
                                sMiles = "3630";
                                double Dtime3 = (double)_Tbl.Rows[iRowPos]["DecTime3"];
                                double Dtime4 = (double)_Tbl.Rows[iRowPos]["DecTime4"];
                                double Dtime34Df = Dtime3 - Dtime4;

                                if (Dtime34Df > 1.0 || Dtime34Df < -1.0)
                                {
                                    sMiles = "710c";
                                }
                                if (Dtime34Df > 5.0 || Dtime34Df < -5.0)
                                {
                                    sMiles = "760b";
                                }
                                _Tbl.Rows[iRowPos]["3minus4"] = Dtime34Df;
                            }
                        }
                    }
                }
                sMiles = "1680";


                sMiles = "1683";

            }
            catch (Exception en)
            {
                // An error ends this line's handling with a message box. The status reached so far
                // is still returned, so the caller moves the expected index as usual.
                MessageBox.Show("Error 20-03-162050 ProcessCsvDataLine: " + en.Message + " Miles = " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");
            }

            return (int)eTagFound;
        }




        /// <summary>
        /// Copies header values from one non-tag line into CsvHdrIn by removing the label and
        /// commas; a line with no known label changes nothing. Several tests can match one line,
        /// each overwriting only its own field.
        /// </summary>
        private void ProcessCsvHdr(string _Line)
        {
            string sLine;
            //==============================

            sLine = _Line;
            if (sLine.Contains("Site Name: "))
            {
                CsvHdrIn.SiteName = sLine.Replace("Site Name: ", "");
                // Only doubled commas are removed from the site name, so single commas inside it
                // stay.
                CsvHdrIn.SiteName = CsvHdrIn.SiteName.Replace(",,", "");
            }

            if (sLine.Contains("File Name: "))
            {
                CsvHdrIn.FileName = sLine.Replace("File Name: ", "");
                CsvHdrIn.FileName = CsvHdrIn.FileName.Replace(",", "");
                sLine = sLine.Replace("File Name: ", "Source File Name");
            }

            if (sLine.Contains("PC Log File: "))
            {
                CsvHdrIn.FileName = sLine.Replace("PC Log File: ", "");
                CsvHdrIn.FileName = CsvHdrIn.FileName.Replace(",", "");
                sLine = sLine.Replace("PC Log File: ", "Source File Name");
            }

            if (sLine.Contains("Serial Number: "))
            {
                CsvHdrIn.SerialNumber = sLine.Replace("Serial Number: ", "");
                CsvHdrIn.SerialNumber = CsvHdrIn.SerialNumber.Replace(",", "");
            }

            // Only the first matching receiver-model prefix is removed; the version text after it
            // is kept, with commas stripped.
            if (sLine.Contains("GALVEFEN Sonic Receiver SR5000 Firmware v"))
            {
                CsvHdrIn.FirmwareVer = sLine.Replace("GALVEFEN Sonic Receiver SR5000 Firmware v", "");
                CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",", "");
            }
            else if (sLine.Contains("GALVEFEN Sonic Receiver SR3000 Firmware v"))
            {
                CsvHdrIn.FirmwareVer = sLine.Replace("GALVEFEN Sonic Receiver SR3000 Firmware v", "");
                CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",", "");
            }
            else if (sLine.Contains("GALVEFEN Sonic Receiver SR3001 Firmware v"))
            {
                CsvHdrIn.FirmwareVer = sLine.Replace("GALVEFEN Sonic Receiver SR3001 Firmware v", "");
                CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",", "");
            }
            else if (sLine.Contains("GALVEFEN Sonic Receiver SR3017 Firmware v"))
            {
                CsvHdrIn.FirmwareVer = sLine.Replace("GALVEFEN Sonic Receiver SR3017 Firmware v", "");
                CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",", "");
            }
            else if (sLine.Contains("GALVEFEN Sonic Receiver SR3017 Floating Firmware v"))
            {
                CsvHdrIn.FirmwareVer = sLine.Replace("GALVEFEN Sonic Receiver SR3017 Floating Firmware v", "");
                CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",", "");
            }
            else if (sLine.Contains("GALVEFEN Sonic Receiver SR3017 Mobile Firmware v"))
            {
                CsvHdrIn.FirmwareVer = sLine.Replace("GALVEFEN Sonic Receiver SR3017 Mobile Firmware v", "");
                CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",", "");
            }

            if (sLine.Contains("DSP v"))
            {
                CsvHdrIn.DspVer = sLine.Replace("DSP v", "");
                CsvHdrIn.DspVer = CsvHdrIn.DspVer.Replace(",", "");
            }


            if (sLine.Contains("File Format Version:"))
            {
                CsvHdrIn.FileFormatVer = sLine.Replace("File Format Version:", "");
                CsvHdrIn.FileFormatVer = CsvHdrIn.FileFormatVer.Replace(",", "");
            }

            if (sLine.Contains("File Start: "))
            {
                // Only the first 19 characters are kept, without removing commas first.
                // dLogStartSecs appends a fraction to this, and TallySeconds reads the two year
                // digits at offsets 8 and 9.
                CsvHdrIn.LogStartDate = sLine.Replace("File Start: ", "");
                CsvHdrIn.LogStartDate = CsvHdrIn.LogStartDate.Substring(0, 19);
            }

            if (sLine.Contains("Log Resume: "))
            {
                // A resumed log replaces the start date, so later lines are checked against the
                // resume time. Here commas are removed before the cut.
                CsvHdrIn.LogStartDate = sLine.Replace("Log Resume: ", "");
                CsvHdrIn.LogStartDate = CsvHdrIn.LogStartDate.Replace(",", "");
                CsvHdrIn.LogStartDate = CsvHdrIn.LogStartDate.Substring(0, 19);
            }

            if (sLine.Contains("File End: "))
            {
                // The stop date keeps the whole remaining text minus commas; it is not cut to 19
                // characters.
                CsvHdrIn.LogStopDate = sLine.Replace("File End: ", "");
                CsvHdrIn.LogStopDate = CsvHdrIn.LogStopDate.Replace(",", "");
            }


        }

        /// <summary>
        /// Runs the whole compare. For each input in order it counts lines, then rereads the file,
        /// sending tag lines to ProcessCsvDataLine and other lines to ProcessCsvHdr, and writes
        /// partition and single-compare files that are split at each new log and every ciMaxLines
        /// passes. The chart is written only if no exception reaches the per-file catch for any
        /// file.
        /// </summary>
        public void ProcessFileData()
        {
            //false positive are taken out first
            eTagCodeStatus eTagFound;

            //==========================================================
            //Global flags

            bool FileEnd;
            bool logPart;
            bool LogResume = true;
            int iFileNum = 1;
            int iLogNum = 1;
            int iLineNum = 1;
            long lFileLinesNum = 0;
            string strLine, wrtLine;
            string strFileName = " ";
            string strLogDateStart = " ";
            string strPartNum = " ";
            string strSiteName = " ";
            string strFlName = " ";
            string strSerNum = " ";
            string strFirmwareVer = " ";
            string strDspVer = " ";
            string strFileFormatVer = " ";
            string strLogStartDate = " ";
            string sMiles;
            // End lines found in the first pass, stored from index 1 so that the index matches the
            // log number.
            string[] strLogGoodStop = new string[500];
            // Serial number per file, indexed by file order.
            string[] strSerNums = new string[5];


            //Test to see if enough file(s) for comparison
            if (sCompareFiles.Length < 2)
            {
                // With fewer than two files, every status, the table and the outputs are left
                // untouched.
                return;
            }

            //Start Progress Reporting
            MsgStatus = eMsgStatus.PreparingToCompare;

            // The table is rebuilt for this run, with columns for the file count.
            DefineCompareDataTbl(ref dtTagTable, sCompareFiles.Length);

            // New header holder for the run; its values carry over from one file to the next until
            // that file's own header lines overwrite them.
            CsvHdrIn = new tCsvHdrIn();

            FileStream mesFile;
            FileStream fs;
            FileStream fsCs;

            StreamReader sr;
            StreamWriter sw;
            StreamWriter swCs;


            DirectoryInfo dir = new DirectoryInfo(@"c:\Example Company, Inc\GALVEFEN Trident Receiver\Data\");
            sMiles = "20";

            // Set before any line is processed, because ProcessCsvDataLine reads it.
            iFilesNumOf = sCompareFiles.Length;
            sFilesNumOf = Convert.ToString(sCompareFiles.Length);

            //--------------------------------------
            //For Loop: File Processing for Compare
            for (int i = 0; i < iFilesNumOf; i++)
            {
                sFileNum = Convert.ToString(i + 1);
                // Part counter for this file's part headers; it only grows at the line-limit
                // split.
                iFileNum = 1;
                // The cursor restarts at the top for each file, so each later file's matching
                // starts from the first row; the line counts restart too.
                iRowPos  = 0;
                iLineNum = 1;
                lFileLinesNum = 0;
                iPartNum = 1;
                iLogNum  = 1;

                sFilePartNum = Convert.ToString(iFileNum);
                sLogNum = Convert.ToString(iLogNum);
                strPartNum = Convert.ToString(iPartNum);

                //Create Single Compare File
                wrtLine = Path.ChangeExtension(sCompareFiles[i], null) + "_SingleC_Log" + sLogNum + "_" + strPartNum + ".csv";

                // FileMode.Create overwrites an existing file of the same name.
                fsCs = new FileStream(wrtLine, FileMode.Create);
                swCs = new StreamWriter(fsCs);

                //Open the file to be compared as mesFile
                sMiles = "50";
                iRow = -1;

                try
                {
                    mesFile = new FileStream(sCompareFiles[i], FileMode.OpenOrCreate, FileAccess.Read);
                    sr = new StreamReader(mesFile);
                }
                catch (Exception eFp)
                {
                    // A file that cannot be opened ends the whole run with Fail. Files already
                    // read stay in the table, but no chart is written.
                    MessageBox.Show(" Error 20-03-1650 ProcessFileData: " + eFp.Message + " Miles = " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");
                    MsgStatus = eMsgStatus.Fail;
                    swCs.Close();
                    return;
                }


                // The first partition file of a file has no start tag in its name; later logs and
                // parts include one.
                strFileName = Path.ChangeExtension(sCompareFiles[i], null) + "_Log" + sLogNum + "_" + strPartNum + ".csv";
                fs = new FileStream(strFileName, FileMode.Create);
                sw = new StreamWriter(fs);

                FileEnd = false;
                LogResume = true;
                // Each file starts at the first expected code. With codes A, B, C and a first tag
                // line of C, placeholders for A and B are written before C is found.
                int iExpectedTagNum = 0;

                try
                {

                    iLogNum = 1;
                    MsgStatus = eMsgStatus.LoadingFile;

                    //Read all lines and get count of total lines in file
                    while (!sr.EndOfStream)
                    {
                        strLine = sr.ReadLine();
                        // The first pass counts tag lines and header-like lines, two for each DSP
                        // line, as a rough total for progress; lines containing End are stored by
                        // log number.
                        if (strLine.Contains("DSP"))
                        {
                            lFileLinesNum += 2;
                        }
                        else if (strLine.Contains("Site") || strLine.Contains("File") || strLine.Contains("Serial") || strLine.Contains("G72"))
                        {
                            lFileLinesNum++;
                        }

                        if (strLine.Contains("End"))
                        {
                            strLogGoodStop[iLogNum++] = strLine;
                        }

                    }
                    iLogNum = 1;

                    //Go to start of file for the partitioned file outputs later
                    sr.BaseStream.Position = 0;

                    lProgressStep = 0;

                    // The progress total is capped at one more than the line limit.
                    if (lFileLinesNum > ciMaxLines)
                    {
                        lTotalSteps = ciMaxLines + 1;
                    }
                    else
                    {
                        lTotalSteps = lFileLinesNum;
                    }
                    sMiles = "150";
                    strLine = "Partitioned File Part:" + sFilePartNum;
                    sw.WriteLine("Partitioned File: Log" + sLogNum + " Part" + sFilePartNum);
                    // True means the current line is kept and offered again without reading a new
                    // one; only a Missing result sets it.
                    logPart = false;

                    while (!sr.EndOfStream)
                    {
                        MsgStatus = eMsgStatus.LoadingFile;

                        //Only read in another line of data if we have Not partitioned this G72 file
                        if (!logPart)
                        {
                            strLine = sr.ReadLine();
                        }
                        // Counts each pass, including reruns of a kept line, which the Missing
                        // case takes back.
                        lProgressStep++;
                        sMiles = "160";

                        //The G72 is the tag data
                        if (strLine.Contains("G72") == true)
                        {
                            sMiles = "170";
                            // Lines with the G72ffff code are not classified, but they still go to
                            // the partition file.
                            if (!strLine.Contains("G72ffff"))
                            {
                                //Most of the line processing is done in this method
                                eTagFound = (eTagCodeStatus)(ProcessCsvDataLine(strLine, ref dtTagTable, ref iRow, ref swCs, i, iExpectedTagNum, strSerNums));

                                switch (eTagFound)
                                {
                                    case eTagCodeStatus.Missing:
                                        // Missing: the same line is offered again with the next
                                        // expected index. Worked case: with codes A, B, C,
                                        // expected B and a line with C, B gets a placeholder, the
                                        // expected code becomes C, and the rerun finds C and moves
                                        // the expected code back to A.
                                        logPart = true;
                                        lProgressStep--;
                                        iExpectedTagNum++;
                                        break;
                                    case eTagCodeStatus.Found:
                                        logPart = false;
                                        iExpectedTagNum++;
                                        break;
                                    // A false positive uses up the line but not the expected code,
                                    // so iExpectedTagNum stays put.
                                    case eTagCodeStatus.False:
                                        logPart = false;
                                        break;
                                }

                                // The expected index wraps, so the codes repeat as a cycle.
                                if (iExpectedTagNum >= sTagCodes.Length)
                                    iExpectedTagNum = 0;
                            }
                            // Every G72 line goes to the partition file once, including false
                            // positives and lines before the log start; a Missing line kept for
                            // the next pass is written on the pass that uses it up. Only the
                            // single-compare file carries the notes.
                            if (!logPart)
                                sw.WriteLine(strLine);
                        }
                        else
                        {

                            sMiles = "180";
                            // Any non-tag line clears the rerun flag.
                            logPart = false;

                            //Set up the partitioned header
                            if (strLine.Contains("Site Name"))
                            {
                                // The raw header lines are kept so they can be copied into the
                                // headers of the next log's files.
                                strSiteName = strLine;
                            }
                            else if (strLine.Contains("File Name"))
                            {
                                strFlName = strLine;
                            }
                            else if (strLine.Contains("Serial"))
                            {
                                strSerNum = strLine;
                                // "Serial Number: " is 15 characters, so this keeps only the
                                // value. strSerNums has 5 slots, indexed by file.
                                strSerNums[i] = strLine.Substring(15);
                            }
                            else if (strLine.Contains("GALVEFEN"))
                            {
                                strFirmwareVer = strLine;
                            }
                            else if (strLine.Contains("DSP"))
                            {
                                strDspVer = strLine;
                            }
                            else if (strLine.Contains("Format"))
                            {
                                strFileFormatVer = strLine;
                            }
                            else if (strLine.Contains("Start:"))
                            {
                                strLogStartDate = strLine;
                                // Builds a short start tag from fixed character positions of the
                                // start line; it is used in later file names.
                                strLogDateStart = strLine.Substring(12, 2) + strLine.Substring(15, 2) + "_" + strLine.Substring(23, 2) + strLine.Substring(26, 2);
                                sLogStart_Old = strLogDateStart;
                            }
                            else if (strLine.Contains("Log Resume"))
                            {
                                strLogStartDate = strLine;
                                strLogDateStart = strLine.Substring(12, 2) + strLine.Substring(15, 2) + "_" + strLine.Substring(23, 2) + strLine.Substring(26, 2);
                            }
                            sMiles = "190";
                            // Every non-tag line is also parsed into CsvHdrIn, so a start or
                            // resume line updates the log start used for the before-start test.
                            ProcessCsvHdr(strLine);

                            sMiles = "200";
                            // A start or resume line seen after a File End line opens a new log:
                            // both outputs are closed, the log number rises, the part number goes
                            // back to 1, and new files begin with the saved header lines.
                            if (FileEnd && (strLine.Contains("Start") || strLine.Contains("Log Resume")))
                            {
                                sMiles = "300";
                                //File writing
                                sw.Close();
                                swCs.Close();
                                iPartNum = 1;
                                strPartNum = Convert.ToString(iPartNum);
                                iLogNum++;
                                sLogStart_Old = strLogDateStart;
                                sLogNum = Convert.ToString(iLogNum);

                                // The new log's file name carries its number and start tag, so
                                // each log of one input gets its own files.
                                strFileName = Path.ChangeExtension(sCompareFiles[i], null) + "_Log" + sLogNum + "_" + strLogDateStart + "_" + strPartNum + ".csv";

                                sMiles = "350";
                                fs = new FileStream(strFileName, FileMode.Create);

                                sMiles = "360";
                                sw = new StreamWriter(fs);

                                //Create Single Compare File
                                wrtLine = Path.ChangeExtension(sCompareFiles[i], null) + "_SingleC_Log" + sLogNum + "_" + strPartNum + ".csv";
                                sMiles = "380";
                                fsCs = new FileStream(wrtLine, FileMode.Create);

                                sMiles = "390";
                                swCs = new StreamWriter(fsCs);

                                sMiles = "400";
                                FileEnd = false;
                                if (lFileLinesNum > ciMaxLines)
                                {
                                    lTotalSteps = ciMaxLines + 1;
                                }
                                else
                                {
                                    lTotalSteps = lFileLinesNum;
                                }
                                lProgressStep = 0;

                                sw.WriteLine("Partitioned File: Log" + sLogNum + " Part" + sFilePartNum);
                                sw.WriteLine(strSiteName);
                                sw.WriteLine(strFlName);
                                sw.WriteLine(strSerNum);
                                sw.WriteLine(strFirmwareVer);
                                sw.WriteLine();
                                sw.WriteLine(strDspVer);
                                sw.WriteLine(strFileFormatVer);
                                sw.WriteLine(strLogStartDate);

                                swCs.WriteLine(strSiteName);
                                swCs.WriteLine(strFlName);
                                swCs.WriteLine(strSerNum);
                                swCs.WriteLine(strFirmwareVer);
                                swCs.WriteLine();
                                swCs.WriteLine(strDspVer);
                                swCs.WriteLine(strFileFormatVer);
                                swCs.WriteLine(strLogStartDate);
                            }

                            sMiles = "500";
                            // Marks the end, so that the next start or resume line begins a new
                            // log.
                            if (strLine.Contains("File End"))
                                FileEnd = true;

                            if (strLine.Contains("Threshold"))
                            {
                                sMiles = "695";
                                // On the first Threshold line of each file, the saved header lines
                                // are written to both outputs; later Threshold lines skip this.
                                if (LogResume)
                                {
                                    sw.WriteLine(strSiteName);
                                    sw.WriteLine(strFlName);
                                    sw.WriteLine(strSerNum);
                                    sw.WriteLine(strFirmwareVer);
                                    sw.WriteLine();
                                    sw.WriteLine(strDspVer);
                                    sw.WriteLine(strFileFormatVer);
                                    sw.WriteLine(strLogStartDate);

                                    swCs.WriteLine(strSiteName);
                                    swCs.WriteLine(strFlName);
                                    swCs.WriteLine(strSerNum);
                                    swCs.WriteLine(strFirmwareVer);
                                    swCs.WriteLine();
                                    swCs.WriteLine(strDspVer);
                                    swCs.WriteLine(strFileFormatVer);
                                    swCs.WriteLine(strLogStartDate);
                                }
                                LogResume = false;



                                try
                                {

                                    // The stop date for the current log comes from the End line
                                    // with the same log number stored in the first pass; a missing
                                    // entry or short line is ignored.
                                    CsvHdrIn.LogStopDate = strLogGoodStop[iLogNum].Substring(9, 20);
                                }
                                catch (Exception)
                                {
                                    sMiles = "700";
                                }
                                sMiles = "701";
                            }
                        }
                        sMiles = "800";
                        // Counts passes, so a kept Missing line is counted once for every pass it
                        // takes.
                        iLineNum++;

                        //500,000 lines is a lot for some macros to handle to a single file.  That much data is only the last part of a days data
                        if ((iLineNum % ciMaxLines == 0) && strLine.Contains("G72"))
                        {
                            // Each time the pass count reaches a multiple of ciMaxLines on a tag
                            // line, both outputs are closed and new part files begin with a header
                            // rebuilt from CsvHdrIn. For example, pass 500000 ends part 1 and pass
                            // 1000000 ends part 2.
                            sw.Close();
                            swCs.Close();

                            sMiles = "810";

                            sMiles = "830";
                            PartStatus = ePartStatus.PartSummaryFileBuilt;

                            iFileNum++;
                            iPartNum++;
                            strPartNum = Convert.ToString(iPartNum);
                            sFilePartNum = Convert.ToString(iFileNum);
                            sMiles = "835";

                            // The remaining progress total is the first-pass count less the passes
                            // done, capped at ciMaxLines.
                            if ((lFileLinesNum - iLineNum) > ciMaxLines)
                            {
                                lTotalSteps = ciMaxLines;
                            }
                            else
                            {
                                lTotalSteps = (lFileLinesNum - iLineNum);
                            }

                            // When the first-pass count is below the lines already read, reading
                            // goes on to the end of the file.
                            if (lTotalSteps < 0)
                            {
                                lTotalSteps = 0;
                            }

                            lProgressStep = 0;

                            strFileName = Path.ChangeExtension(sCompareFiles[i], null) + "_Log" + sLogNum + "_" + strLogDateStart + "_" + strPartNum + ".csv";
                            fs = new FileStream(strFileName, FileMode.Create);
                            wrtLine = Path.ChangeExtension(sCompareFiles[i], null) + "_SingleC_Log" + sLogNum + "_" + strPartNum + ".csv";
                            fsCs = new FileStream(wrtLine, FileMode.Create);
                            swCs = new StreamWriter(fsCs);

                            sMiles = "840";
                            sw = new StreamWriter(fs);

                            sMiles = "850";
                            strLine = "Partitioned File: Log " + sLogNum + " Part " + sFilePartNum;
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = "Site Name: " + CsvHdrIn.SiteName;
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = " Source File Name: " + CsvHdrIn.FileName;
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = "Serial Number: " + CsvHdrIn.SerialNumber;
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = "GALVEFEN Sonic Receiver Firmware v" + CsvHdrIn.FirmwareVer;
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = "  ";
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = "DSP v" + CsvHdrIn.DspVer;
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = "File Format Version: " + CsvHdrIn.FileFormatVer;
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = "File Start: " + CsvHdrIn.LogStartDate;
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            strLine = "  ";
                            sw.WriteLine(strLine);
                            swCs.WriteLine(strLine);

                            sw.WriteLine("FileName,SiteName,,,DateTime,TagCode,Tilt,VBatt,Temp,Pressure,,,SigStr,Bit Period,Threshold");
                            // The single-compare header has an extra Notes column for the notes
                            // ProcessCsvDataLine appends.
                            swCs.WriteLine("FileName,SiteName,,,DateTime,TagCode,Tilt,VBatt,Temp,Pressure,,,SigStr,Bit Period,Threshold,Notes");


                        }



                    }



                    //Close data stream file
                    sw.Close();

                    //Close local file
                    swCs.Close();

                    //Close mes file
                    sr.Close();

                }
                catch (Exception eSw)
                {
                    // An exception raised at the end of the stream closes the files without a
                    // message or Fail. Either way the run stops here, and no chart is written.
                    if (!sr.EndOfStream)
                    {
                        MessageBox.Show("Error 20-03-16100 ProcessFileData: " + eSw.Message + " Miles = " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box");

                        MsgStatus = eMsgStatus.Fail;
                    }

                    //Close data stream file
                    sw.Close();

                    //Close mes file
                    sr.Close();

                    //Close local file
                    swCs.Close();

                    return;
                }


            }

            //------------------------------------------
            //END For Loop: File Processing for Compare


            string wrChtA = Path.ChangeExtension(sCompareFiles[0], null) + "_CompareChart.csv";
            // Writes the header row and then each row in table order, with a trailing comma after
            // every value.
            FileStream fsChtA = new FileStream(wrChtA, FileMode.Create);
            StreamWriter swChtA = new StreamWriter(fsChtA);

            foreach (DataColumn col in dtTagTable.Columns)
            {
                swChtA.Write(col.ColumnName + ",");
            }
            swChtA.WriteLine();
            foreach (DataRow row in dtTagTable.Rows)
            {
                foreach (DataColumn col in dtTagTable.Columns)
                {
                    // DBNull.ToString gives an empty string, so cells that were never set come out
                    // empty.
                    string tmpStr = row[col].ToString();
                    swChtA.Write(tmpStr + ",");
                }
                swChtA.WriteLine();
            }
            swChtA.Close();




            MsgStatus = eMsgStatus.Complete;

        }

        /// <summary>
        /// Turns a 27-character timestamp laid out as in dLogStartSecs into a second count within
        /// the year, adding one year's seconds when the year is one past the log start year. It
        /// sets CurDateTime as a side effect. On failure it shows a warning and returns whatever
        /// has been summed so far.
        /// </summary>
        private double TallySeconds(string _Time)
        {
            bool bLeap;
            int iFebDays, iDay, iMin, iHour, iSec, iMonth;
            string sYear;
            string sMiles = "1000";
            string sMonths, sDays, sHours, sMins, sSecs;
            double tmpYr;

            double dSeconds = 0;

            try
            {
                sMiles = "1100";
                // Fixed offsets: month at 1, day at 4, four-digit year at 7 with its last two
                // digits at 9, hour at 12, minute at 15, and nine characters of seconds with
                // fraction at 18.
                sSecs = _Time.Substring(18, 9);
                sYear = _Time.Substring(9, 2);
                sMonths = _Time.Substring(1, 2);
                sMiles = "1130";
                sDays = _Time.Substring(4, 2);
                sHours = _Time.Substring(12, 2);
                sMins = _Time.Substring(15, 2);
                dSeconds = Convert.ToDouble(sSecs, System.Globalization.CultureInfo.InvariantCulture);
                dSeconds = dSeconds + (Convert.ToDouble(sMins, System.Globalization.CultureInfo.InvariantCulture) * 60);

                sMiles = "1200";
                dSeconds = dSeconds + (Convert.ToDouble(sHours, System.Globalization.CultureInfo.InvariantCulture) * 60 * 60);
                // The day of the month adds whole days, so day 1 already adds 86400.
                dSeconds = dSeconds + (Convert.ToDouble(sDays, System.Globalization.CultureInfo.InvariantCulture) * 24 * 60 * 60);

                tmpYr = Convert.ToDouble(sYear, System.Globalization.CultureInfo.InvariantCulture);
                // Reads the last two digits of the log start year, so CsvHdrIn.LogStartDate has to
                // be set; each call also overwrites CsvHdrIn.LogStartYr.
                CsvHdrIn.LogStartYr = CsvHdrIn.LogStartDate.Substring(8, 2);
                double tmpFullYear = Convert.ToDouble(CsvHdrIn.LogStartYr, System.Globalization.CultureInfo.InvariantCulture);
                double tmpHowFarIntoYear = (tmpYr - tmpFullYear);
                double tmpYrTally = 0;

                // Only a year difference of exactly 1 adds a full year: 31622400 seconds after a
                // start year divisible by 4, otherwise 31536000. Any other difference adds
                // nothing.
                if ((tmpFullYear % 4) == 0)//determine leap years differences
                {
                    if (tmpHowFarIntoYear == 1)
                    {
                        tmpYrTally = 31622400;
                    }

                }
                else
                {
                    if (tmpHowFarIntoYear == 1)
                    {
                        tmpYrTally = 31536000;
                    }

                }

                bLeap = false;
                // The leap year test uses only divisibility by 4 of the two-digit year.
                if ((tmpYr % 4) == 0)
                {
                    bLeap = true;
                }
                if (bLeap)
                {
                    iFebDays = 29;
                }
                else
                {
                    iFebDays = 28;
                }

                sMiles = "2050";
                iDay = Convert.ToInt16(sDays);
                iHour = Convert.ToInt16(sHours);
                iMin = Convert.ToInt16(sMins);

                sMiles = "2090";
                // The fraction is dropped for CurDateTime, which holds whole seconds.
                iSec = (int)Convert.ToDouble(sSecs, System.Globalization.CultureInfo.InvariantCulture);
                iMonth = Convert.ToInt32(sMonths);
                int tmpYear = Convert.ToInt32(_Time.Substring(7, 4));

                sMiles = "2200";
                // CurDateTime is set before the month total is added, so it is updated even if a
                // later step fails.
                CurDateTime = new DateTime(tmpYear, iMonth, iDay, iHour, iMin, iSec);
                sMiles = "2250";
                // Adds the days of the earlier months; February adds 31 days, and each later month
                // adds the running total with 28 or 29 February days.
                switch (iMonth)
                {
                    case 1: //JAN 
                        dSeconds = dSeconds + 0;
                        break;
                    case 2: //FEB
                        dSeconds = dSeconds + 2678400;
                        break;
                    case 3: //MAR
                        dSeconds = dSeconds + ((31 + iFebDays) * 24 * 60 * 60);
                        break;
                    case 4: //APR
                        dSeconds = dSeconds + (((31 + iFebDays) + 31) * 24 * 60 * 60);
                        break;
                    case 5: //MAY
                        dSeconds = dSeconds + ((((31 + iFebDays) + 31) + 30) * 24 * 60 * 60);
                        break;
                    case 6: //JUN
                        dSeconds = dSeconds + ((((31 + iFebDays) + 31) + 30 + 31) * 24 * 60 * 60);
                        break;
                    case 7: //JUL
                        dSeconds = dSeconds + ((((31 + iFebDays) + 31) + 30 + 31 + 30) * 24 * 60 * 60);
                        break;
                    case 8: //AUG
                        dSeconds = dSeconds + ((((31 + iFebDays) + 31) + 30 + 31 + 30 + 31) * 24 * 60 * 60);
                        break;
                    case 9: //SEP
                        dSeconds = dSeconds + ((((31 + iFebDays) + 31) + 30 + 31 + 30 + 31 + 31) * 24 * 60 * 60);
                        break;
                    case 10: //OCT
                        dSeconds = dSeconds + ((((31 + iFebDays) + 31) + 30 + 31 + 30 + 31 + 31 + 30) * 24 * 60 * 60);
                        break;
                    case 11: //NOV
                        dSeconds = dSeconds + ((((31 + iFebDays) + 31) + 30 + 31 + 30 + 31 + 31 + 30 + 31) * 24 * 60 * 60);
                        break;
                    case 12: //DEC
                        dSeconds = dSeconds + ((((31 + iFebDays) + 31) + 30 + 31 + 30 + 31 + 31 + 30 + 31 + 30) * 24 * 60 * 60);
                        break;
                }
                // Worked case: day 15 of month 3, 10:20:30.000000, in a two-digit year not
                // divisible by 4, matching the log start year. This gives 30 + 1200 + 36000 +
                // 1296000 = 1333230, plus 59 days (5097600) for March, for 6430830 in total.
                dSeconds = dSeconds + tmpYrTally;

            }
            catch (Exception eTime)
            {
                // The warning is shown on the desktop. The returned count can be partial, and
                // CurDateTime keeps its previous value if the error came before it was set.
                MessageBox.Show("Error 20-03-2050 TallySeconds: " + eTime.Message + " Diag: " + sMiles, "GALVEFEN Trident Receiver SR Series Status Box", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }

            return dSeconds;
        }


    }
}
