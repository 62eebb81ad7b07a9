/*
 * Filters tag detections from a receiver's CSV log. ProcessFileData reads the log twice. The first
 * pass estimates its size and collects its "End" lines. The second pass sends each data line (one
 * containing "G72") to the SVP or MinMode line filter, and each other line to ProcessCsvHdr. Both
 * filters record detections through DataOut into the shared table dtDBTbl at row iPts. At each new
 * log, size split and end of file, the part is written out as summary, data, cleaned, rejected and
 * sensor files, optionally stored in a database, and the per-part tables are rebuilt.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;
using Microsoft.VisualBasic;

namespace GALVEFEN.WinSonicRec
{
   /// <summary>
   /// Holds one input log's filtering run. The per-part tables, writers and counters are fields
   /// because the line filters, DataOut and the output builders share them across calls.
   /// FilterType, the sensor code arrays and fAddToDataBase must be set before ProcessFileData is
   /// called.
   /// </summary>
   public class tDataFilter :	IDisposable
	{

        /// <summary>
        /// Classifies one detection for DataOut. Normal and SensorNormal add a new result row.
        /// Temperature and Depth fill the row already created for their sensor tag, found through
        /// dtSensorTable row iDtgR. TemperatureX and DepthX mark a plain code whose tag row was
        /// earlier labelled T or D. ProcessCsvSvpDataLine turns them back into Normal before
        /// calling DataOut, whose switch has no case for them.
        /// </summary>
        public enum eCodeType
        {
           Normal,
           SensorNormal,
           Temperature,
           Depth,
           TemperatureX,
           DepthX
        }
		/// <summary>
		/// The three status fields are public so a polling caller can follow the run; this class
		/// writes them and does not read MsgStatus or StatusType back.
		/// </summary>
		public eMsgStatus	MsgStatus;
        public ePartStatus PartStatus;
        /// <summary>
        /// Set by the SVP line filter: Data_Not_Started for a detection timed before the log start,
        /// Normal otherwise.
        /// </summary>
        public eStatusType StatusType;
        /// <summary>
        /// Every failure path in this class sets Fail, and ProcessFileData sets Complete as its
        /// last step; the other values name the phase currently running.
        /// </summary>
        public enum eMsgStatus
		{
			NA,
			Idle,
            PartitioningFiles, 
            PreparingToFilter,
			BuildingFilterFile,
            BuildingSensorTagData,
			BuildingSummaryTable,
			LoadingFile,
			WritingDatabase,
			Complete,
			Fail
		}
        /// <summary>
        /// Only Idle, PartFileBuilt and PartSummaryFileBuilt are assigned in this class.
        /// RenderingPartSummaryFile is only tested, by a wait in ProcessFileData that expects the
        /// caller to set it.
        /// </summary>
        public enum ePartStatus
        {
            NA,
            Idle,
            RenderingPartSummaryFile,
            PartFileBuilt, 
            PartSummaryFileBuilt, 
            PartSummaryFileRendered,
            Fail
        }

        public enum eStatusType
        {
            Idle,
            Normal,
            Data_Not_Started
        }

		/// <summary>
		/// ProcessFileData sizes its part estimate and progress totals with the literal 500000
		/// rather than this constant, so the two must change together.
		/// </summary>
		public const int ciMaxLines = 500000;	// limit number of lines written to a partition file at once
        /// <summary>
        /// Also decides whether MinMode writes filtered rows to the _MData file, whether rejected
        /// tags appear in the summary, and whether filtered rows reach the database.
        /// </summary>
        public bool fRemoveFilteredData = true;	// can be used from unit test or API, if true then  _FLTR.csv files have removed lines flagged as filtered
        /// <summary>
        /// iFilePartNum counts size splits over the whole file and is not reset. iPartNum, which
        /// goes into file names, restarts at 1 with each new log.
        /// </summary>
        private int	iFilePartNum = 1;
        private int iPartNum = 1;
		/// <summary>
		/// Set by the MinMode tag lookup when the current code already has a row.
		/// </summary>
		private	bool fTagFnd=false;
		/// <summary>
		/// Progress counters for a poller. Each phase resets them to its own scale (tags, rows,
		/// lines or bytes), so values only compare within one phase.
		/// </summary>
		public	long lProgressStep;
		public	long lTotalSteps;
		/// <summary>
		/// Index of the last row added to the SVP tag table. It starts at -1 so the first new tag
		/// lands on row 0, and it stays equal to Rows.Count - 1.
		/// </summary>
		private	int iRow;
		/// <summary>
		/// Row of dtSensorTable paired with the current temperature or depth reading.
		/// ProcessCsvSvpDataLine sets it before calling DataOut, which reads it for those two code
		/// types.
		/// </summary>
		private	int iDtgR;					// digest loop reference

		/// <summary>
		/// First sensor row the pairing scan still looks at. It moves forward as readings pair or
		/// age out, and is reset to 0 whenever a new sensor table is defined.
		/// </summary>
		private int iDref;					// loop reference for SensorTbl

#region Constants

        /// <summary>
        /// Gaps in seconds between a sensor tag's code and a follow-up code. A gap strictly inside
        /// 0.075–0.085 is taken as the first reading (temperature, or depth when temperature is
        /// off). A gap inside 0.15–0.17 is taken as the depth reading.
        /// </summary>
        public const double cdSensorPrd1Min = 0.075;
        public const double cdSensorPrd1Max = 0.085;
        public const double cdSensorPrd2Min = 0.15;
        public const double cdSensorPrd2Max = 0.17;

#endregion

#region Variables

		/// <summary>
		/// dSecs is both TallySeconds' accumulator and its return value, so a parse failure there
		/// returns what this field already held. dTimeDiff is the MinMode gap since the tag's last
		/// detection. dEstPrd keeps the last estimated period the SVP filter computed.
		/// </summary>
		private	double	dSecs, dTimeDiff, dTimeCalc, dAvePrd, dEstPrd, dEstPrdCnt, dStdDev;
		/// <summary>
		/// Only printed in the sensor data file header when depth is in use; set by the caller.
		/// </summary>
		public	double	dBarometricPress;
		private	int		iTg, iPts;
		private	long	lSignalAve;
		/// <summary>
		/// sMiles records how far the current method got and is shown in error boxes. sConn holds
		/// the connection string set in ProcessFileData.
		/// </summary>
		private	string	sPartNum, sMiles, sDebug, sConn;
		private	string	sOldTag;
        /// <summary>
        /// Path of the per-part file that receives each line the SVP filter keeps. BuildFilterFile
        /// reads it back, and ProcessFileData then deletes it.
        /// </summary>
        private string sPtFilteredOut;

		/// <summary>
		/// Input path. ProcessFileData lower-cases it and then turns every "sr" into "SR"; all
		/// output names are derived from that form.
		/// </summary>
		private string	sCsvFile;
		/// <summary>
		/// Path of the most recent summary file written by BuildFilterSummaryTable.
		/// </summary>
		public	string sSummaryCsvFile;

		/// <summary>
		/// Log number as text, used in output names and file headers; it starts at "1".
		/// </summary>
		public string sLogNum;

		/// <summary>
		/// Kept as fields so Dispose can release them; newDataTable replaces them for each part.
		/// </summary>
		private	DataColumn	colDetDateTime;
		private	DataColumn	colTagCode;
		private	DataColumn	colDetNum;
		private	DataColumn	colDspVer;
		private	DataColumn	colBitPrd;
		private	DataColumn	colEstPRI;
		private	DataColumn	colEventNum;
		private	DataColumn	colFileFormatVer;
		private	DataColumn	colFileName;
		private	DataColumn	colFiltered;
		private	DataColumn	colFilterType;
		private	DataColumn	colFirmwareVer;
		private	DataColumn	colLogStartDate;
		private	DataColumn	colLogEndDate;
		private	DataColumn	colMultipath;
		private	DataColumn	colNominalPRI;
		private	DataColumn	colPressure;
		private	DataColumn	colRecSerialNum;
		private	DataColumn	colSigStr;
		private	DataColumn	colSitePt1;
		private	DataColumn	colSitePt2;
		private	DataColumn	colSitePt3;
		private	DataColumn	colTemp;
		private	DataColumn	colThreshold;
		private	DataColumn	colTilt;
		private	DataColumn	colTimeSinceLastDet;
		private	DataColumn	colImportTime;
		private	DataColumn	colVBatt;
		private	DataColumn	colAvePRI;
		private	DataColumn	colReleaseDate;
		private	DataColumn	colFalseCode;
		private	DataColumn	colFalseCodePrd;
		private	DataColumn	colNotes;


		private	DataColumn	colDepthTagCode;
		private	DataColumn	colDepthTagDateTime;
		private	DataColumn	colTempTagCode;
		private	DataColumn	colTempTagDateTime;
		private	DataColumn	colSensorTag;
		private	DataColumn	colTagPressure;
		private	DataColumn	colTagTemperature;
		private	DataColumn	colTagDepth;
		private	DataColumn	colSensorPrd;


        /// <summary>
        /// Its IsUsingTemperature and IsUsingDepth flags choose the columns of every table and the
        /// fields of every output line. Its converters turn sensor codes into temperature, pressure
        /// and depth.
        /// </summary>
        private SensorTagData _sensorTagInfo;


        /// <summary>
        /// One row per recorded detection of the current part; a depth reading adds no row but
        /// fills the row of its sensor tag. iPts is the index of the next row, and the row indices
        /// stored in CodeIdx and TagIdx refer to this table.
        /// </summary>
        public DataTable	dtDBTbl;
		/// <summary>
		/// One row per sensor tag detection, filled in later by its temperature and depth readings;
		/// TagIdx points back into dtDBTbl.
		/// </summary>
		private	DataTable	dtSensorTable;
		/// <summary>
		/// Per-tag state of the active filter; its columns come from DefineSvpTbl or
		/// DefineMinModeTbl.
		/// </summary>
		private	DataTable	dtTagTable;

		/// <summary>
		/// LINQ to SQL context created in ProcessFileData; ToDataBase reads and inserts through it.
		/// </summary>
		public tCollectedTagData	dbTagData;
		/// <summary>
		/// Parsed form of the current data line. TagPeriodInvalid passes this field to DataOut in
		/// some branches, and the MinMode filter hands in the same object as _DataIn, so both refer
		/// to one detection.
		/// </summary>
		private	tCsvDataIn			CsvDataIn;
		/// <summary>
		/// Header values from ProcessCsvHdr. dLogStartSecs and DataOut read them, so header lines
		/// must be processed before the data lines they describe.
		/// </summary>
		private	tCsvHdrIn			CsvHdrIn;

		/// <summary>
		/// Must be set when a sensor feature is on, since the SVP filter loops over its Length.
		/// </summary>
		public	string[]	sSensorTagCodes;	//holds the sensor tag codes from the .xml file
		public	string[]	sTagCodes;			//holds the tag codes from the .xml file

		
		private	string[,]	sTags = new string[150,5];

#endregion

#region Instance Variables

        /// <summary>
        /// When true, ProcessFileData creates the data folder and database if the folder is
        /// missing, and calls ToDataBase after each part.
        /// </summary>
        public bool fAddToDataBase = false;
        /// <summary>
        /// Display text. strFilePartNum is the current size-split number. strTotParts first holds
        /// the estimated part count and is replaced by the last part number at the end.
        /// </summary>
        public string strFilePartNum;
        public string strTotParts;

		/// <summary>
		/// Date stamp of the log being finished, used in the names of the files closed at a log
		/// change.
		/// </summary>
		public string sLogStart_Old = " ";
		/// <summary>
		/// Supplies nominal periods (AssignedPeriod), range checks (PeriodOk, WindowOk), the
		/// minimum signal strength and the period limits.
		/// </summary>
		private tFilter Filter;
		/// <summary>
		/// Must be set before ProcessFileData; it selects the SVP or MinMode path throughout.
		/// </summary>
		public tFilter.eFilterSpecs FilterType;

		/// <summary>
		/// Writer for the part's _MData file. The SVP filter writes one diagnostic line per
		/// detection to it; MinMode writes the data header and each row it emits.
		/// </summary>
		private StreamWriter wDebugP;

		private string[] strFileNameCur = new string[8];
		private string[] strFileNamePrev = new string[8];
		private string[] strParts = new string[13];

#endregion

#region Constructor

		/// <summary>
		/// Builds dtDBTbl immediately from the sensor flags, so sInfo must be non-null. The other
		/// tables and the writers are created by ProcessFileData.
		/// </summary>
		public tDataFilter(string _CsvFile, tFilter _Filter, SensorTagData sInfo)
		{
			sCsvFile = _CsvFile;
			Filter = _Filter;
            _sensorTagInfo = sInfo;

			MsgStatus = eMsgStatus.Idle;
            PartStatus = ePartStatus.Idle;
            StatusType = eStatusType.Idle;
			
			sSummaryCsvFile = "";
			
			sLogNum = "1";

			newDataTable();
		}

		/// <summary>
		/// Expects ProcessFileData to have run, since wDebugP, dbTagData and dtTagTable are created
		/// there.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				wDebugP.Close();

				dbTagData.Dispose();

				dtTagTable.Dispose();
				dtDBTbl.Dispose();
				colAvePRI.Dispose();
				colBitPrd.Dispose();
				colDetDateTime.Dispose();
				colDetNum.Dispose();
				colDspVer.Dispose();
				colEstPRI.Dispose();
				colEventNum.Dispose();
				colFileFormatVer.Dispose();
				colFileName.Dispose();
				colFiltered.Dispose();
				colFilterType.Dispose();
				colFirmwareVer.Dispose();
				colImportTime.Dispose();
				colLogEndDate.Dispose();
				colLogStartDate.Dispose();
				colMultipath.Dispose();
				colNominalPRI.Dispose();
				colNotes.Dispose();
				colRecSerialNum.Dispose();
				colReleaseDate.Dispose();
				colFalseCode.Dispose();
				colFalseCodePrd.Dispose();
				colPressure.Dispose();
				colSigStr.Dispose();
				colSitePt1.Dispose();
				colSitePt2.Dispose();
				colSitePt3.Dispose();
				colTagCode.Dispose();
				colTemp.Dispose();
				colThreshold.Dispose();
				colTilt.Dispose();
				colTimeSinceLastDet.Dispose();
				colVBatt.Dispose();
			}
		}

        /// <summary>
        /// SuppressFinalize follows the managed release, as in the usual dispose pattern.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		
#endregion

#region Methods

		/// <summary>
		/// Header for the Cleaned and Rejected files. Its columns must stay in step with
		/// BuildCleanedDataLineString, whose first field is FileName under "Internal" and whose
		/// three site parts fill "SiteName,,,". Sensor groups are added temperature first, then
		/// depth, as in the line builder.
		/// </summary>
		private	string	BuildCleanedDataHdrString()
		{

			string sLine = "Internal,";
			sLine += "SiteName,,,";
			sLine += "DateTime,";
			sLine += "TagCode,";
			sLine += "Tilt,";
			sLine += "VBatt,";
			sLine += "Temp,";
			sLine += "Pressure,";
			sLine += "SigStr,";
			sLine += "BitPrd,";
			sLine += "Threshold";

			if( _sensorTagInfo.IsUsingTemperature)
			{
				sLine += ",Temperature Date/Time,";
				sLine += "Temp SensorCode,";
				sLine += "Tag Temp(C)";
			}
			
			if(_sensorTagInfo.IsUsingDepth ) 
			{
				sLine += ",Depth Date/Time,";
				sLine += "Depth SensorCode,";
				sLine += "Tag Press(mBar),";
				sLine += "Tag Depth(m)";
			}
			return	sLine;
		}

		/// <summary>
		/// Header for the _DData and MinMode _MData files. It must match BuildDataLineString field
		/// for field, including the SensorTag group that follows Notes only when a sensor feature
		/// is on.
		/// </summary>
		private	string	BuildDataHdrString()
		{
			string sLine = "Detection Date/Time,";
			sLine += "TagCode,";
			sLine += "RecSerialNum,";
			sLine += "FirmwareVer,";
			sLine += "DspVer,";
			sLine += "FileFormatVer,";
			sLine += "LogStartDate,";
			sLine += "LogEndDate,";
			sLine += "FileName,";
			sLine += "SitePt1,";
			sLine += "SitePt2,";
			sLine += "SitePt3,";
			sLine += "Tilt,";
			sLine += "VBatt,";
			sLine += "Temp,";
			sLine += "Pressure,";
			sLine += "SigStr,";
			sLine += "BitPrd,";
			sLine += "Threshold,";
			sLine += "ImportTime,";
			sLine += "TimeSinceLastDet,";
			sLine += "Multipath,";
			sLine += "FilterType,";
			sLine += "Filtered,";
			sLine += "NominalPRI,";
			sLine += "DetNum,";
			sLine += "EventNum,";
			sLine += "EstPRI,";
			sLine += "AvePRI,";
			sLine += "FalseCode,";
			sLine += "ReleaseDate,";
			sLine += "Notes";
			
			if( _sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
			{
				sLine += ",SensorTag,";
				if( _sensorTagInfo.IsUsingTemperature)
				{
					sLine += "TempDateTime,";
					sLine += "TempSensorCode,";
					sLine += "TagTemp(C),";
				}
				
				if(_sensorTagInfo.IsUsingDepth ) 
				{
					sLine += "DepthDateTime,";
					sLine += "DepthSensorCode,";
					sLine += "TagPress(mBar),";
					sLine += "TagDepth(m),";
				}
				sLine += "SensorPrd";
			}
			return	sLine;
		}

		/// <summary>
		/// Builds one Cleaned or Rejected line from row _Pt. A cast failure, for example on a
		/// DBNull field, ends the line early and returns what was built so far. Missing site parts
		/// become three blanks, and a zero sensor value prints as a blank.
		/// </summary>
		private	string	BuildCleanedDataLineString(int _Pt)
		{
			string	sLine = " ";
			string	S;
			try
			{
				sLine  = (string) dtDBTbl.Rows[_Pt]["FileName"] + ",";
				try
				{
					S  = (string) dtDBTbl.Rows[_Pt]["SitePt1"] + ",";
					S +=  (string) dtDBTbl.Rows[_Pt]["SitePt2"] + ",";
					S +=  (string) dtDBTbl.Rows[_Pt]["SitePt3"]+ ",";
				}
				catch(System.Exception )
				{
					S = " , , ,";
				}
				sLine	+= S;
				// The date field is followed by ", " with a space, unlike the other fields.
				sLine += (string) dtDBTbl.Rows[_Pt]["DetDateTime"] + ", ";
				sLine += (string) dtDBTbl.Rows[_Pt]["TagCode"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Tilt"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["VBatt"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Temp"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Pressure"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["SigStr"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["BitPrd"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Threshold"] + ",";

				if( _sensorTagInfo.IsUsingTemperature)
				{
					sLine += (string) dtDBTbl.Rows[_Pt]["TempTagDateTime"] + ", ";
					sLine += (string) dtDBTbl.Rows[_Pt]["TempTagCode"] + ",";
					// Convert.ToString(0.0) gives "0", so this test catches an unset temperature,
					// which DataOut stores as 0.
					S = Convert.ToString((double) dtDBTbl.Rows[_Pt]["TagTemperature"]) + ",";
					if(S == "0,")
						S = " ,";
					sLine +=  S;
				}
				
				if(_sensorTagInfo.IsUsingDepth )
				{
					sLine += (string) dtDBTbl.Rows[_Pt]["DepthTagDateTime"] + ",";
					sLine += (string) dtDBTbl.Rows[_Pt]["DepthTagCode"] + ",";
					S = Convert.ToString((double) dtDBTbl.Rows[_Pt]["TagPressure"]) + ",";
					if(S == "0,")
						S = " ,";
					sLine +=  S;
					S = Convert.ToString((double) dtDBTbl.Rows[_Pt]["TagDepth"]) + ",";
					if(S == "0,")
						S = " ,";
					sLine +=  S;
				}
			}
			catch(System.Exception )
			{
				S = " , , ,";
			}

			return	sLine;
		}

		/// <summary>
		/// Builds one full line from row _Pt in BuildDataHdrString order. sDiag records the last
		/// step reached. The nested tries substitute "Missing", blanks, "NaN" or "0" for a field
		/// that cannot be read; any other failure returns the partial line.
		/// </summary>
		private	string	BuildDataLineString(int _Pt)
		{
			string	sLine = " ";
			string	sDiag = "1000";
			string	S;
			
			try
			{
				sLine  = (string) dtDBTbl.Rows[_Pt]["DetDateTime"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["TagCode"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["RecSerialNum"] + ",";
				sDiag = "1006";
				sLine += (string) dtDBTbl.Rows[_Pt]["FirmwareVer"] + ",";
				sDiag = "1500";
				sLine += (string) dtDBTbl.Rows[_Pt]["DspVer"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["FileFormatVer"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["LogStartDate"] + ",";
				sDiag = "1550";
				// LogEndDate is DBNull when ProcessFileData found no "End" line for this log: the
				// null stop date stored by DataOut becomes DBNull, and the cast throws.
				try
				{
					sLine += (string) dtDBTbl.Rows[_Pt]["LogEndDate"] + ",";
				}
				catch(Exception er)
				{
					string msgstr = er.Message + " Diag: " + sDiag;
					msgstr += " Missing 'End Log Date'. Suspected lack of 'File End' in file being filtered.";
					sLine += "Missing,";
				}

				sLine += (string) dtDBTbl.Rows[_Pt]["FileName"] + ",";
				sDiag = "2000";
				try
				{
					S  = (string) dtDBTbl.Rows[_Pt]["SitePt1"] + ",";
					S +=  (string) dtDBTbl.Rows[_Pt]["SitePt2"] + ",";
					S +=  (string) dtDBTbl.Rows[_Pt]["SitePt3"]+ ",";
				}
				catch(System.Exception )
				{
					S = " , , ,";
				}
				sLine	+= S;
				sDiag = "3000";
				sLine += (string) dtDBTbl.Rows[_Pt]["Tilt"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["VBatt"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Temp"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Pressure"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["SigStr"] + ",";
				sLine += (string) dtDBTbl.Rows[_Pt]["BitPrd"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Threshold"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["ImportTime"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["TimeSinceLastDet"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Multipath"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["FilterType"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Filtered"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["NominalPRI"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["DetNum"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["EventNum"] +",";
				// EstPRI is text. A value that does not parse, or parses to infinity or NaN, is
				// written as "NaN".
				S = (string) dtDBTbl.Rows[_Pt]["EstPRI"];
				try
				{
					double test = Convert.ToDouble(S);
					if (Double.IsInfinity(test))
					{
						sLine +=  "NaN,";
					}
					else if (Double.IsNaN(test))
					{
						sLine +=  "NaN,";
					}
					else
					{
						sLine += (string) dtDBTbl.Rows[_Pt]["EstPRI"] +",";
					}
				}
				catch (Exception)
				{
					sLine +=  "NaN,";
				}
				sDiag = "4000";
				// AvePRI stays DBNull on a row that BuildFilterFileB matched to no tag-table row;
				// the cast then fails and "0" is written.
				try
				{
					sLine += (string) dtDBTbl.Rows[_Pt]["AvePRI"] +",";
				}
				catch
				{
					sLine += "0,";
				}
				sLine += (string) dtDBTbl.Rows[_Pt]["FalseCode"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["ReleaseDate"] +",";
				sLine += (string) dtDBTbl.Rows[_Pt]["Notes"] + ",";
				sDiag = "5000";
				// A SensorTag of "N" marks an ordinary tag. Its sensor fields are written as eight
				// empty fields, whichever sensor groups are on.
				if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
				{
					S = (string)dtDBTbl.Rows[_Pt]["SensorTag"];
					if(S.Contains("N"))
					{
						sLine += (string) dtDBTbl.Rows[_Pt]["SensorTag"] + ",";
						sLine += ",,,,,,,,";
					}
					else
					{
						// Other SensorTag values are Y, T or D. Sensor fields are read as doubles,
						// so a DBNull left in one ends the line at that point.
						sLine += (string) dtDBTbl.Rows[_Pt]["SensorTag"] + ",";
						if( _sensorTagInfo.IsUsingTemperature)
						{
							sLine += (string) dtDBTbl.Rows[_Pt]["TempTagDateTime"] + ",";
							sLine += (string) dtDBTbl.Rows[_Pt]["TempTagCode"] + ",";
							sLine +=  Convert.ToString((double) dtDBTbl.Rows[_Pt]["TagTemperature"]) + ",";
						}
				
						if(_sensorTagInfo.IsUsingDepth )
						{
							sLine += (string) dtDBTbl.Rows[_Pt]["DepthTagDateTime"] + ",";
							sLine += (string) dtDBTbl.Rows[_Pt]["DepthTagCode"] + ",";
							sLine +=  Convert.ToString((double) dtDBTbl.Rows[_Pt]["TagPressure"]) + ",";
							sLine +=  Convert.ToString((double) dtDBTbl.Rows[_Pt]["TagDepth"]) + ",";
						}
						sLine +=  Convert.ToString((double) dtDBTbl.Rows[_Pt]["SensorPrd"]) + ",";
					}
				}
			}
			catch(Exception er)
			{
				string msgstr = er.Message + " Diag: " + sDiag;
				if (sDiag == "1550")
				{
					msgstr += " Missing 'End Log Date'. Suspected lack of 'File End' in file being filtered.";
				}

				S = " , , ,";
			}

			return	sLine;
		}

		/// <summary>
		/// Writes the part's summary file, one line per tag, and returns its path even after a
		/// failure. Example: "SR1.csv" with log "1", stamp "0412_1530" and part "2" gives
		/// "SR1_summary_Log1_0412_1530_2.csv". The SVP branch also sets each tag row's Filtered
		/// flag; the MinMode branch lists only tags with more than three kept detections.
		/// </summary>
		protected	string	BuildFilterSummaryTable(string _FilePartNum,	ref DataTable _TagTbl, string _CsvFile, tFilter.eFilterSpecs _Filter, string _LogStart)
		{
			bool fScnd;
			long lVal;
			int iCnt, iValid;
			double dVal, dVal1, dVal2, dStdDev1, dStdDev2, dEst;
			string sLine, s, s1;
			string sDiag = "100";
			string sFileName;
			string sSensorCode = "N";
			string sTag1 = "";
			StreamWriter wFltrP = null;


			MsgStatus = eMsgStatus.BuildingSummaryTable;
            PartStatus = ePartStatus.PartFileBuilt;
			sFileName = _CsvFile.Replace(".csv", "_summary_Log" + sLogNum + "_" + _LogStart + "_" + _FilePartNum + ".csv");
			try
			{
				DateTime	dtFirst, dtLast;
				FileStream	wP =  new FileStream(sFileName, FileMode.Create);
				wFltrP = new StreamWriter(wP);

				wFltrP.WriteLine(",,,,,Period Info");
				
				wFltrP.WriteLine(",,,,,,,,Accepted Range,,Sig Str");
				wFltrP.Write("First Date/Time,Last Date/Time,Elapsed (secs),Tag Code,Det Num,Nominal,");
				if( _Filter == tFilter.eFilterSpecs.SVP)
					wFltrP.Write("Ave,");
				else
					wFltrP.Write(",");
				sDiag = "200";
				wFltrP.Write("Est,Smallest,Largest,Ave,Min Allowed,# Filtered");
				if (_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
				{
					wFltrP.WriteLine(",Sensor Tag");
				}
				else  
				{
					wFltrP.WriteLine();
				}
				sDiag = "300";
				s = "";

				if (_TagTbl.Rows.Count != 0)
				{
					try
					{
						// Sorting replaces _TagTbl with a sorted copy. The parameter is ref, so
						// the caller's table becomes that copy too; if sorting fails the unsorted
						// table is used.
						_TagTbl.DefaultView.Sort = "Count DESC";
						_TagTbl = _TagTbl.DefaultView.ToTable();
					}
					catch (Exception er)
					{
						string msgstr = er.Message;
					}
					lTotalSteps = _TagTbl.Rows.Count;
					sDiag = "400";
					for (int iTg=0; iTg < _TagTbl.Rows.Count; iTg++)
					{
						lProgressStep = iTg;
						if( _Filter == tFilter.eFilterSpecs.SVP)
						{
							sDiag = "500";
							fScnd = false;
							// dVal is the percentage of detections used in period averages, dVal1
							// the mean kept gap (AvePrd over Count - 1 gaps), and dEst the
							// estimated period. Example: Count 40, ValidAveCnt 30, AvePrd 195 and
							// EstPrd 150 over 30 give 75 %, 5.0 s and 5.0 s.
							dVal = (int)_TagTbl.Rows[iTg]["ValidAveCnt"];
							dVal /= (int)_TagTbl.Rows[iTg]["Count"];
							dVal *= 100;
							sDiag = "600";
							dVal1 =(double)_TagTbl.Rows[iTg]["AvePrd"];
							dVal1 /= (int)_TagTbl.Rows[iTg]["Count"]-1;
							iCnt = (int)_TagTbl.Rows[iTg]["Count"];
							// With Count 0 the divisor is -1, which turns a positive sum negative,
							// so the elapsed time is used instead.
							if (dVal1 < 0)
							{
								sDiag = "610";
								dVal1 = (double)_TagTbl.Rows[iTg]["Elapsed"];
							}
							sDiag = "650";
							dVal2 =(double)_TagTbl.Rows[iTg]["EstPrdCnt"];
							if (dVal2 == 0)
							{
								dEst = 0;
							}
							else
							{
								dEst = (double)_TagTbl.Rows[iTg]["EstPrd"]/dVal2;
							}
							
							iValid = (int)_TagTbl.Rows[iTg]["ValidAveCnt"];
							
							sDiag = "680";
							sTag1 = (string) _TagTbl.Rows[iTg]["Tag"];
							if(sTag1.Contains("DEDB"))
							{
								sDiag = "681";
							}

							// A tag is kept when it has estimated periods, more than two valid
							// gaps, more than 10 % of its detections valid, and a mean gap under
							// 25 estimated periods. The example above passes, since 5.0 < 125.
							if( dVal2 > 0 && (iValid > 2) && (dVal > 10) && (dVal1 < 25*dEst))
							{
								sDiag = "1000";
								_TagTbl.Rows[iTg]["Filtered"] = "False";

								s = (string) _TagTbl.Rows[iTg]["StartDate"];
								s += "," + (string) _TagTbl.Rows[iTg]["LastDate"];
								s += string.Format(",{0:F2}",_TagTbl.Rows[iTg]["Elapsed"]);
								s += "," + (string) _TagTbl.Rows[iTg]["Tag"];
								s += "," +  Convert.ToString(_TagTbl.Rows[iTg]["Count"]);
								// AssignedPeriod returns "" when the estimate matches no nominal
								// period. The nearer of SVP and LVP then picks the nominal value,
								// and the estimate is starred.
								sLine = Filter.AssignedPeriod(dEst);
								if (sLine == "")
								{
									sDiag = "1500";
									fScnd = true;
									dStdDev1 = dEst - (double)_TagTbl.Rows[iTg]["SVP"];

									dStdDev2 = (double)_TagTbl.Rows[iTg]["LVP"] - dEst;
									if (dStdDev1 < dStdDev2) 
									{
										s += ","+  Filter.AssignedPeriod((double)_TagTbl.Rows[iTg]["SVP"]);
									}
									else
									{
										s += ","+  Filter.AssignedPeriod((double)_TagTbl.Rows[iTg]["LVP"]);
									}

								}
								else
								{
									s += ","+ sLine;
								}
								s += string.Format(",{0:F2}", dVal1);
								// A star after the mean gap flags one longer than seven estimated
								// periods, e.g. 40 s against 5 s.
								if (dVal1 > 7*dEst)
								{
									s += "*";
								}	
								s += string.Format(",{0:F2}", dEst);
								if (fScnd)
									s += "*";

								s += string.Format(",{0:F3}", _TagTbl.Rows[iTg]["SVP"]);
								s += string.Format(",{0:F3}", _TagTbl.Rows[iTg]["LVP"]);
								
								// The summed signal strength is divided by ValidAveCnt, not by
								// Count.
								lVal = (long)_TagTbl.Rows[iTg]["AveSig"];
								if((int)_TagTbl.Rows[iTg]["Count"] > 0)
								{
									lVal /= iValid;
								}
								s +=  "," + Convert.ToString(lVal);
								s +=  "," + Convert.ToString(Filter.iMinSigStr);
								s +=  "," + Convert.ToString(_TagTbl.Rows[iTg]["Reflected"]);
								if(_sensorTagInfo.IsUsingTemperature || _sensorTagInfo.IsUsingDepth )
								{
									sSensorCode = (string) _TagTbl.Rows[iTg]["Sensor"];
									s += "," + (string) _TagTbl.Rows[iTg]["Sensor"];
								}
								// Rows whose tag was labelled T or D are not written. With sensors
								// off, sSensorCode stays "N", so every row passes.
								if(sSensorCode != "T" && sSensorCode != "D")
								{
									wFltrP.WriteLine(s);
								}
							}
							else
							{
								sDiag = "3000";
								// Rejected tags are marked "True" and, unless filtered data is
								// being removed, listed with a starred count. A tag with a single
								// detection gets placeholder fields and one more Reflected.
								_TagTbl.Rows[iTg]["Filtered"] = "True";
								s = (string) _TagTbl.Rows[iTg]["StartDate"];
								s += "," + (string) _TagTbl.Rows[iTg]["LastDate"];
								s += string.Format(",{0:F2}",_TagTbl.Rows[iTg]["Elapsed"]);
								s += "," + (string) _TagTbl.Rows[iTg]["Tag"];
								if((int)_TagTbl.Rows[iTg]["Count"] == 1)
								{
									s += ",0*,NA,NA,NA,NA,NA";
									_TagTbl.Rows[iTg]["Reflected"] =  (int)_TagTbl.Rows[iTg]["Reflected"] + 1;
								}
								else
								{
									s += "," +  Convert.ToString(_TagTbl.Rows[iTg]["Count"]);
									s += "*";
									sLine = Filter.AssignedPeriod(dEst);
									// A zero estimate writes nominal "0" instead of asking
									// AssignedPeriod.
									if (dEst == 0)
									{
										sLine = "0";
									}
									else
									{
										sLine = Filter.AssignedPeriod(dEst);
									}
									if (sLine == "")
									{
										fScnd = true;
										dStdDev1 = dEst - (double)_TagTbl.Rows[iTg]["SVP"];

										dStdDev2 = (double)_TagTbl.Rows[iTg]["LVP"] - dEst;
										if (dStdDev1 < dStdDev2) 
										{
											s += ","+  Filter.AssignedPeriod((double)_TagTbl.Rows[iTg]["SVP"]);
											
										}
										else
										{
											s += ","+  Filter.AssignedPeriod((double)_TagTbl.Rows[iTg]["LVP"]);
											
										}

									}
									else
									{
										s += ","+ sLine;
									}
									s += string.Format(",{0:F2}", dVal1);
									if (dVal1 > 7*dEst)
									{
										s += "*";
									}	
									s += string.Format(",{0:F2}", dEst);
									if (fScnd)
										s += "*";
									s += string.Format(",{0:F3}", _TagTbl.Rows[iTg]["SVP"]);
									s += string.Format(",{0:F3}", _TagTbl.Rows[iTg]["LVP"]);
								}
								lVal = (long)_TagTbl.Rows[iTg]["AveSig"];
								if((int)_TagTbl.Rows[iTg]["Count"] > 0)
								{
									lVal /= iValid;
								}
								s +=  "," + Convert.ToString(lVal);
								s +=  "," + Convert.ToString(Filter.iMinSigStr);
								s +=  "," + Convert.ToString(_TagTbl.Rows[iTg]["Reflected"]);
								if(_sensorTagInfo.IsUsingTemperature || _sensorTagInfo.IsUsingDepth )
								{
									sSensorCode = (string) _TagTbl.Rows[iTg]["Sensor"];
									s += "," + (string) _TagTbl.Rows[iTg]["Sensor"];
								}

								if (! fRemoveFilteredData)
									if( sSensorCode != "T" && sSensorCode != "D")
									{
										wFltrP.WriteLine(s);
									}
							}
						}
						else // MinMode filter table
						{

							sDiag = "6200";
							// Elapsed seconds come from the two dates through DateDiff, and the
							// average-period column is left empty.
							if ((int)_TagTbl.Rows[iTg]["DetNum"] > 3)
							{
								s = (string) _TagTbl.Rows[iTg]["StartDate"];
								s1 = s;

								dtFirst = Convert.ToDateTime(s1);

								s1 = (string) _TagTbl.Rows[iTg]["LastDate"];
								dtLast = Convert.ToDateTime(s1);
								lVal = DateAndTime.DateDiff(DateInterval.Second, dtFirst, dtLast, FirstDayOfWeek.System, FirstWeekOfYear.System);

								s +=  "," + (string) _TagTbl.Rows[iTg]["LastDate"];
								s +=  "," + Convert.ToString(lVal);
								s +=  "," + (string) _TagTbl.Rows[iTg]["Tag"];
								iValid = (int)_TagTbl.Rows[iTg]["DetNum"];
								s +=  "," + Convert.ToString(iValid);
								dEst = (double)_TagTbl.Rows[iTg]["EstPRI"];
								sLine = Filter.AssignedPeriod(dEst);
								s += "," + sLine;
								s += string.Format(",,{0:F2}", dEst);
								s += string.Format(",{0:F3}", _TagTbl.Rows[iTg]["SVP"]);
								s += string.Format(",{0:F3}", _TagTbl.Rows[iTg]["LVP"]);

								lVal = (long)_TagTbl.Rows[iTg]["AveSig"];
								if((int)_TagTbl.Rows[iTg]["DetNum"] > 0)
								{
									lVal /= iValid;
								}
								s +=  "," + Convert.ToString(lVal);
								s +=  "," + Convert.ToString(Filter.iMinSigStr);
								s +=  "," + Convert.ToString(_TagTbl.Rows[iTg]["NumFiltered"]);
								// The MinMode table has no Sensor column, so its rows carry no sensor code.
								if((_sensorTagInfo.IsUsingTemperature || _sensorTagInfo.IsUsingDepth) && _TagTbl.Columns.Contains("Sensor"))
								{
									sSensorCode = (string) _TagTbl.Rows[iTg]["Sensor"];
									s += "," + (string) _TagTbl.Rows[iTg]["Sensor"];
								}
								if(sSensorCode != "T" && sSensorCode != "D")
								{
									wFltrP.WriteLine(s);
								}
							}
						}
					}
				}
				wFltrP.Close();
			}
			catch(System.Exception E)
			{
				// Any failure shows a message, closes the file and sets Fail; the path is still
				// returned.
				MessageBox.Show( "Error ViewData BuildFilterSummaryTable 6020100: " + E.Message + " Miles = " + sDiag,
					"GALVEFEN Trident Receiver SR Series Status Box" );
				wFltrP?.Close();
				MsgStatus = eMsgStatus.Fail;
			}
			return sFileName;
		}

		/// <summary>
		/// Turns the header start date into seconds by giving it the same layout as a detection
		/// time: a leading space and six decimal places, e.g. " 04/12/2023 15:30:00.000000". Both
		/// line filters call this for every line.
		/// </summary>
		public	double dLogStartSecs()
		{
			string line = " " + CsvHdrIn.LogStartDate + ".000000";
			return TallySeconds(line);
		}

		/// <summary>
		/// Records one detection in dtDBTbl at row iPts and, for MinMode, writes it to the _MData
		/// file at once. Temperature and Depth readings go back to the row their sensor tag
		/// created, found through the TagIdx of dtSensorTable row iDtgR. iPts advances except for
		/// Depth, and Temperature returns before the advance. SVP rows reach files later, through
		/// BuildFilterFileB after the post-passes.
		/// </summary>
		private void DataOut(tCsvDataIn _DataIn, bool _Filtered, bool _Multipath, tFilter.eFilterSpecs _FilterSpec, string _FilterReason, int _DetNum, double _PRI, int _Event, int _NumFiltered, string _OtherPosCode, eCodeType _CodeType) 
		{
			sMiles = "7000";
			try
			{
				sMiles = "7010";
				
				double dTemp;
				int iTemp;
				int iIdx;
				string s;

				// With a sensor feature on, the switch decides whether a row is added; with both
				// off, every call adds one.
				if (_sensorTagInfo.IsUsingTemperature || _sensorTagInfo.IsUsingDepth )
				{
					string s1;
					switch(_CodeType)
					{
						case eCodeType.Normal:  // normal tags add to table at next open position
							sMiles = "7020";
							dtDBTbl.Rows.Add(dtDBTbl.NewRow());
							// "N" marks an ordinary tag. Its sensor fields start empty or zero so
							// the line builders can read them.
							dtDBTbl.Rows[iPts]["SensorTag"] = "N";
							if( _sensorTagInfo.IsUsingTemperature)
							{
								dtDBTbl.Rows[iPts]["TempTagCode"] = "";
								dtDBTbl.Rows[iPts]["TempTagDateTime"] = "";
								dtDBTbl.Rows[iPts]["TagTemperature"] = 0;
							}

							if(_sensorTagInfo.IsUsingDepth ) 
							{
								dtDBTbl.Rows[iPts]["DepthTagCode"] = "";
								dtDBTbl.Rows[iPts]["DepthTagDateTime"] = "";
								dtDBTbl.Rows[iPts]["TagPressure"] = 0;
								dtDBTbl.Rows[iPts]["TagDepth"] = 0;
							}
							dtDBTbl.Rows[iPts]["SensorPrd"] = 0;
							break;

						case eCodeType.SensorNormal:  // Sensor tag but no sensor reading - add to table at next open position
							sMiles = "7030";
							dtDBTbl.Rows.Add(dtDBTbl.NewRow());
							// A sensor tag with no reading yet is marked "Y"; a later Temperature
							// or Depth reading relabels this row T or D.
							dtDBTbl.Rows[iPts]["SensorTag"] = "Y";
							dtDBTbl.Rows[iPts]["SensorPrd"] =0;
							if( _sensorTagInfo.IsUsingTemperature)
							{
								dtDBTbl.Rows[iPts]["TempTagCode"] = "";
								dtDBTbl.Rows[iPts]["TempTagDateTime"] = "";
								dtDBTbl.Rows[iPts]["TagTemperature"] = 0;
							}

							if(_sensorTagInfo.IsUsingDepth ) 
							{
								dtDBTbl.Rows[iPts]["DepthTagCode"] = "";
								dtDBTbl.Rows[iPts]["DepthTagDateTime"] = "";
								dtDBTbl.Rows[iPts]["TagPressure"] = 0;
								dtDBTbl.Rows[iPts]["TagDepth"] = 0;
							}
							
							break;

						case eCodeType.Temperature:  // Temperature - return to idx created by Sensor Tag and add temp data
							sMiles = "7040";
							try
							{
								// TagIdx is the row the sensor tag's detection created or, if that
								// detection was filtered, the tag's earlier kept row; see the
								// CodeIdx handling in the SVP filter.
								iIdx = (int)dtSensorTable.Rows[iDtgR]["TagIdx"];
								dtDBTbl.Rows[iIdx]["SensorTag"] = "T";
								dtDBTbl.Rows[iIdx]["TempTagCode"] = dtSensorTable.Rows[iDtgR]["TempCode"];
								dtDBTbl.Rows[iIdx]["TempTagDateTime"] = dtSensorTable.Rows[iDtgR]["TempDateTime"];
								dTemp = (double)dtSensorTable.Rows[iDtgR]["TempTimeSinceCode"];
								// Keeps the sensor period to four decimals by scaling with
								// 10000.5, truncating and dividing by 10000, e.g. 0.08127 → 812.74
								// → 812 → 0.0812.
								dTemp *= 10000.5;
								iTemp = (int)dTemp;
								dTemp = iTemp;
								dTemp /= 10000;
								dtDBTbl.Rows[iIdx]["SensorPrd"] = dTemp;
								dTemp = _sensorTagInfo.ConvertTemperatureFromCode(dtDBTbl.Rows[iIdx]["TempTagCode"].ToString());
								dtDBTbl.Rows[iIdx]["TagTemperature"] = dTemp;
								dtSensorTable.Rows[iDtgR]["Temperature"] = dTemp;
								// Returning here skips the field fill and the iPts increment, so
								// the temperature code gets no row of its own.
								return;
							}	
							catch(System.Exception e8)
							{
								string myString = e8.Message;
							}
							break;

						case eCodeType.Depth:  // Depth - return to idx created by Sensor Tag and add depth data
							try
							{
								sMiles = "7050";
								iIdx = (int)dtSensorTable.Rows[iDtgR]["TagIdx"];
								dtDBTbl.Rows[iIdx]["SensorTag"] = "D";
								dtDBTbl.Rows[iIdx]["DepthTagCode"] = dtSensorTable.Rows[iDtgR]["DepthCode"];
								dtDBTbl.Rows[iIdx]["DepthTagDateTime"] = dtSensorTable.Rows[iDtgR]["DepthDateTime"];
								dTemp = _sensorTagInfo.ConvertPressureFromCode(dtDBTbl.Rows[iIdx]["DepthTagCode"].ToString());
								dtDBTbl.Rows[iIdx]["TagPressure"] = dTemp;
								dtSensorTable.Rows[iDtgR]["Pressure"] = dTemp;
								// ConvertPressureToDepth is told the pressure is in mBar.
								dTemp = _sensorTagInfo.ConvertPressureToDepth(dTemp,SensorTagData.ePressureUnits.mBar);
								dtDBTbl.Rows[iIdx]["TagDepth"] = dTemp;
								dtSensorTable.Rows[iDtgR]["Depth"] = dTemp;
								try
								{
									sMiles = "7065";
									if(_sensorTagInfo.IsUsingTemperature)
									{
										dTemp = (double)dtSensorTable.Rows[iDtgR]["TempTimeSinceCode"];
										dTemp += (double)dtSensorTable.Rows[iDtgR]["DepthTimeSinceTemp"];
										dTemp /= 2;
									}
									else
									{
										dTemp = (double)dtSensorTable.Rows[iDtgR]["DepthTimeSinceCode"];
									}
									dTemp *= 10000.5;
									iTemp = (int)dTemp;
									dTemp = iTemp;
									dTemp /= 10000;
									dtDBTbl.Rows[iIdx]["SensorPrd"] = dTemp;
									sMiles = "7070";
									if (_Filtered)  // this could be the 2nd of a Temp/Depth pair which is shortened to the Depth data, so must look for the 1st of the filtered pair
									{
										_Filtered = false;
										dtDBTbl.Rows[iIdx]["Filtered"] = "No";
										s1 = (string)dtDBTbl.Rows[iIdx]["DetNum"];
										s1 = s1.Replace("*","");
										iTemp = Convert.ToInt32(s1);
										if(iTemp == 0)
										{
											iTemp++;
											dtDBTbl.Rows[iIdx]["DetNum"] = Convert.ToString(iTemp);
										}
										dtDBTbl.Rows[iIdx]["EventNum"] = Convert.ToString(_Event);

									}
								}
								catch(System.Exception)
								{
									// If the temperature gap was never filled, its DBNull cast
									// throws, and half the depth gap is used instead, e.g. 0.160
									// gives 0.08.
									dTemp = (double)dtSensorTable.Rows[iDtgR]["DepthTimeSinceCode"];
									dTemp /= 2;
									dTemp *= 10000.5;
									iTemp = (int)dTemp;
									dTemp = iTemp;
									dTemp /= 10000;
									dtDBTbl.Rows[iIdx]["SensorPrd"] = dTemp;
								}
							}	
							catch( System.Exception e9)
							{
								string myString = e9.Message;
							}
							break;
					}
				}
				else
				{
					dtDBTbl.Rows.Add(dtDBTbl.NewRow());
				}
				sMiles = "7120";
				if( _CodeType != eCodeType.Depth)  // there should be tag data in data_in so skip thru for Depth data
				{
					dtDBTbl.Rows[iPts]["DetDateTime"] = _DataIn.DateTime;
					dtDBTbl.Rows[iPts]["TagCode"] = _DataIn.TagCode;
					dtDBTbl.Rows[iPts]["DspVer"] = CsvHdrIn.DspVer;
					dtDBTbl.Rows[iPts]["BitPrd"] = _DataIn.BitPeriod;
					dtDBTbl.Rows[iPts]["FileFormatVer"] = CsvHdrIn.FileFormatVer;
					dtDBTbl.Rows[iPts]["FileName"] = _DataIn.FileName;
					dtDBTbl.Rows[iPts]["FirmwareVer"] = CsvHdrIn.FirmwareVer;
					dtDBTbl.Rows[iPts]["LogStartDate"] = CsvHdrIn.LogStartDate;
					dtDBTbl.Rows[iPts]["LogEndDate"] = CsvHdrIn.LogStopDate;
					dtDBTbl.Rows[iPts]["Pressure"] = _DataIn.Pressure;
					dtDBTbl.Rows[iPts]["RecSerialNum"] =CsvHdrIn.SerialNumber;
					dtDBTbl.Rows[iPts]["SigStr"] = _DataIn.SigStr;
					dtDBTbl.Rows[iPts]["SitePt1"] = _DataIn.SiteName1;
					dtDBTbl.Rows[iPts]["SitePt2"] =	_DataIn.SiteName2;
					dtDBTbl.Rows[iPts]["SitePt3"] = _DataIn.SiteName3;
					dtDBTbl.Rows[iPts]["Temp"] = _DataIn.Temperature;
					dtDBTbl.Rows[iPts]["Threshold"] = _DataIn.Threshold;
					dtDBTbl.Rows[iPts]["Tilt"] = _DataIn.Tilt;
					sMiles = "7130";
					if(_DataIn.TagCode.Contains("662D"))
					{
						sMiles = "650";
					}
					// An empty gap is stored as "0", which BuildFilterFile's first pass replaces
					// with a computed gap.
					if( _DataIn.TimeSinceLastDet == null || _DataIn.TimeSinceLastDet == "")
					{
						_DataIn.TimeSinceLastDet ="0";
					}
					dtDBTbl.Rows[iPts]["TimeSinceLastDet"] = _DataIn.TimeSinceLastDet;
					// ImportTime is the local clock when filtering ran, not a value from the file.
					dtDBTbl.Rows[iPts]["ImportTime"] = Convert.ToString(DateTime.Now);
					dtDBTbl.Rows[iPts]["VBatt"] =	_DataIn.VBatt;

					if(_FilterSpec ==  tFilter.eFilterSpecs.MinMode)
					{
						dtDBTbl.Rows[iPts]["FilterType"] = "MinMode";
						// MinMode rows get a blank AvePRI so BuildDataLineString can cast it.
						dtDBTbl.Rows[iPts]["AvePRI"] = "  ";
					}
					else
					{
						dtDBTbl.Rows[iPts]["FilterType"] = "SVP";
					}
	
					if ( _Filtered)  // write filtered data by tag
					{
						// A filtered row carries its filtered count with a star in DetNum, e.g.
						// "3*", and zero periods. Code that reads DetNum back strips the star
						// first.
						dtDBTbl.Rows[iPts]["Filtered"] = "Yes";
						dtDBTbl.Rows[iPts]["NominalPRI"] = "0";
						dtDBTbl.Rows[iPts]["DetNum"] = Convert.ToString(_NumFiltered) + "*";
						dtDBTbl.Rows[iPts]["EstPRI"] = "0";
						dtDBTbl.Rows[iPts]["EventNum"] = "0";
					}
					else
					{
						dtDBTbl.Rows[iPts]["Filtered"] = "No";
						// Kept rows get the nominal period for _PRI as well as the raw estimate.
						dtDBTbl.Rows[iPts]["NominalPRI"] = Filter.AssignedPeriod(_PRI);
						dtDBTbl.Rows[iPts]["DetNum"] = Convert.ToString(_DetNum);
						dtDBTbl.Rows[iPts]["EstPRI"] = Convert.ToString(_PRI);
						dtDBTbl.Rows[iPts]["EventNum"] = Convert.ToString(_Event);
					}
					sMiles = "7140";
					if(_Multipath)
					{
						dtDBTbl.Rows[iPts]["Multipath"] = "Yes";
					}
					else
					{
						dtDBTbl.Rows[iPts]["Multipath"] = "No";
					}
					dtDBTbl.Rows[iPts]["FalseCode"] = _OtherPosCode;
					dtDBTbl.Rows[iPts]["ReleaseDate"] = "";
					dtDBTbl.Rows[iPts]["Notes"] = _FilterReason;
					sMiles = "7150";
				}
				// Only MinMode writes here, streaming each row as it is made. With
				// fRemoveFilteredData set, only rows marked "No" are written.
				if(_CodeType == eCodeType.Normal || _CodeType == eCodeType.Depth)
				{
					if(_FilterSpec ==  tFilter.eFilterSpecs.MinMode)
					{
						if(fRemoveFilteredData)
						{
							if((string)dtDBTbl.Rows[iPts]["Filtered"] == "No")
							{
								s = BuildDataLineString(iPts);
								wDebugP.WriteLine(s);
							}
						}
						else
						{
							s = BuildDataLineString(iPts);
							wDebugP.WriteLine(s);
						}
					}
				}
				sMiles = "7160";
				// Depth readings share their sensor tag's row, so the next row index moves only
				// for other codes.
				if(_CodeType != eCodeType.Depth)
					iPts++;
			}
			catch(System.Exception E)
			{
				MessageBox.Show( "Error DataOut 100: " + E.Message + " Miles = " + sMiles,
					"GALVEFEN Trident Receiver SR Series Status Box");
				MsgStatus = eMsgStatus.Fail;
			}
			if(_DataIn.TagCode.Contains("4D5B"))
			{
				sMiles = "650";
			}
		}

		/// <summary>
		/// Creates an empty sensor table with base columns plus the temperature and depth groups
		/// the flags call for; DepthTimeSinceTemp exists only when both are on. iDref is reset
		/// because old row positions no longer apply. This must run before the SVP filter sees a
		/// sensor tag.
		/// </summary>
		public	void DefineSensorDataTbl(ref DataTable _SensorTbl)
		{
			_SensorTbl = new DataTable("Sensor_Data_Table");
			DataColumn	colSensorDateTime;
			DataColumn	colSensorTagCode;
			DataColumn	colSensorTime;
			DataColumn	colTagIdx;
			DataColumn	colTempDateTime;
			DataColumn	colTempTagCode;
			DataColumn	colTempSecs;
			DataColumn	colTempTimeCode;
			DataColumn	colDepthDateTime;
			DataColumn	colDepthTagCode;
			DataColumn	colDepthTimeCode;
			DataColumn	colTemperature;
			DataColumn	colTempTimeDepth;
			DataColumn	colDepth;
			DataColumn	colPressure;

			colSensorDateTime = new DataColumn("CodeDateTime", typeof(string));
			colSensorTagCode = new DataColumn("TagCode", typeof(string));
			colSensorTime = new DataColumn("Secs", typeof(double));
			colTagIdx =  new DataColumn("TagIdx", typeof(int));
			_SensorTbl.Columns.Add(colSensorDateTime);
			_SensorTbl.Columns.Add(colSensorTagCode);
			_SensorTbl.Columns.Add(colSensorTime);
			_SensorTbl.Columns.Add(colTagIdx);

			if(_sensorTagInfo.IsUsingTemperature)
			{
				colTempDateTime = new DataColumn("TempDateTime", typeof(string));
				colTempTagCode = new DataColumn("TempCode", typeof(string));
				colTempSecs = new DataColumn("TempSecs", typeof(double));
				colTempTimeCode =  new DataColumn("TempTimeSinceCode", typeof(double));
				colTemperature =  new DataColumn("Temperature", typeof(double));
				_SensorTbl.Columns.Add(colTempDateTime);
				_SensorTbl.Columns.Add(colTempTagCode);
				_SensorTbl.Columns.Add(colTempSecs);
				_SensorTbl.Columns.Add(colTempTimeCode);
				_SensorTbl.Columns.Add(colTemperature);

			}
			if(_sensorTagInfo.IsUsingDepth)
			{
				colDepthDateTime = new DataColumn("DepthDateTime", typeof(string));
				colDepthTagCode = new DataColumn("DepthCode", typeof(string));
				colDepthTimeCode =  new DataColumn("DepthTimeSinceCode", typeof(double));
				if(_sensorTagInfo.IsUsingTemperature)
				{
					colTempTimeDepth =  new DataColumn("DepthTimeSinceTemp", typeof(double));
					_SensorTbl.Columns.Add(colTempTimeDepth);

				}
				colPressure =  new DataColumn("Pressure", typeof(double));
				colDepth =  new DataColumn("Depth", typeof(double));

				_SensorTbl.Columns.Add(colDepthDateTime);
				_SensorTbl.Columns.Add(colDepthTagCode);
				_SensorTbl.Columns.Add(colDepthTimeCode);
				_SensorTbl.Columns.Add(colPressure);
				_SensorTbl.Columns.Add(colDepth);
			}
			iDref = 0;
		}

		/// <summary>
		/// Creates the SVP per-tag table. Time holds the seconds of the tag's last detection and
		/// Count its kept detections. AvePrd is the sum of kept gaps; SVP and LVP are the shortest
		/// and longest valid gaps (1 and 100 mean unset). EstPrd and EstPrdCnt are the sum and
		/// count behind the estimated period. AveSig is the summed signal strength and Reflected
		/// the rejected count. Sensor is added only with a sensor feature on.
		/// </summary>
		public	void DefineSvpTbl(ref DataTable _SvpTbl)
		{
			_SvpTbl = new DataTable("SVP_Filter_Data");
			DataColumn	colStart;
			DataColumn	colLast;
			DataColumn	colTime;
			DataColumn	colTag,colLine;
			DataColumn	colCount,colElapsed,colMulti, colStartSec;
			DataColumn	colSignal, colAvePrd, colAveSig;
			DataColumn	colSVP;
			DataColumn	colLVP;
			DataColumn	colEst;
			DataColumn	colEstPrdCnt;
			DataColumn	colPredict;
			DataColumn	colMiss;
			DataColumn	colFiltered;
			DataColumn	colReflected;
			DataColumn	colValid;
			DataColumn	colValidCnt;
			DataColumn  colEvent;
			DataColumn colTag_Corrected;
			DataColumn colCodeIdx;
			DataColumn colSensor;

			colStart = new DataColumn("StartDate", typeof(string));
			colLast = new DataColumn("LastDate", typeof(string));
			colTime = new DataColumn("Time", typeof(double));
			colTag = new DataColumn("Tag", typeof(string));
			colSignal = new DataColumn("Sig", typeof(int));
			colCount = new DataColumn("Count", typeof(int));
			colLine = new DataColumn("Line", typeof(string));

			colAvePrd =  new DataColumn("AvePrd", typeof(double));
			colElapsed =  new DataColumn("Elapsed", typeof(double));
			colMulti =  new DataColumn("Multi", typeof(int));
			colStartSec =  new DataColumn("StartSec", typeof(double));
			colSVP =  new DataColumn("SVP", typeof(double));
			colLVP =  new DataColumn("LVP", typeof(double));
			colEst =  new DataColumn("EstPrd", typeof(double));
			colEstPrdCnt =  new DataColumn("EstPrdCnt", typeof(double));
			colPredict =  new DataColumn("Predicted", typeof(double));
			colMiss =  new DataColumn("Missing", typeof(double));
			colAveSig =  new DataColumn("AveSig", typeof(long));
			colFiltered =  new DataColumn("Filtered", typeof(string));
			colReflected =  new DataColumn("Reflected", typeof(int));
			colValid =  new DataColumn("ValidAve", typeof(double));
			colValidCnt =  new DataColumn("ValidAveCnt", typeof(int));
			colEvent = new DataColumn("Event", typeof(int));
			// Tag_Corrected collects other codes that fit this tag's period, as "CODE-n," entries
			// counted by BuildFilterFile. CodeIdx is the dtDBTbl row of the tag's last kept sensor
			// detection.
			colTag_Corrected = new DataColumn("Tag_Corrected", typeof(string));
			colCodeIdx = new DataColumn("CodeIdx", typeof(string));
			colSensor = new DataColumn("Sensor", typeof(string));
			

			_SvpTbl.Columns.Add(colStart);
			_SvpTbl.Columns.Add(colLast);
			_SvpTbl.Columns.Add(colTime);
			_SvpTbl.Columns.Add(colTag);
			_SvpTbl.Columns.Add(colSignal);
			_SvpTbl.Columns.Add(colCount);
			_SvpTbl.Columns.Add(colLine);
			_SvpTbl.Columns.Add(colAvePrd);
			_SvpTbl.Columns.Add(colElapsed);
			_SvpTbl.Columns.Add(colMulti);
			_SvpTbl.Columns.Add(colStartSec);
			_SvpTbl.Columns.Add(colSVP);
			_SvpTbl.Columns.Add(colLVP);

			_SvpTbl.Columns.Add(colEst);
			_SvpTbl.Columns.Add(colEstPrdCnt);
			_SvpTbl.Columns.Add(colPredict);
			_SvpTbl.Columns.Add(colMiss);
			_SvpTbl.Columns.Add(colAveSig);
			
			_SvpTbl.Columns.Add(colFiltered);
			_SvpTbl.Columns.Add(colReflected);
			
			_SvpTbl.Columns.Add(colValidCnt);
			_SvpTbl.Columns.Add(colValid);
			
			_SvpTbl.Columns.Add(colEvent);
			_SvpTbl.Columns.Add(colTag_Corrected);
			_SvpTbl.Columns.Add(colCodeIdx);
			if(_sensorTagInfo.IsUsingTemperature || _sensorTagInfo.IsUsingDepth )
			{
				_SvpTbl.Columns.Add(colSensor);
			}
			
		}

		/// <summary>
		/// Creates the MinMode table. Each tag has a window of up to 13 slots, each holding a time
		/// (DTn), a gap (Prdn) and a raw line (Linen). IdxNum counts filled slots, EstPRI is the
		/// current period, and SVP and LVP are the shortest and longest emitted periods.
		/// </summary>
		public	void DefineMinModeTbl(ref DataTable _MinModeTbl)
		{
			_MinModeTbl = new DataTable("MinMode_Filter_Data");
			DataColumn	colStart;
			DataColumn	colLast;
			DataColumn	colLstRd;
			DataColumn	colTag;
			DataColumn	colLine1, colLine2, colLine3, colLine4, colLine5, colLine6, colLine7;
            DataColumn colLine8, colLine9, colLine10, colLine11, colLine12, colLine13;
			DataColumn	colT1;
            DataColumn colT2, colT3, colT4, colT5, colT6, colT7, colT8, colT9, colT10, colT11, colT12, colT13;
            DataColumn colPrd1, colPrd2, colPrd3, colPrd4, colPrd5, colPrd6, colPrd7, colPrd8, colPrd9, colPrd10;
            DataColumn colPrd11, colPrd12, colPrd13;
			DataColumn	colPRI;
			DataColumn	colDetNum;
			DataColumn	colIdxNum;
			DataColumn	colEvent;
			DataColumn	colNewEvent;
			DataColumn colNumFiltered;
			DataColumn colSignal;
			DataColumn colSVP;
			DataColumn colLVP;

			colStart = new DataColumn("StartDate", typeof(string));
			colLast = new DataColumn("LastDate", typeof(string));
			colLstRd = new DataColumn("LastRead", typeof(string));
			colTag = new DataColumn("Tag", typeof(string));
			colDetNum = new DataColumn("DetNum", typeof(int));
			colPRI = new DataColumn("EstPRI", typeof(double));
			colIdxNum = new DataColumn("IdxNum", typeof(int));
			colT1 =  new DataColumn("DT1", typeof(string));
			colT2 =  new DataColumn("DT2", typeof(string));
			colT3 =  new DataColumn("DT3", typeof(string));
			colT4 =  new DataColumn("DT4", typeof(string));
			colT5 =  new DataColumn("DT5", typeof(string));
			colT6 =  new DataColumn("DT6", typeof(string));
			colT7 =  new DataColumn("DT7", typeof(string));
			colT8 =  new DataColumn("DT8", typeof(string));
			colT9 =  new DataColumn("DT9", typeof(string));
			colT10 = new DataColumn("DT10", typeof(string));
			colT11 = new DataColumn("DT11", typeof(string));
			colT12 = new DataColumn("DT12", typeof(string));
			colT13 = new DataColumn("DT13", typeof(string));
			colPrd1 = new DataColumn("Prd1", typeof(double));
			colPrd2 = new DataColumn("Prd2", typeof(double));
			colPrd3 = new DataColumn("Prd3", typeof(double));
			colPrd4 = new DataColumn("Prd4", typeof(double));
			colPrd5 = new DataColumn("Prd5", typeof(double));
			colPrd6 = new DataColumn("Prd6", typeof(double));
			colPrd7 = new DataColumn("Prd7", typeof(double));
			colPrd8 = new DataColumn("Prd8", typeof(double));
			colPrd9 = new DataColumn("Prd9", typeof(double));
			colPrd10 = new DataColumn("Prd10", typeof(double));
			colPrd11 = new DataColumn("Prd11", typeof(double));
			colPrd12 = new DataColumn("Prd12", typeof(double));
			colPrd13 = new DataColumn("Prd13", typeof(double));
			colLine1 =  new DataColumn("Line1", typeof(string));
			colLine2 =  new DataColumn("Line2", typeof(string));
			colLine3 =  new DataColumn("Line3", typeof(string));
			colLine4 =  new DataColumn("Line4", typeof(string));
			colLine5 =  new DataColumn("Line5", typeof(string));
			colLine6 =  new DataColumn("Line6", typeof(string));
			colLine7 =  new DataColumn("Line7", typeof(string));
			colLine8 =  new DataColumn("Line8", typeof(string));
			colLine9 =  new DataColumn("Line9", typeof(string));
			colLine10 = new DataColumn("Line10", typeof(string));
			colLine11 = new DataColumn("Line11", typeof(string));
			colLine12 = new DataColumn("Line12", typeof(string));
			colLine13 = new DataColumn("Line13", typeof(string));
			colEvent = new DataColumn("Event", typeof(int));
			colNewEvent =  new DataColumn("NewEvent", typeof(string));

			colNumFiltered =  new DataColumn("NumFiltered", typeof(int));
			colSignal =  new DataColumn("AveSig", typeof(long));
			colSVP =  new DataColumn("SVP", typeof(double));
			colLVP =  new DataColumn("LVP", typeof(double));

			// Columns are also used by position. Six columns come first, so slot i sits at columns
			// 3i+6 (time), 3i+7 (gap) and 3i+8 (line); DT1, Prd1 and Line1 are columns 6, 7 and 8.
			// MoveOverOne, TagPeriodIsOk and DumpTable index this way, so no column may be
			// inserted before LastRead.
			_MinModeTbl.Columns.Add(colStart);
			_MinModeTbl.Columns.Add(colLast);
			_MinModeTbl.Columns.Add(colTag);
			_MinModeTbl.Columns.Add(colDetNum);
			_MinModeTbl.Columns.Add(colPRI);
			_MinModeTbl.Columns.Add(colIdxNum);
			_MinModeTbl.Columns.Add(colT1);
			_MinModeTbl.Columns.Add(colPrd1);
			_MinModeTbl.Columns.Add(colLine1);
			_MinModeTbl.Columns.Add(colT2);
			_MinModeTbl.Columns.Add(colPrd2);
			_MinModeTbl.Columns.Add(colLine2);
			_MinModeTbl.Columns.Add(colT3);
			_MinModeTbl.Columns.Add(colPrd3);
			_MinModeTbl.Columns.Add(colLine3);
			_MinModeTbl.Columns.Add(colT4);
			_MinModeTbl.Columns.Add(colPrd4);
			_MinModeTbl.Columns.Add(colLine4);
			_MinModeTbl.Columns.Add(colT5);
			_MinModeTbl.Columns.Add(colPrd5);
			_MinModeTbl.Columns.Add(colLine5);
			_MinModeTbl.Columns.Add(colT6);
			_MinModeTbl.Columns.Add(colPrd6);
			_MinModeTbl.Columns.Add(colLine6);
			_MinModeTbl.Columns.Add(colT7);
			_MinModeTbl.Columns.Add(colPrd7);
			_MinModeTbl.Columns.Add(colLine7);
			_MinModeTbl.Columns.Add(colT8);
			_MinModeTbl.Columns.Add(colPrd8);
			_MinModeTbl.Columns.Add(colLine8);
			_MinModeTbl.Columns.Add(colT9);
			_MinModeTbl.Columns.Add(colPrd9);
			_MinModeTbl.Columns.Add(colLine9);
			_MinModeTbl.Columns.Add(colT10);
			_MinModeTbl.Columns.Add(colPrd10);
			_MinModeTbl.Columns.Add(colLine10);
			_MinModeTbl.Columns.Add(colT11);
			_MinModeTbl.Columns.Add(colPrd11);
			_MinModeTbl.Columns.Add(colLine11);
			_MinModeTbl.Columns.Add(colT12);
			_MinModeTbl.Columns.Add(colPrd12);
			_MinModeTbl.Columns.Add(colLine12);
			_MinModeTbl.Columns.Add(colT13);
			_MinModeTbl.Columns.Add(colPrd13);
			_MinModeTbl.Columns.Add(colLine13);
			_MinModeTbl.Columns.Add(colLstRd);
			_MinModeTbl.Columns.Add(colEvent);
			_MinModeTbl.Columns.Add(colNewEvent);
			_MinModeTbl.Columns.Add(colSignal);
			_MinModeTbl.Columns.Add(colNumFiltered);
			_MinModeTbl.Columns.Add(colSVP);
			_MinModeTbl.Columns.Add(colLVP);
		}

		/// <summary>
		/// Replaces dtDBTbl with an empty table of the current schema and resets iPts.
		/// ProcessFileData calls this for each part, so stored row indices are valid only within
		/// one part.
		/// </summary>
		private	void newDataTable()
		{
			dtDBTbl = new DataTable("Tag_Database");

			colDetDateTime 			= new DataColumn("DetDateTime", typeof(string));
			colTagCode				= new DataColumn("TagCode", typeof(string));
			colDetNum				= new DataColumn("DetNum", typeof(string));
			colDspVer				= new DataColumn("DspVer", typeof(string));
			colBitPrd		    	= new DataColumn("BitPrd", typeof(string));
			colEstPRI				= new DataColumn("EstPRI", typeof(string));
			colEventNum				= new DataColumn("EventNum", typeof(string));
			colFileFormatVer		= new DataColumn("FileFormatVer", typeof(string));
			colFileName				= new DataColumn("FileName", typeof(string));
			colFiltered				= new DataColumn("Filtered", typeof(string));
			colFilterType			= new DataColumn("FilterType", typeof(string));
			colFirmwareVer			= new DataColumn("FirmwareVer", typeof(string));
			colLogStartDate			= new DataColumn("LogStartDate", typeof(string));
			colLogEndDate			= new DataColumn("LogEndDate", typeof(string));
			colMultipath			= new DataColumn("Multipath", typeof(string));
			colNominalPRI			= new DataColumn("NominalPRI", typeof(string));
			colPressure				= new DataColumn("Pressure", typeof(string));
			colRecSerialNum			= new DataColumn("RecSerialNum", typeof(string));
			colSigStr				= new DataColumn("SigStr", typeof(string));
			colSitePt1				= new DataColumn("SitePt1", typeof(string));
			colSitePt2				= new DataColumn("SitePt2", typeof(string));
			colSitePt3				= new DataColumn("SitePt3", typeof(string));
			colTemp					= new DataColumn("Temp", typeof(string));
			colThreshold			= new DataColumn("Threshold", typeof(string));
			colTilt					= new DataColumn("Tilt", typeof(string));
			colTimeSinceLastDet		= new DataColumn("TimeSinceLastDet", typeof(string));
			colImportTime			= new DataColumn("ImportTime", typeof(string));
			colVBatt				= new DataColumn("VBatt", typeof(string));
			colAvePRI               = new DataColumn("AvePRI", typeof(string));
			colFalseCode            = new DataColumn("FalseCode", typeof(string));
			colFalseCodePrd         = new DataColumn("FalseCodePrd", typeof(string));
			colReleaseDate          = new DataColumn("ReleaseDate", typeof(string));
			colNotes                = new DataColumn("Notes", typeof(string));


			// Sensor columns are created only with a sensor feature on; the line builders and
			// ToDataBase check the same flags before reading them.
			if(_sensorTagInfo.IsUsingTemperature || _sensorTagInfo.IsUsingDepth)
			{
				colSensorTag			= new DataColumn("SensorTag", typeof(string));
				if( _sensorTagInfo.IsUsingTemperature)
				{
					colTempTagDateTime		= new DataColumn("TempTagDateTime", typeof(string));
					colTempTagCode			= new DataColumn("TempTagCode", typeof(string));
					colTagTemperature		= new DataColumn("TagTemperature", typeof(double));
				}

				if(_sensorTagInfo.IsUsingDepth ) 
				{
					colDepthTagDateTime			= new DataColumn("DepthTagDateTime", typeof(string));
					colDepthTagCode				= new DataColumn("DepthTagCode", typeof(string));
					colTagPressure	        = new DataColumn("TagPressure", typeof(double));
					colTagDepth	        = new DataColumn("TagDepth", typeof(double));
				}
				colSensorPrd	        = new DataColumn("SensorPrd", typeof(double));
			}

			// add the new column schema to the Database
			dtDBTbl.Columns.Add(colDetDateTime);
			dtDBTbl.Columns.Add(colTagCode);
			dtDBTbl.Columns.Add(colDetNum);
			dtDBTbl.Columns.Add(colDspVer);
			dtDBTbl.Columns.Add(colBitPrd);
			dtDBTbl.Columns.Add(colEstPRI);
			dtDBTbl.Columns.Add(colEventNum);
			dtDBTbl.Columns.Add(colFileFormatVer);
			dtDBTbl.Columns.Add(colFileName);
			dtDBTbl.Columns.Add(colFiltered);
			dtDBTbl.Columns.Add(colFilterType);
			dtDBTbl.Columns.Add(colFirmwareVer);
			dtDBTbl.Columns.Add(colLogStartDate);
			dtDBTbl.Columns.Add(colLogEndDate);
			dtDBTbl.Columns.Add(colMultipath);
			dtDBTbl.Columns.Add(colNominalPRI);
			dtDBTbl.Columns.Add(colPressure);
			dtDBTbl.Columns.Add(colRecSerialNum);
			dtDBTbl.Columns.Add(colSigStr);
			dtDBTbl.Columns.Add(colSitePt1);
			dtDBTbl.Columns.Add(colSitePt2);
			dtDBTbl.Columns.Add(colSitePt3);
			dtDBTbl.Columns.Add(colTemp);
			dtDBTbl.Columns.Add(colThreshold);
			dtDBTbl.Columns.Add(colTilt);
			dtDBTbl.Columns.Add(colTimeSinceLastDet);
			dtDBTbl.Columns.Add(colImportTime);
			dtDBTbl.Columns.Add(colVBatt);
			dtDBTbl.Columns.Add(colAvePRI);
			dtDBTbl.Columns.Add(colFalseCode);
			dtDBTbl.Columns.Add(colFalseCodePrd);
			dtDBTbl.Columns.Add(colReleaseDate);
			dtDBTbl.Columns.Add(colNotes);
			if(_sensorTagInfo.IsUsingTemperature || _sensorTagInfo.IsUsingDepth)
			{
				dtDBTbl.Columns.Add(colSensorTag);
				if( _sensorTagInfo.IsUsingTemperature)
				{
					dtDBTbl.Columns.Add(colTempTagDateTime);
					dtDBTbl.Columns.Add(colTempTagCode);
					dtDBTbl.Columns.Add(colTagTemperature);
				}

				if(_sensorTagInfo.IsUsingDepth ) 
				{
					dtDBTbl.Columns.Add(colDepthTagDateTime);
					dtDBTbl.Columns.Add(colDepthTagCode);
					dtDBTbl.Columns.Add(colTagPressure);
					dtDBTbl.Columns.Add(colTagDepth);
				}
				dtDBTbl.Columns.Add(colSensorPrd);
			}

			iPts = 0;
		}

		/// <summary>
		/// Copies header values into CsvHdrIn. The checks are independent, so one line may set
		/// several fields. Labels, and for most fields commas, are removed. The firmware prefixes
		/// are tried in turn, and only the first match applies.
		/// </summary>
		private	void ProcessCsvHdr(string _Line)
		{
			string s = _Line;
			if( s.Contains("Site Name: "))
			{
				CsvHdrIn.SiteName = s.Replace("Site Name: ","");
				CsvHdrIn.SiteName = CsvHdrIn.SiteName.Replace(",,","");
			}
			if( s.Contains("File Name: "))
			{
				CsvHdrIn.FileName = s.Replace("File Name: ","");
				CsvHdrIn.FileName = CsvHdrIn.FileName.Replace(",","");
				s = s.Replace("File Name: ", "Source File Name");
			}
			if( s.Contains("PC Log File: "))
			{
				CsvHdrIn.FileName = s.Replace("PC Log File: ","");
				CsvHdrIn.FileName = CsvHdrIn.FileName.Replace(",","");
				s = s.Replace("PC Log File: ", "Source File Name");
			}
			if( s.Contains("Serial Number: "))
			{
				CsvHdrIn.SerialNumber = s.Replace("Serial Number: ","");
				CsvHdrIn.SerialNumber = CsvHdrIn.SerialNumber.Replace(",","");
			}
			if( s.Contains("GALVEFEN Sonic Receiver SR5000 Firmware v"))
			{
				CsvHdrIn.FirmwareVer = s.Replace("GALVEFEN Sonic Receiver SR5000 Firmware v","");
				CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",","");
			}
			else
			{
				if( s.Contains("GALVEFEN Sonic Receiver SR3000 Firmware v"))
				{
					CsvHdrIn.FirmwareVer = s.Replace("GALVEFEN Sonic Receiver SR3000 Firmware v","");
					CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",","");
				}
				else
				{
					if( s.Contains("GALVEFEN Sonic Receiver SR3001 Firmware v"))
					{
						CsvHdrIn.FirmwareVer = s.Replace("GALVEFEN Sonic Receiver SR3001 Firmware v","");
						CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",","");
					}
					else
					{
						if( s.Contains("GALVEFEN Sonic Receiver SR3017 Firmware v"))
						{
							CsvHdrIn.FirmwareVer = s.Replace("GALVEFEN Sonic Receiver SR3017 Firmware v","");
							CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",","");
						}
						else
						{
							if( s.Contains("GALVEFEN Sonic Receiver SR3017 Mobile Firmware v"))
							{
								CsvHdrIn.FirmwareVer = s.Replace("GALVEFEN Sonic Receiver SR3017 Mobile Firmware v","");
								CsvHdrIn.FirmwareVer = CsvHdrIn.FirmwareVer.Replace(",","");
							}
						}
					}
				}
			}
			if( s.Contains("DSP v"))
			{
				CsvHdrIn.DspVer = s.Replace("DSP v","");
				CsvHdrIn.DspVer = CsvHdrIn.DspVer.Replace(",","");
			}
			if( s.Contains("File Format Version:"))
			{
				CsvHdrIn.FileFormatVer = s.Replace("File Format Version:","");
				CsvHdrIn.FileFormatVer = CsvHdrIn.FileFormatVer.Replace(",","");
			}
			// The start date is cut to its first 19 characters, the date and time to the second. A
			// shorter value throws, which ends the read loop in ProcessFileData.
			if( s.Contains("File Start: "))
			{
				CsvHdrIn.LogStartDate = s.Replace("File Start: ","");
				CsvHdrIn.LogStartDate = CsvHdrIn.LogStartDate.Substring(0,19);
			}
			// A resumed log's date replaces the start date, so the new log's detections are
			// compared with the resume time.
			if( s.Contains("Log Resume: "))
			{
				CsvHdrIn.LogStartDate = s.Replace("Log Resume: ","");
				CsvHdrIn.LogStartDate = CsvHdrIn.LogStartDate.Replace(",","");
				CsvHdrIn.LogStartDate = CsvHdrIn.LogStartDate.Substring(0,19);
			}
			// ProcessFileData overwrites this stop date when it reaches the Threshold line.
			if( s.Contains("File End: "))
			{
				CsvHdrIn.LogStopDate = s.Replace("File End: ","");
				CsvHdrIn.LogStopDate = CsvHdrIn.LogStopDate.Replace(",","");
			}
		}

		/// <summary>
		/// Runs the whole filter over sCsvFile. The first pass estimates the size and collects
		/// "End" lines. The second pass copies data lines to the _Log file, feeds them to the
		/// chosen filter, and feeds other lines to ProcessCsvHdr. A log change, a size split and
		/// end of file each close the part: SVP outputs are built, intermediate files deleted,
		/// ToDataBase run if enabled, and tables and writers recreated.
		/// </summary>
		public	void ProcessFileData()
		{
			bool	fSpan;
			bool	fThresh;
			int		iLogNum = 1, iLineNum = 1, k = 1;
			int     iCount;
			long	lLinesCount = 0, lParts;
			string	s, sLine, sDataHdr, sClrImFile, sMDataFile;
			string	sLogDateStart = " ";	
			string	sDspVer = " ";
			string	sFlName = " ";
			string	sFileFormatVer = " ";
			string	sSerNum = " ";
			string	sLogStartDate = " ";
			string	sSiteName = " ";
			string	sFirmwareVer = " ";
			string[] strLogEnd = new string[500];
			
			// With no input path the method returns at once, and the status stays as it was.
			if (sCsvFile == null) return;
			MsgStatus = eMsgStatus.PreparingToFilter;
			// The tag table is built by FilterType before anything is read; both line filters
			// assume theirs exists.
			if( FilterType == tFilter.eFilterSpecs.SVP)
			{
				DefineSvpTbl(ref dtTagTable);
			}
			else if( FilterType == tFilter.eFilterSpecs.MinMode)
			{
				DefineMinModeTbl(ref dtTagTable);
			}

			if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
			{
				DefineSensorDataTbl(ref dtSensorTable);
			}
			
			CsvHdrIn = new tCsvHdrIn();
			// The database context is created whether or not fAddToDataBase is set.
			sConn = "Data Source=.\\SQLEXPRESS;AttachDbFilename='c:\\Contoso Labs\\GALVEFEN Trident Receiver\\Data\\SonicRecTagData_6.mdf';Integrated Security=True;User Instance=True; Database=SonicRecTagData_6";
			dbTagData = new tCollectedTagData(sConn);
				
			FileStream	srP, wP, wPMinMode, wPFltrOut;
			StreamReader		rP;
			StreamWriter		wClrIm, wFltrOut;
			DirectoryInfo dbFolder = new DirectoryInfo("c:\\Contoso Labs\\GALVEFEN Trident Receiver\\Data\\");

            s = "20";
            // The database is created only when the data folder itself is missing; an existing
            // folder is taken to hold it already.
            if (fAddToDataBase)
            {
                try		// create folder here in case it doesn't exist - don't want any file dependencies
                {
                    s = "30";
                    if (!dbFolder.Exists)
                    {
                        dbFolder.Create();
                        s = "40";
                        dbTagData.CreateDatabase();
                    }
                }
                catch (Exception E1)
                {
                    MessageBox.Show(" Error ProcessFileData 40: " + E1.Message + " Miles = " + s,
                        "GALVEFEN Trident Receiver SR Series Status Box");
                    wDebugP?.Close();
                    MsgStatus = eMsgStatus.Fail;
                    return;
                }
            }

			strFilePartNum = Convert.ToString(k);
			sLogNum = Convert.ToString(iLogNum);
			sPartNum = Convert.ToString(iPartNum);
			s = "50";
			try
			{
				// If the input cannot be opened, the run ends with Fail before any output exists.
				srP = new	 FileStream(sCsvFile, FileMode.OpenOrCreate, FileAccess.Read);
				rP = new StreamReader(srP);
			}
			catch (Exception E2)
			{
				MessageBox.Show(" Error ProcessFileData 50: " + E2.Message + " Miles = " + s,
					"GALVEFEN Trident Receiver SR Series Status Box");
				MsgStatus = eMsgStatus.Fail;
				return;
			}

			// The case changes apply to the whole path, directories included, and every output
			// name below is built from this form.
			sCsvFile = sCsvFile.ToLower();
			sCsvFile = sCsvFile.Replace("sr","SR");
			
			// sLogDateStart is still " " here. The first _MData name therefore holds a space where
			// later names hold the date stamp, and the first _Log name has no stamp at all.
			sMDataFile =  sCsvFile.Replace(".csv", "_MData_Log" + sLogNum + "_" + sLogDateStart + "_" + sPartNum + ".csv");
			wP = new FileStream(sMDataFile, FileMode.Create);
			wDebugP = new StreamWriter(wP);

			sClrImFile = sCsvFile.Replace(".csv", "_Log" + sLogNum + "_" + sPartNum + ".csv");
			wPMinMode = new FileStream(sClrImFile, FileMode.Create);
			wClrIm = new StreamWriter(wPMinMode);

            // The partialF file collects the lines the SVP filter keeps. MinMode never writes it,
            // and it is deleted at the end of each part.
            sPtFilteredOut = sCsvFile.Replace(".csv", "_partialF_Log" + sLogNum + "_" + sPartNum + ".csv");
            wPFltrOut = new FileStream(sPtFilteredOut, FileMode.Create);
            wFltrOut = new StreamWriter(wPFltrOut);

			if(FilterType == tFilter.eFilterSpecs.SVP)
			{
				iRow = -1;
			}
			else if(FilterType == tFilter.eFilterSpecs.MinMode)
			{
				// MinMode fetches the database table reference before reading starts.
				dbTagData.Tags = dbTagData.GetTable<tTagDataTbl>();
                MsgStatus = eMsgStatus.PartitioningFiles;
			}
			// fSpan is raised by a "File End" line and makes the next Start or Log Resume line
			// close the log. fThresh stays true until the first Threshold line ends the header.
			fSpan = false;
			fThresh = true;
			
			try
			{
				while (!rP.EndOfStream)	// count the lines to size the partitions and collect the log end lines
				{
					sLine = rP.ReadLine();
					// The count is an estimate: DSP lines add 2; Site, File, Serial and data lines
					// add 1; others add nothing. For example, 1,200,000 counted lines give
					// 1,200,000 / 500000 + 1 = 3 parts.
					if (sLine.Contains("DSP"))
					{
						lLinesCount += 2;
					}
					else if (sLine.Contains("Site") || sLine.Contains("File") || sLine.Contains("Serial") || sLine.Contains("G72"))
					{
						lLinesCount++;
					}
					// strLogEnd is filled from index 1, one entry per line containing "End", and
					// holds at most 499 entries. iLogNum is reset afterwards and later picks the
					// matching end for each log.
					if (sLine.Contains("End"))
					{
						strLogEnd[iLogNum++] = sLine;
					}
				}
				iLogNum = 1;
				lParts = lLinesCount / 500000 + 1;
				strTotParts = Convert.ToString(lParts);
				rP.BaseStream.Position = 0;
				lProgressStep = 0;
				if(lLinesCount > 500000)
				{
					// Progress for one part is capped at 500001 lines.
					lTotalSteps = 500001;
				}
				else
				{
					lTotalSteps = lLinesCount;
				}
				s = "150";
				sLine = "Partitioned File Part:" + strFilePartNum;
				wClrIm.WriteLine("Partitioned File: Log" + sLogNum + " Part" + strFilePartNum);
				wDebugP.WriteLine(sLine);

				while (!rP.EndOfStream)
				{
					MsgStatus = eMsgStatus.LoadingFile;
					sLine = rP.ReadLine();
					lProgressStep++;
					s = "160";
					// The SVP filter skips G72ffff lines, while MinMode receives them and files
					// them as dummy tags. Either way, the line is copied unchanged to the _Log
					// file.
					if (sLine.Contains("G72"))
					{ 
						s = "170";
						if (FilterType == tFilter.eFilterSpecs.SVP)
						{
						    if (!sLine.Contains("G72ffff"))
							{
								ProcessCsvSvpDataLine(sLine, ref dtTagTable, ref iRow, ref wFltrOut);
							}
						} 
						else if(FilterType == tFilter.eFilterSpecs.MinMode )
                        {
							ProcessCsvMinModeDataLine(sLine, ref dtTagTable);
						}
						wClrIm.WriteLine(sLine);
					}
					else
					{
						s = "180";
						// The first match wins, so the order of tests matters. Matched header
						// lines are held rather than copied, and are replayed at the top of the
						// next log's _Log file; unmatched lines are copied now.
						if (sLine.Contains("Site Name"))
						{
							sSiteName = sLine;
						}
						else if (sLine.Contains("File Name"))
						{
							sFlName = sLine;
						}
						else if (sLine.Contains("Serial"))
						{
							sSerNum = sLine;
						}
						else if (sLine.Contains("GALVEFEN"))
						{
							sFirmwareVer = sLine;
						}
						else if (sLine.Contains("DSP"))
						{
							sDspVer = sLine;
						}
						else if (sLine.Contains("Format"))
						{
							sFileFormatVer = sLine;
						}
						else if (sLine.Contains("Start:"))
						{
							sLogStartDate = sLine;
							// The stamp is month, day, hour and minute, taken from fixed offsets
							// after the 12-character label, e.g. "File Start: 04/12/2023 15:30:00"
							// gives "0412_1530".
							sLogDateStart = sLine.Substring(12, 2) + sLine.Substring(15, 2) + "_" + sLine.Substring(23, 2) + sLine.Substring(26, 2);
							sLogStart_Old = sLogDateStart;
						}
						else if (sLine.Contains("Log Resume"))
						{
							sLogStartDate = sLine;
							// Restart - get new Log # in file title
							sLogDateStart = sLine.Substring(12, 2) + sLine.Substring(15, 2) + "_" + sLine.Substring(23, 2) + sLine.Substring(26, 2);
						}
						else
						{
							wClrIm.WriteLine(sLine);
						}

						// After the header, any non-data line makes MinMode flush. Every window is
						// emitted as a last dump, a summary is written, the poller is waited for,
						// and the rows are deleted.
						if (! fThresh)
						{
							s = "185";
							if(FilterType == tFilter.eFilterSpecs.MinMode)
							{
								if(dtTagTable.Rows.Count > 0)
								{
									for(iCount=0; iCount<dtTagTable.Rows.Count; iCount++)
									{
										s = "186";
										try
										{
											DumpTable(ref dtTagTable,iCount,true);
										}
										catch(System.Exception)
										{
											s = "187";
										}
									}
									sSummaryCsvFile = BuildFilterSummaryTable(sPartNum, ref dtTagTable, sCsvFile, tFilter.eFilterSpecs.MinMode, sLogStart_Old);
                                    PartStatus = ePartStatus.PartSummaryFileBuilt;

                                    #region WaitForPartSummaryFile
                                    s = "6310";
                                    // Nothing in this method changes PartStatus, so this loop ends
                                    // only when another thread moves it off PartSummaryFileBuilt
                                    // and RenderingPartSummaryFile.
                                    while (PartStatus == ePartStatus.PartSummaryFileBuilt || PartStatus == ePartStatus.RenderingPartSummaryFile)
                                    {
                                    }
                                    #endregion

									while(dtTagTable.Rows.Count > 0)
									{
										dtTagTable.Rows[0].Delete();
									}
								}
							}
							s = "188";
						}
						s = "190";
						// Runs after the flush above, so a new log's header values reach CsvHdrIn
						// only once the old log's windows are written.
						ProcessCsvHdr(sLine);

						s = "190 10";
						if( fSpan && (sLine.Contains("Start") || sLine.Contains("Log Resume")))
						{
							s = "190 20";
							// The header chain above has already put the new log's stamp in
							// sLogDateStart. sLogStart_Old still holds the finished log's stamp,
							// which is why every file for the closing log is named from it.
							sSummaryCsvFile = BuildFilterSummaryTable(sPartNum, ref dtTagTable, sCsvFile, FilterType, sLogStart_Old);
							s = "190 30";
							wClrIm.Close();
							wDebugP.Close();
							s = "190 40";
							if(FilterType == tFilter.eFilterSpecs.SVP)
							{
								s = "190 100";
								// The partialF writer must be closed before BuildFilterFile opens
								// the same path for reading.
								wFltrOut.Close();
								s = "190 110";
								// BuildFilterFile runs before BuildFilterFileB, which writes the
								// rows as relabelled and filtered by those passes.
								BuildFilterFile(sPartNum, sPtFilteredOut, ref dtTagTable, sCsvFile, sLogStart_Old);
								s = "190 120";
								BuildFilterFileB(sPartNum, dtTagTable, sCsvFile, sLogStart_Old);
								s = "190 130";
								if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
								{
									DumpSensorTagDataTable(sPartNum, dtSensorTable, sCsvFile, sLogStart_Old);
								}
								s = "190 200";

								File.Delete(sPtFilteredOut); // get partition filter out file deleted
								File.Delete(sMDataFile);	// get MinMode dbfile and file deleted
							}
							if(fAddToDataBase)
							{
								ToDataBase();
							}
							newDataTable();  // need to open new database for next part if there is one

							// Signals the poller without waiting for it here.
							PartStatus = ePartStatus.PartSummaryFileBuilt;
							// A new log restarts part numbering, while iFilePartNum and
							// strFilePartNum carry on.
							iPartNum = 1;
							sPartNum = Convert.ToString(iPartNum);
							iLogNum++; 
							sLogStart_Old = sLogDateStart;
							sLogNum = Convert.ToString(iLogNum);
							if(FilterType == tFilter.eFilterSpecs.SVP)
							{
								sPtFilteredOut = sCsvFile.Replace(".csv", "_partialF_Log" + sLogNum + "_" + sPartNum + ".csv");
								wPFltrOut = new FileStream(sPtFilteredOut, FileMode.Create);
								wFltrOut = new StreamWriter(wPFltrOut);
							}

							// From here on, names carry the new log's date stamp.
							sClrImFile = sCsvFile.Replace(".csv", "_Log" + sLogNum + "_" + sLogDateStart + "_" + sPartNum + ".csv");
							sMDataFile =  sCsvFile.Replace(".csv", "_MData_Log" + sLogNum + "_" + sLogDateStart + "_" + sPartNum + ".csv");
							wPMinMode = new FileStream(sClrImFile, FileMode.Create);
							wP = new FileStream(sMDataFile, FileMode.Create);
							wClrIm = new StreamWriter(wPMinMode);
							wDebugP = new StreamWriter(wP);
							fSpan = false;
							if(lLinesCount > 500000)
							{
								lTotalSteps = 500001;
							}
							else
							{
								lTotalSteps = lLinesCount;
							}
							lProgressStep = 0;

							// The held header lines are replayed so the new _Log file starts like
							// a complete log.
							wClrIm.WriteLine("Partitioned File: Log" + sLogNum + " Part" + strFilePartNum);
							wClrIm.WriteLine(sSiteName);
							wClrIm.WriteLine(sFlName);
							wClrIm.WriteLine(sSerNum);
							wClrIm.WriteLine(sFirmwareVer);
							wClrIm.WriteLine();
							wClrIm.WriteLine(sDspVer);
							wClrIm.WriteLine(sFileFormatVer);
							wClrIm.WriteLine(sLogStartDate);

							// Fresh tables for the new log; iRow restarts so the first tag lands
							// on row 0.
							if(FilterType == tFilter.eFilterSpecs.SVP)
							{
								DefineSvpTbl(ref dtTagTable);
								iRow = -1;
							}
							else if(FilterType == tFilter.eFilterSpecs.MinMode)
							{
								DefineMinModeTbl(ref dtTagTable);
							}
							if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
							{
								DefineSensorDataTbl(ref dtSensorTable);
							}
						}
						s = "190 500";
						if( sLine.Contains("File End"))
						{
							fSpan = true;
						}
						// The Threshold line ends a header. The stop date comes from the
						// iLogNum-th "End" line of the first pass, with the label removed. When
						// there is none, Replace on null throws, the catch carries on, and
						// LogStopDate stays null for this log.
						if( sLine.Contains("Threshold"))
						{
							s = "195";
							if (FilterType == tFilter.eFilterSpecs.MinMode)
							{
								sDataHdr = BuildDataHdrString();
								wDebugP.WriteLine(sDataHdr);
							}
							// Turning fThresh off enables the MinMode flush at later header lines.
							fThresh = false;
							try
							{
								CsvHdrIn.LogStopDate = strLogEnd[iLogNum];
								CsvHdrIn.LogStopDate = CsvHdrIn.LogStopDate.Replace(",","");
								if( CsvHdrIn.LogStopDate.Contains("File End: "))
								{
									CsvHdrIn.LogStopDate = CsvHdrIn.LogStopDate.Replace("File End: ","");
								}
								else if (CsvHdrIn.LogStopDate.Contains("File End:"))
								{
									CsvHdrIn.LogStopDate = CsvHdrIn.LogStopDate.Replace("File End:","");
								}

							}
							catch (Exception E55)
							{
								string myString = E55.Message;
								s = "195";
							}

							s = "196";
						}
					}
					s = "200";
					// iLineNum counts every line read, headers included, starting from 1.
					iLineNum++;

					// A split needs the count to hit a multiple of ciMaxLines on a data line. If
					// that line is a header, no split happens until the next multiple, e.g.
					// 1000000 instead of 500000.
					if (iLineNum % ciMaxLines == 0 && sLine.Contains("G72"))	// has to be a data line
					{
						if (FilterType == tFilter.eFilterSpecs.SVP)
						{
							// At a split, the SVP summary is built before BuildFilterFile; at the
							// end of file the order is reversed.
							sSummaryCsvFile = BuildFilterSummaryTable(sPartNum, ref dtTagTable, sCsvFile, FilterType, sLogDateStart);
						}

						wClrIm.Close();
						wDebugP.Close();
						s = "210";
						if(FilterType == tFilter.eFilterSpecs.SVP)
						{
							wFltrOut.Close();
							BuildFilterFile(sPartNum, sPtFilteredOut, ref dtTagTable, sCsvFile, sLogDateStart);
							BuildFilterFileB(sPartNum, dtTagTable, sCsvFile, sLogDateStart);
							if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
							{
								DumpSensorTagDataTable(sPartNum, dtSensorTable, sCsvFile, sLogDateStart);
							}
							File.Delete(sPtFilteredOut); // get partition filter out file deleted
							File.Delete(sMDataFile);	// get MinMode dbfile and file deleted
						}
						s = "220";
						if(fAddToDataBase)
						{
							ToDataBase();		// can't move files to database until data is added to any same tag in another part
						}
						newDataTable();  // need to open new database for next part
						s = "230";
						PartStatus =  ePartStatus.PartSummaryFileBuilt;
						iFilePartNum ++;
						iPartNum ++;
						sPartNum = Convert.ToString(iPartNum);

						strFilePartNum = Convert.ToString(iFilePartNum);

						if(FilterType == tFilter.eFilterSpecs.SVP)
						{
							sPtFilteredOut   = sCsvFile.Replace(".csv", "_partialF_Log" + sLogNum + "_" + sPartNum + ".csv");
							wPFltrOut = new FileStream(sPtFilteredOut, FileMode.Create);
							wFltrOut = new StreamWriter(wPFltrOut);
						}
						s = "235";
						// Progress for the next part is the estimated number of lines left, capped
						// at 500000.
						if(lLinesCount - iLineNum > 500000)
						{
						    lTotalSteps = 500000;
						}
						else
						{
						    lTotalSteps = lLinesCount - iLineNum;
						}
							
						// A negative remainder means the estimate ran out; reading goes on to the
						// end of the file.
						if (lTotalSteps < 0)
						{
							lTotalSteps = 0;
						}
						lProgressStep = 0;
						
						sClrImFile = sCsvFile.Replace(".csv", "_Log" + sLogNum + "_" + sLogDateStart + "_" + sPartNum + ".csv");
						sMDataFile =  sCsvFile.Replace(".csv", "_MData_Log" + sLogNum + "_" + sLogDateStart + "_" + sPartNum + ".csv");

						wPMinMode = new FileStream(sClrImFile, FileMode.Create);
						wP = new FileStream(sMDataFile, FileMode.Create);
						s = "240";
						wClrIm = new StreamWriter(wPMinMode);
						wDebugP = new StreamWriter(wP);
						s = "250";
						// The header of a split part is rebuilt from CsvHdrIn rather than
						// replayed, using one fixed firmware prefix whichever model the source
						// named.
						sLine = "Partitioned File: Log " + sLogNum + " Part " + strFilePartNum;
						wClrIm.WriteLine(sLine);
						sLine = "Site Name: " + CsvHdrIn.SiteName;
						wClrIm.WriteLine(sLine);
						sLine = " Source File Name: " + CsvHdrIn.FileName;
						wClrIm.WriteLine(sLine);
						sLine = "Serial Number: " + CsvHdrIn.SerialNumber;
						wClrIm.WriteLine(sLine);
						sLine = "GALVEFEN Sonic Receiver SR5000 Firmware v" + CsvHdrIn.FirmwareVer;
						wClrIm.WriteLine(sLine);
						sLine = "  ";
						wClrIm.WriteLine(sLine);
						sLine = "DSP v" + CsvHdrIn.DspVer;
						wClrIm.WriteLine(sLine);
						sLine = "File Format Version: " + CsvHdrIn.FileFormatVer;
						wClrIm.WriteLine(sLine);
						sLine = "File Start: " + CsvHdrIn.LogStartDate;
						wClrIm.WriteLine(sLine);
						sLine = "  ";
						wClrIm.WriteLine(sLine);
						wClrIm.WriteLine("FileName,SiteName,,,DateTime,TagCode,Tilt,VBatt,Temp,Pressure,,,SigStr,Bit Period,Threshold");
						if(FilterType == tFilter.eFilterSpecs.SVP)
						{
							DefineSvpTbl(ref dtTagTable);
							iRow = -1;
						}
						else if(FilterType == tFilter.eFilterSpecs.MinMode)
						{
							// Pulses still waiting in the tag windows are written before the
							// table is replaced.
							for(iCount=0; iCount<dtTagTable.Rows.Count; iCount++)
							{
								DumpTable(ref dtTagTable,iCount,true);
							}
							DefineMinModeTbl(ref dtTagTable);
						}
						if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
						{
							DefineSensorDataTbl(ref dtSensorTable);
						}
					}
				}
				// Only the _Log and _MData writers and the reader are closed here; the partialF
				// writer is closed in the block below.
				wClrIm.Close();
				wDebugP.Close();
				rP.Close();
			}
			catch (Exception E3)
			{
				// A failure is reported only when input remains. Either way, the writers close and
				// the method returns without the end-of-file outputs and without setting Complete.
				if (! rP.EndOfStream)
				{
					MessageBox.Show( "Error ImportDatabase 100: " + E3.Message + " Miles = " + s,
						"GALVEFEN Trident Receiver SR Series Status Box");
					MsgStatus = eMsgStatus.Fail;

				}
				wClrIm.Close();
				rP.Close();
				wDebugP.Close();
				wFltrOut.Close();
				return;
			}

			try
			{
				// At end of file, BuildFilterFile runs first, so the summary uses the Count,
				// Reflected and Event values it recomputed.
				if (FilterType == tFilter.eFilterSpecs.SVP)
				{
					wFltrOut.Close();
					BuildFilterFile(sPartNum, sPtFilteredOut, ref dtTagTable, sCsvFile, sLogDateStart);

                    if (dtTagTable.Rows.Count > 0)
                    {
                        sSummaryCsvFile = BuildFilterSummaryTable(sPartNum, ref dtTagTable, sCsvFile, FilterType, sLogDateStart);
                    }

					BuildFilterFileB(sPartNum, dtTagTable, sCsvFile, sLogDateStart);
					if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
					{
						DumpSensorTagDataTable(sPartNum, dtSensorTable, sCsvFile, sLogDateStart);
					}
					File.Delete(sPtFilteredOut); // get partition filter out file deleted
					File.Delete(sMDataFile);	// get MinMode dbfile and file deleted

                    PartStatus = ePartStatus.PartSummaryFileBuilt;
                    #region WaitForPartSummaryFile
                    // Unlike the earlier wait, this one pumps the message queue and sleeps 5 ms
                    // per turn until the caller moves PartStatus off PartSummaryFileBuilt.
                    while (PartStatus == ePartStatus.PartSummaryFileBuilt)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(5);
                    }
                    #endregion
                }
				else // still need to build the file!
				{
                    // MinMode writes a summary only if rows remain, then closes and deletes its
                    // unused partialF file.
                    if (dtTagTable.Rows.Count > 0)
                    {
                        sSummaryCsvFile = BuildFilterSummaryTable(sPartNum, ref dtTagTable, sCsvFile, FilterType, sLogDateStart);
                    }
                    
                    wPFltrOut.Close();
					Thread.Sleep(50);
					File.Delete(sPtFilteredOut);
				}

				if(fAddToDataBase)
					ToDataBase();
			}
			catch (Exception E4)
			{
				MessageBox.Show( "Error ImportDatabase 200: " + E4.Message + " Miles = " + s,
					"GALVEFEN Trident Receiver SR Series Status Box", MessageBoxButtons.OK, MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
				MsgStatus = eMsgStatus.Fail;
			}
			// Reaching this line sets Complete, even if the catch just above set Fail.
			strTotParts = strFilePartNum;
			MsgStatus = eMsgStatus.Complete;
		}

		/// <summary>
		/// Converts a detection time into seconds since the start of its year, adding seconds,
		/// minutes, hours, the day of month as whole days and the days of earlier months. Offsets
		/// assume one leading character, the month at 1–2, day 4–5, last two year digits 9–10, hour
		/// 12–13, minute 15–16 and nine characters of seconds from 18. Example with a log started
		/// in 2024: " 03/01/2024 00:00:10.000000" gives 10 + 86400 + 60 × 86400 = 5,270,410 s.
		/// </summary>
		private	double	TallySeconds(string _Time)
		{
			string sHr;

			bool	isLeap;
			string	s8 = "1000";

			try 
			{
                double year;
				string sSec;
				string sMon, sDay, sMn, sYr;
 
				s8 = "1100";
				sSec = _Time.Substring(18,9);
				sYr = _Time.Substring(9,2);
				sMon = _Time.Substring(1,2);
				s8 = "1130";
				sDay = _Time.Substring(4,2);
				sHr = _Time.Substring(12,2);
				sMn = _Time.Substring(15,2);
				dSecs = Convert.ToDouble(sSec, CultureInfo.InvariantCulture);
				dSecs += Convert.ToDouble(sMn, CultureInfo.InvariantCulture) * 60;
				s8 = "1200";
				dSecs += Convert.ToDouble(sHr, CultureInfo.InvariantCulture) * 60 * 60;
				dSecs += Convert.ToDouble(sDay, CultureInfo.InvariantCulture) * 24 * 60* 60;

				// now for the leap years
				year = Convert.ToDouble(sYr, CultureInfo.InvariantCulture);

				CsvHdrIn.LogStartYr = CsvHdrIn.LogStartDate.Substring(8, 2);
				double dFebDays;
				double yr = Convert.ToDouble(CsvHdrIn.LogStartYr, CultureInfo.InvariantCulture);
				double dif = year - yr;
				double leap = 0;
				// A time in the year after the log's start year gets that whole start year added,
				// so gaps across New Year stay positive. That is 366 days (31,622,400 s) when the
				// start year's two digits divide by 4, else 31,536,000 s. Any other year
				// difference adds nothing.
				if (yr % 4 == 0)
				{
					if (dif == 1)
					{
						leap = 31622400;
					}	
				}
				else
				{
					if (dif == 1)
					{
						leap = 31536000;
					}
				}
				isLeap=false;
				// The leap test uses the two-digit year, so 24 counts as leap.
				if (year%4 == 0)	// is this a leap year?
				{
					isLeap=true;
				}
				if (isLeap)
				{
					dFebDays=29;	//29 days for february
				}
				else
				{
					dFebDays=28;	//28 days for february
				}
				// A month outside 1–12 adds nothing.
				switch (Convert.ToInt32(sMon))
				{
					case 1:
						dSecs += (0);
						break;
					case 2:
						dSecs += 31*24*60*60;
						break;
					case 3:
						dSecs += (31+dFebDays)*24*60*60;
						break;
					case 4:
						dSecs += (31+dFebDays+31)*24*60*60;
						break;
					case 5:
						dSecs += (31+dFebDays+31+30)*24*60*60;
						break;
					case 6:
						dSecs += (31+dFebDays+31+30+31)*24*60*60;
						break;
					case 7:
						dSecs += (31+dFebDays+31+30+31+30)*24*60*60;
						break;
					case 8:
						dSecs += (31+dFebDays+31+30+31+30+31)*24*60*60;
						break;
					case 9:
						dSecs += (31+dFebDays+31+30+31+30+31+31)*24*60*60;
						break;
					case 10:
						dSecs += (31+dFebDays+31+30+31+30+31+31+30)*24*60*60;
						break;
					case 11:
						dSecs += (31+dFebDays+31+30+31+30+31+31+30+31)*24*60*60;
						break;
					case 12:
						dSecs += (31+dFebDays+31+30+31+30+31+31+30+31+30)*24*60*60;
						break;
				}
				dSecs += leap;
			}
			catch(System.Exception cpet5)
			{
                // On a parse failure a message is shown, and dSecs is returned as it stands,
                // possibly partly updated or left from an earlier call.
                MessageBox.Show("Error 06020200: " + cpet5.Message + " Diag: TallySeconds - " + s8,
                    "GALVEFEN Trident Receiver SR Series Status Box", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
			return	dSecs;
		}
		
		/// <summary>
		/// Queues the part's rows for insertion into the database table. It skips rows already
		/// stored with the same date/time, tag code and file name, and, with fRemoveFilteredData
		/// set, rows not marked "No". Everything is sent in one SubmitChanges at the end, so a
		/// failure outside the queueing step, such as SingleOrDefault finding two stored matches,
		/// sends nothing.
		/// </summary>
		private	void	ToDataBase()
		{
			string	sDateTime, sTagCode, sFileName;
			int		iTgN;
            tTagDataTbl tagStored;
            tTagDataTbl tagNew = new tTagDataTbl();	
			string	s4 = "3100";	

			try
			{
				MsgStatus = eMsgStatus.WritingDatabase;
				lProgressStep = 1;
				iTgN = dtDBTbl.Rows.Count;
				
				lTotalSteps = iTgN;
				System.Data.Linq.Table<tTagDataTbl> tagData = dbTagData.GetTable<tTagDataTbl>();
				iTgN = 0;
				while (iTgN < dtDBTbl.Rows.Count)
				{
					tagNew = new tTagDataTbl();
					lProgressStep = iTgN;
					s4 = "13200";
					sDateTime = (string)dtDBTbl.Rows[iTgN]["DetDateTime"];
					sFileName = (string)dtDBTbl.Rows[iTgN]["FileName"];
					sTagCode  = (string)dtDBTbl.Rows[iTgN]["TagCode"];
					tagStored = tagData.Where(c=>c.DetDateTime == sDateTime && c.TagCode == sTagCode && c.FileName == sFileName).SingleOrDefault();
					if (tagStored == null)
					{
						if((fRemoveFilteredData && (string)dtDBTbl.Rows[iTgN]["Filtered"] == "No") || ! fRemoveFilteredData)
						{
							tagNew.DetDateTime = (string)dtDBTbl.Rows[iTgN]["DetDateTime"];

							tagNew.TagCode 		= (string)dtDBTbl.Rows[iTgN]["TagCode"];
							tagNew.RecSerialNum	= (string)dtDBTbl.Rows[iTgN]["RecSerialNum"];

							tagNew.FirmwareVer 	= (string)dtDBTbl.Rows[iTgN]["FirmwareVer"];
							tagNew.DspVer			= (string)dtDBTbl.Rows[iTgN]["DspVer"];

							tagNew.FileFormatVer	= (string)dtDBTbl.Rows[iTgN]["FileFormatVer"];
							tagNew.LogStartDate 		= (string)dtDBTbl.Rows[iTgN]["LogStartDate"];
							tagNew.LogEndDate 	= (string)dtDBTbl.Rows[iTgN]["LogEndDate"];
							tagNew.FileName 		= (string)dtDBTbl.Rows[iTgN]["FileName"];

							tagNew.SitePt1 		= (string)dtDBTbl.Rows[iTgN]["SitePt1"];
							tagNew.SitePt2			= (string)dtDBTbl.Rows[iTgN]["SitePt2"];
							tagNew.SitePt3 		= (string)dtDBTbl.Rows[iTgN]["SitePt3"];

							tagNew.Tilt 			= (string)dtDBTbl.Rows[iTgN]["Tilt"];
							tagNew.VBatt			= (string)dtDBTbl.Rows[iTgN]["VBatt"];
							tagNew.Temp 			= (string)dtDBTbl.Rows[iTgN]["Temp"];
							tagNew.Pressure 		= (string)dtDBTbl.Rows[iTgN]["Pressure"];
							tagNew.SigStr 			= (string)dtDBTbl.Rows[iTgN]["SigStr"];
							tagNew.BitPrd			= (string)dtDBTbl.Rows[iTgN]["BitPrd"];
							tagNew.Threshold 		= (string)dtDBTbl.Rows[iTgN]["Threshold"];
							tagNew.ImportTime		= (string)dtDBTbl.Rows[iTgN]["ImportTime"];
							tagNew.TimeSinceLastDet 		= (string)dtDBTbl.Rows[iTgN]["TimeSinceLastDet"];
							tagNew.Multipath 		= (string)dtDBTbl.Rows[iTgN]["Multipath"];
							tagNew.Filter 		= (string)dtDBTbl.Rows[iTgN]["FilterType"];

							tagNew.FilteredOut 		= (string)dtDBTbl.Rows[iTgN]["Filtered"];
							tagNew.NominalPRI 		= (string)dtDBTbl.Rows[iTgN]["NominalPRI"];
							tagNew.DetNum 			= (string)dtDBTbl.Rows[iTgN]["DetNum"];
							tagNew.EventNum 		= (string)dtDBTbl.Rows[iTgN]["EventNum"];
							tagNew.EstPRI 			= (string)dtDBTbl.Rows[iTgN]["EstPRI"];
							tagNew.AvePRI 			= (string)dtDBTbl.Rows[iTgN]["AvePRI"];
							tagNew.FalseCode 		= (string)dtDBTbl.Rows[iTgN]["FalseCode"];
							tagNew.ReleaseDate 		= (string)dtDBTbl.Rows[iTgN]["ReleaseDate"];
							tagNew.Notes			= (string)dtDBTbl.Rows[iTgN]["Notes"];

					  		if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
							{
								// DepthTagCode first receives the SensorTag letter; with depth in
								// use, the depth code below overwrites it.
								tagNew.DepthTagCode = (string)dtDBTbl.Rows[iTgN]["SensorTag"];
								
								if( _sensorTagInfo.IsUsingTemperature)
								{
									tagNew.TemperatureTagDateTime = (string)dtDBTbl.Rows[iTgN]["TempTagDateTime"];
									tagNew.TemperatureTagCode = (string)dtDBTbl.Rows[iTgN]["TempTagCode"];
									tagNew.TagTemperature = Convert.ToString((double)dtDBTbl.Rows[iTgN]["TagTemperature"]);
								}

							
								if(_sensorTagInfo.IsUsingDepth ) 
								{
									tagNew.DepthTagDateTime = (string)dtDBTbl.Rows[iTgN]["DepthTagDateTime"];
									tagNew.DepthTagCode = (string)dtDBTbl.Rows[iTgN]["DepthTagCode"];
									tagNew.TagPressure = Convert.ToString((double)dtDBTbl.Rows[iTgN]["TagPressure"]);
									tagNew.TagDepth = Convert.ToString((double)dtDBTbl.Rows[iTgN]["TagDepth"]);
								}
								tagNew.SensorPrd = Convert.ToString((double) dtDBTbl.Rows[iTgN]["SensorPrd"]);
							}
							try
							{
								// A failed queueing is ignored, and the loop moves on.
								dbTagData.Tags.InsertOnSubmit(tagNew);
							}
							catch (Exception ew)
							{
								String test = ew.Message;
							}

						}
					}
					iTgN++;
				}
				dbTagData.SubmitChanges();
			}
			catch(System.Exception E)
			{
				MessageBox.Show( "Error ViewData ToDataBase 620100: " + E.Message + " Miles = " + s4,
					"GALVEFEN Trident Receiver SR Series Status Box");
				MsgStatus = eMsgStatus.Fail;
			}
		}

		/// <summary>
		/// SVP filter for one data line. It finds or adds the tag's row, pairs sensor tag codes
		/// with their temperature and depth readings, and updates the tag's period statistics. It
		/// decides whether the detection is filtered and why, writes a diagnostic line to _MData,
		/// and records the detection through DataOut. Kept lines also go to the partialF file
		/// through _FilterP. _Tbl is dtTagTable passed by ref, so the re-sort at the end replaces
		/// the field's table too.
		/// </summary>
		private	void ProcessCsvSvpDataLine(string _Line, ref DataTable _Tbl, ref int _Row, ref StreamWriter _FilterP)
		{
			bool	fFiltered, fMulti;
			bool	fFnd;
			int		iTemp;
			eCodeType	eCode;

			int		i=0, j, iCodeValue;
			double	dTemp, dTemp1, dTemp2, dFil, dPrd, dPrdCnt;
			string	sFilterReason = "", s2, s3, sDetDateTime;
			sMiles = "500";
			try
			{
				// tCsvDataIn parses the raw line, and the result replaces the shared CsvDataIn.
				CsvDataIn = new tCsvDataIn(_Line, false, "9000");

				sDetDateTime = CsvDataIn.DateTime;
				
				try
				{
					sMiles = "510";
					// TallySeconds reports its own errors; this catch sets 0 for anything that
					// still escapes.
					dTemp = TallySeconds(sDetDateTime);
				}
				catch (Exception)
				{
					dTemp = 0;
				}

				fMulti = false;
				fFiltered = false;
				sMiles = "518";
				double dLogSecs = dLogStartSecs();
				sMiles = "520";
				// Detections before the log start are filtered as "Log Not Started" and leave the
				// tag and sensor tables untouched.
				if( dLogSecs > dTemp)  // filter based on data after start time
				{
					fFiltered = true;
					DataOut( CsvDataIn, fFiltered, fMulti, tFilter.eFilterSpecs.SVP, "Log Not Started", 0, 0,0, 0, "", eCodeType.Normal);
					StatusType = eStatusType.Data_Not_Started;
				}
				else
				{
					StatusType = eStatusType.Normal;
					fFnd = false;
					sMiles = "620";
					// The search leaves iTg at the matching row, or at Rows.Count when none
					// matches, which is where the new-tag branch adds the row.
					for (iTg=0; iTg < _Tbl.Rows.Count; iTg++)
					{
						sOldTag = (string) _Tbl.Rows[iTg]["Tag"];
						if( CsvDataIn.TagCode == sOldTag)
						{
							fFnd = true;
							break;
						}
					}
					sMiles = "630";	// check for sensor tag 
					eCode = eCodeType.Normal;
					if( _sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
					{
						sMiles = "635";	// check for sensor tag 
						// A listed sensor code opens a new sensor row with its time. i keeps that
						// row so TagIdx can be set once the tag row's CodeIdx is known.
						for (int i1=0; i1 < sSensorTagCodes.Length; i1++)
						{
							if( CsvDataIn.TagCode ==sSensorTagCodes[i1])
							{
								sMiles = "640";	// Sensor Tag found
								eCode = eCodeType.SensorNormal;
								dtSensorTable.Rows.Add(dtSensorTable.NewRow());
								i= dtSensorTable.Rows.Count -1;
								dtSensorTable.Rows[i]["CodeDateTime"] = CsvDataIn.DateTime;
								dtSensorTable.Rows[i]["TagCode"] = CsvDataIn.TagCode;
								dtSensorTable.Rows[i]["Secs"] = dTemp;
								break;
							}
						}
					
					
						if( eCode == eCodeType.Normal && (iDref <= dtSensorTable.Rows.Count-1))  // comes here when not a sensor tag
						{
							// digest here since it is only sensor codes which match
							sMiles = "650";
							// The scan starts at iDref so that sensor rows already paired or aged
							// out are not rescanned. Only rows whose last reading (DepthCode, or
							// TempCode with temperature alone) is still empty can take a new one.
							for( iDtgR = iDref; iDtgR < dtSensorTable.Rows.Count; iDtgR++)
							{
								sMiles = "655";
								if(dtSensorTable.Rows[iDtgR][_sensorTagInfo.IsUsingDepth ? "DepthCode" : "TempCode"] == System.DBNull.Value)
								{
									dTemp2 = dTemp - (double)dtSensorTable.Rows[iDtgR]["Secs"];
									s3 = CsvDataIn.TagCode;
									// For the first window, characters 4–7 of the code, read as
									// hex, must be under 10000. For example "1F40" is 8000 and
									// passes, while "2710" is 10000 and does not. A code shorter
									// than seven characters throws here.
									s3 = s3.Substring(3,4);
									iCodeValue = Convert.ToInt32(s3,16);

									if(dTemp2 < cdSensorPrd1Max && dTemp2 > cdSensorPrd1Min && iCodeValue < 10000 )
									{
										sMiles = "660";
										if (_sensorTagInfo.IsUsingTemperature)
										{
											dtSensorTable.Rows[iDtgR]["TempDateTime"] = CsvDataIn.DateTime;
											dtSensorTable.Rows[iDtgR]["TempCode"] = CsvDataIn.TagCode;
											dtSensorTable.Rows[iDtgR]["TempSecs"] = dTemp;
											dtSensorTable.Rows[iDtgR]["TempTimeSinceCode"] = dTemp2;
											eCode = eCodeType.Temperature;
										}
										else if (_sensorTagInfo.IsUsingDepth)
										{
											dtSensorTable.Rows[iDtgR]["DepthDateTime"] = CsvDataIn.DateTime;
											dtSensorTable.Rows[iDtgR]["DepthCode"] = CsvDataIn.TagCode;
											dtSensorTable.Rows[iDtgR]["DepthTimeSinceCode"] = dTemp2;
											eCode = eCodeType.Depth;
										}
										iDref = iDtgR;
										break;
									}
									// With depth in use, a code arriving 150–170 ms after the sensor
									// code is always taken as the depth reading. If a temperature
									// reading was stored, the depth-to-temperature gap is also
									// recorded.
									if(_sensorTagInfo.IsUsingDepth && dTemp2 < cdSensorPrd2Max && dTemp2 > cdSensorPrd2Min)
									{
										sMiles = "670";
										dtSensorTable.Rows[iDtgR]["DepthDateTime"] = CsvDataIn.DateTime;
										dtSensorTable.Rows[iDtgR]["DepthCode"] = CsvDataIn.TagCode;
										dtSensorTable.Rows[iDtgR]["DepthTimeSinceCode"] = dTemp2;
										try
										{
											dTemp2 = dTemp - (double)dtSensorTable.Rows[iDtgR]["TempSecs"];
											dtSensorTable.Rows[iDtgR]["DepthTimeSinceTemp"] = dTemp2;
										}
										catch(System.Exception ekgo)
										{
											s2 = ekgo.Message;
										}

										iDref = iDtgR;
										eCode = eCodeType.Depth;
										break;
									}
									// A row 0.17 s or more behind can no longer pair, so the scan
									// start moves to it, not past it.
									if(dTemp2 >= cdSensorPrd2Max)
									{
										sMiles = "680";
										iDref = iDtgR;
									}
								}
							}
						}

						// A plain code whose tag row was labelled T or D earlier is marked
						// TemperatureX or DepthX. The switches below keep the row's label and turn
						// the code back into Normal.
						if(eCode == eCodeType.Normal  & fFnd)
						{
							if((string)_Tbl.Rows[iTg]["Sensor"] == "T")
								eCode = eCodeType.TemperatureX;
							else if((string)_Tbl.Rows[iTg]["Sensor"] == "D")
								eCode = eCodeType.DepthX;
						}
					}

					if (fFnd)	// found - do first tier checks
					{
						sMiles = "690";
						// Determine Period from last Tag Read - Filter out Multipath (reflection) from first 4 readings of
						// any tag code.  These will be longer than the minimum period between tag readings.
						// *********************************************************************************************
						dFil = dTemp - (double)_Tbl.Rows[iTg]["Time"];
						// A gap of zero or less means the clock went back. The detection is
						// filtered as "Log BackUp", and the tag's time restarts from it.
						if (dFil <= 0) 
						{
							sMiles = "700";
							wDebugP.WriteLine("*****************Time went negative");
							_Tbl.Rows[iTg]["Time"] = dTemp;
							_Tbl.Rows[iTg]["LastDate"] = sDetDateTime;
							iTemp = (int)_Tbl.Rows[iTg]["Reflected"] + 1;
							_Tbl.Rows[iTg]["Reflected"] = iTemp;
							fFiltered = true;
							sFilterReason = "Log BackUp";
						}
						else
						{
							sMiles = "710";
							// update Time since tag last read - try to filter out Multipath (reflection) from first 4 readings 
							// of any tag code.  These will be longer than minimum period between tag readings.
							_Tbl.Rows[iTg]["Time"] = dTemp;
							// dtTagTable and _Tbl are the same table here, since the caller passes
							// the field by ref.
							if ((int)dtTagTable.Rows[iTg]["Count"] < 1)	// first one set everything to 1 but don't save as good data
							{
								sMiles = "715";
								_Tbl.Rows[iTg]["StartDate"] = sDetDateTime;
								_Tbl.Rows[iTg]["LastDate"] = sDetDateTime;
								_Tbl.Rows[iTg]["Time"] = dTemp;
								_Tbl.Rows[iTg]["AvePrd"] = 1;
								_Tbl.Rows[iTg]["Elapsed"] = 0;
								_Tbl.Rows[iTg]["StartSec"] = dTemp;
								_Tbl.Rows[iTg]["EstPrd"] = 1;
								_Tbl.Rows[iTg]["EstPrdCnt"] = 0;
								_Tbl.Rows[iTg]["SVP"] = 1;
								_Tbl.Rows[iTg]["LVP"] = 100;
								_Tbl.Rows[iTg]["AveSig"] = 0;
								dFil = 0;
								_Tbl.Rows[iTg]["Count"] = 1;
								iTemp = (int)_Tbl.Rows[iTg]["Reflected"] + 1;
								_Tbl.Rows[iTg]["Reflected"] = iTemp;
								fFiltered = true;									// NOT a good value so treat as filtered out
								// reset to start calculating variable of particular period, first 2nd tag hit will determine the
								// first valid period below - when the first pair of hits is detected.
								sFilterReason = "Base";
							}	
							else if((int)_Tbl.Rows[iTg]["Count"] == 1)
							{
								sMiles = "730";
								// Get second tag read for tag code
								// ***************************************
								_Tbl.Rows[iTg]["Time"] = dTemp;
								_Tbl.Rows[iTg]["Elapsed"] = dFil;
								_Tbl.Rows[iTg]["LastDate"] = sDetDateTime;
								lSignalAve = CsvDataIn.iSigStr;
								sMiles = "735";
								// A second detection whose gap passes PeriodOk seeds every
								// statistic with that gap and counts both detections as valid.
								// Otherwise, the tag goes back to waiting for a valid pair, and
								// this detection is filtered as "Invalid PRI".
								if( Filter.PeriodOk(dFil))
								{
									_Tbl.Rows[iTg]["SVP"] = dFil;
									_Tbl.Rows[iTg]["LVP"] = dFil;
									_Tbl.Rows[iTg]["EstPrd"] = dFil;	// sum of all valid periods
									_Tbl.Rows[iTg]["EstPrdCnt"] = 1;	// number of valid periods in calculation
									_Tbl.Rows[iTg]["AvePrd"] = dFil;
									sMiles = "750";
									_Tbl.Rows[iTg]["Count"] = 2;

									_Tbl.Rows[iTg]["ValidAve"] = dFil;
									_Tbl.Rows[iTg]["ValidAveCnt"] = 2;
									sMiles = "755";
									lSignalAve = (long)_Tbl.Rows[iTg]["AveSig"];
									lSignalAve += CsvDataIn.iSigStr;
									_Tbl.Rows[iTg]["AveSig"] = lSignalAve;
								}
								else
								{
									_Tbl.Rows[iTg]["EstPrd"] = 1;	// sum of all valid periods
									_Tbl.Rows[iTg]["SVP"] = 1;
									_Tbl.Rows[iTg]["LVP"] = 100;
									_Tbl.Rows[iTg]["AvePrd"] = 1;	// sum of all valid periods
									_Tbl.Rows[iTg]["Count"] = 1;
									_Tbl.Rows[iTg]["StartDate"] = sDetDateTime;
									_Tbl.Rows[iTg]["AveSig"] = 0;
									fFiltered = true;
									iTemp = (int)_Tbl.Rows[iTg]["Reflected"] + 1;
									_Tbl.Rows[iTg]["Reflected"] = iTemp;
									sFilterReason = "Invalid PRI";
									// filter out only a single pair of hits that aren't close
									// thus reset Count to 1 and Elapsed to 0 and wait for another pair of hits which form a valid period
									_Tbl.Rows[iTg]["ValidAve"] = 1;
									_Tbl.Rows[iTg]["ValidAveCnt"] = 1;

									_Tbl.Rows[iTg]["AveSig"] = (long)CsvDataIn.iSigStr;
								}	// end period ok
							}
							else if (dFil <= 1800) // ignore large difference in time to try to save period at start
							{
								sMiles = "770";
								// Calculate Elapsed time since the start of this Tag
								dTimeCalc = (double)_Tbl.Rows[iTg]["StartSec"];
								_Tbl.Rows[iTg]["Elapsed"] = dTemp - dTimeCalc;
								dTimeCalc = (double)_Tbl.Rows[iTg]["Elapsed"];
								_Tbl.Rows[iTg]["LastDate"] = sDetDateTime;
								lSignalAve = (long)_Tbl.Rows[iTg]["AveSig"];
								lSignalAve += CsvDataIn.iSigStr;
								sMiles = "775";
								// Only gaps that pass PeriodOk add to the valid sums and signal
								// total, or move SVP and LVP.
								if( Filter.PeriodOk(dFil))
								{
									sMiles = "780";
									dPrd = (double)_Tbl.Rows[iTg]["ValidAve"];
									dPrd += dFil;
									_Tbl.Rows[iTg]["ValidAve"] = dPrd;
									iTemp = (int)_Tbl.Rows[iTg]["ValidAveCnt"] + 1;
									_Tbl.Rows[iTg]["ValidAveCnt"] = iTemp;
									
									_Tbl.Rows[iTg]["AveSig"] = lSignalAve;
									if ((double)_Tbl.Rows[iTg]["SVP"] == 1)
									{
										_Tbl.Rows[iTg]["SVP"] = dFil;
										_Tbl.Rows[iTg]["LVP"] = dFil;
									}
									else
									{
										dPrd = (double)_Tbl.Rows[iTg]["SVP"];
										// A shorter gap becomes the new SVP while fewer than 10
										// valid gaps exist, or when sqrt((SVP - gap)² / 2) is
										// under 1 s. Example: SVP 5.0, gap 4.5 and 12 valid give
										// 0.354 < 1, so SVP becomes 4.5, and LVP does too if 6.75
										// is below it.
										if(dFil < dPrd)
										{
											dStdDev = (double)_Tbl.Rows[iTg]["SVP"];
											dPrd = dStdDev - dFil;
											dStdDev = Math.Pow(dPrd, 2);
											dStdDev /=2;
											dStdDev = Math.Sqrt(dStdDev);
											j = (int)_Tbl.Rows[iTg]["ValidAveCnt"];
                                           
											if ((dStdDev < 1.0 && j >= 10) || j < 10)
											{
												_Tbl.Rows[iTg]["SVP"] = dFil;

												if (dFil*1.5 < (double)_Tbl.Rows[iTg]["LVP"])
												{
													_Tbl.Rows[iTg]["LVP"] = dFil;
												}
											}
										}
										if(dFil > (double)_Tbl.Rows[iTg]["LVP"])
										{
											dTemp1 = (double)_Tbl.Rows[iTg]["SVP"];
											dStdDev = (double)_Tbl.Rows[iTg]["SVP"];
											dPrd = dStdDev - dFil;
											dStdDev = Math.Pow(dPrd, 2);
											dStdDev /=2;
											dStdDev = Math.Sqrt(dStdDev);
											j = (int)_Tbl.Rows[iTg]["ValidAveCnt"];
											iTemp = (int)_Tbl.Rows[iTg]["Sig"];
											iTemp -= CsvDataIn.iSigStr;
											iTemp = Math.Abs(iTemp);
											// A longer gap becomes LVP only if it is under 1.5 ×
											// SVP and either the same deviation test passes with
											// 10 or more valid gaps, or fewer than 10 exist and
											// the signal differs from the last detection's by less
											// than 6.
											if(dFil < dTemp1*1.5)
											{
												if ((dStdDev < 1.0 && j >= 10) || (j < 10 && iTemp < 6))
												{
													_Tbl.Rows[iTg]["LVP"] = dFil;
												}
											}
										}
									}
									if(Filter.PeriodOk((double)_Tbl.Rows[iTg]["SVP"]))
									{
										
										// Gaps up to SVP + 6 s feed the estimate. The first one
										// replaces the sentinel 1. Later ones count only if no
										// more than the current mean plus 1 s and not below SVP.
										// Example: sum 50 over 10 (mean 5), SVP 4.9 and gap 5.6;
										// since 5.6 ≤ 6 and ≥ 4.9, the sum becomes 55.6 over 11.
										dPrd = (double)_Tbl.Rows[iTg]["SVP"];
										// Collect valid tag readings into estimated period and calculate average period
										// ******************************************************************************
										dPrd +=  6;
										if (dFil <= dPrd)
										{
											if ((double)_Tbl.Rows[iTg]["EstPrd"] == 1)
											{
												_Tbl.Rows[iTg]["EstPrd"] = dFil;
												_Tbl.Rows[iTg]["EstPrdCnt"] = 1;
											}
											else
											{
												dPrdCnt = (double)_Tbl.Rows[iTg]["EstPrdCnt"];
												dPrd = (double)_Tbl.Rows[iTg]["EstPrd"];
												if (dFil <= (dPrd/dPrdCnt) + 1 && dFil >= (double)_Tbl.Rows[iTg]["SVP"]) // Filter out drastic variations
												{
													_Tbl.Rows[iTg]["EstPrd"] = dFil + dPrd;
													dPrdCnt = dPrdCnt + 1;
													_Tbl.Rows[iTg]["EstPrdCnt"] = dPrdCnt;
												}
											}
										}
									}
									else
									{
										// With SVP out of range, the estimate sum is overwritten
										// by this gap while its count is left unchanged.
										_Tbl.Rows[iTg]["EstPrd"] = dFil;
									}
								}

								sMiles = "900";
								dPrd = (double)_Tbl.Rows[iTg]["SVP"];
								// A gap shorter than SVP is filtered as multipath; otherwise a
								// signal below the filter minimum is filtered for low strength.
								// Both add one to Reflected.
								if (dFil < dPrd  ||  CsvDataIn.iSigStr < Filter.iMinSigStr)
								{
									sFilterReason = "Signal strength too low";
									if (dFil < dPrd)
									{
										fMulti = true;
										sFilterReason = "Multipath";
									}
									fFiltered = true;
									iTemp = (int)_Tbl.Rows[iTg]["Reflected"] + 1;
									_Tbl.Rows[iTg]["Reflected"] = iTemp;
								}
								else 
								{
									if (dFil == 0)	// when window resets, start count at 0
									{
										_Tbl.Rows[iTg]["Reflected"] = 0;
									}

									// Kept detections are copied to the partialF file and counted,
									// and their gap is added to AvePrd.
									_FilterP.WriteLine(_Line);
									fFiltered = false;
	
									iTemp = (int)_Tbl.Rows[iTg]["Count"] + 1;
									_Tbl.Rows[iTg]["Count"] = iTemp;

									dTimeCalc /=	(double)iTemp;
									
									dPrd = (double)_Tbl.Rows[iTg]["AvePrd"];
									_Tbl.Rows[iTg]["AvePrd"] = dPrd + dFil;
								}
							}
							else
							{
								//Response to error condition of a Pulse over 30 minutes old
								fFiltered = true;
								// Gaps over 1800 s are filtered and start a new event for the tag.
								iTemp = (int)_Tbl.Rows[iTg]["Reflected"] + 1;
								_Tbl.Rows[iTg]["Reflected"] = iTemp;
								_Tbl.Rows[iTg]["Event"] = (int)_Tbl.Rows[iTg]["Event"] + 1;
								sFilterReason = "PRI over a half hour old";
							}
						} // done analyzing Tag
						sMiles = "1660";

						_Tbl.Rows[iTg]["Tag"] = CsvDataIn.TagCode;
						_Tbl.Rows[iTg]["Sig"] = CsvDataIn.iSigStr;
						if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
						{
							switch(eCode)
							{
								case eCodeType.Normal:
									_Tbl.Rows[iTg]["Sensor"] = "N";
									break;

								case eCodeType.SensorNormal:
									_Tbl.Rows[iTg]["Sensor"] = "Y";
									if(! fFiltered)
									{
										// CodeIdx moves to iPts, the row DataOut is about to add,
										// only for kept detections. A filtered one leaves the
										// sensor row pointing at the tag's last kept row.
										_Tbl.Rows[iTg]["CodeIdx"] = iPts;
									}
									dtSensorTable.Rows[i]["TagIdx"] = _Tbl.Rows[iTg]["CodeIdx"];
									break;

								case eCodeType.Temperature:
									_Tbl.Rows[iTg]["Sensor"] = "T";
									break;
									
								case eCodeType.Depth:
									_Tbl.Rows[iTg]["Sensor"] = "D";
									break;

								case eCodeType.TemperatureX:
									_Tbl.Rows[iTg]["Sensor"] = "T";
									eCode = eCodeType.Normal;
									break;
									
								case eCodeType.DepthX:
									_Tbl.Rows[iTg]["Sensor"] = "D";
									eCode = eCodeType.Normal;
									break;
							}
						}
						_Tbl.Rows[iTg]["Line"] = _Line;
						// dAvePrd here is the mean kept gap: AvePrd over Count - 1.
						dAvePrd = (double)_Tbl.Rows[iTg]["AvePrd"];
						if ((int)_Tbl.Rows[iTg]["Count"] > 1)
						{
							dPrd = (int)_Tbl.Rows[iTg]["Count"] - 1;
							dAvePrd /= dPrd;
						}
						
						dEstPrdCnt = (double)_Tbl.Rows[iTg]["EstPrdCnt"];
						sDebug = _Line;
						sDebug += "," + Convert.ToString(dFil);
						sDebug += "," + Convert.ToString(dAvePrd);
						sDebug += "," + Convert.ToString(_Tbl.Rows[iTg]["Elapsed"]);
						sDebug += "," + Convert.ToString(_Tbl.Rows[iTg]["SVP"]);
						// dEstPrd is a field. When this tag has no estimated periods, it keeps the
						// last value computed for any tag and is passed to DataOut unchanged.
						if(dEstPrdCnt != 0)
						{
							dEstPrd = (double)_Tbl.Rows[iTg]["EstPrd"]/dEstPrdCnt;
							sDebug += "," + Convert.ToString(dEstPrd);
							if(dEstPrd > (double)_Tbl.Rows[iTg]["LVP"])
							{
								sMiles = "1670";
							}
						}
						else
						{
							sDebug += ",0";
						}
						sDebug += "," + Convert.ToString(_Tbl.Rows[iTg]["Count"]);
						sMiles = "1680";

						sMiles = "1683";
						iTemp = (int)_Tbl.Rows[iTg]["Reflected"];
						sDebug += "," + Convert.ToString(iTemp);
						iTemp = (int)_Tbl.Rows[iTg]["ValidAveCnt"];
						sDebug += "," + Convert.ToString(iTemp);

						if ((iTemp >1))
						{
							dPrd = (double)_Tbl.Rows[iTg]["ValidAve"];
							dAvePrd  = dPrd/(iTemp-1);
						}
						else
						{
							dAvePrd = 1.0;
						}
						sDebug += "," + Convert.ToString(dAvePrd);

						lSignalAve = (long)_Tbl.Rows[iTg]["AveSig"];
						lSignalAve /= (int)_Tbl.Rows[iTg]["ValidAveCnt"];
						sDebug += "," + Convert.ToString(lSignalAve);
						wDebugP.WriteLine(sDebug);
						CsvDataIn.TimeSinceLastDet = Convert.ToString(dFil);
						// Reflected is passed as the filtered count, so a filtered row's DetNum
						// shows it, e.g. "4*".
						DataOut(CsvDataIn, fFiltered, fMulti, tFilter.eFilterSpecs.SVP, sFilterReason, 
							(int)_Tbl.Rows[iTg]["Count"], dEstPrd, 
							(int)_Tbl.Rows[iTg]["Event"], (int)_Tbl.Rows[iTg]["Reflected"], 
							(string)_Tbl.Rows[iTg]["Tag_Corrected"], eCode);
					}
					else // tag not found so write it to the track
					{
						sMiles = "1680";
						// A new tag takes row iTg, which equals Rows.Count before the add and so
						// equals the incremented _Row. Its statistics start at the sentinels SVP
						// 1, LVP 100 and EstPrd 1, which later branches test for.
						_Row ++;
						_Tbl.Rows.Add(_Tbl.NewRow());
						_Tbl.Rows[iTg]["StartDate"] = sDetDateTime;
						_Tbl.Rows[iTg]["StartSec"] = dTemp;
						_Tbl.Rows[_Row]["Tag"] = CsvDataIn.TagCode;
						_Tbl.Rows[_Row]["Sig"] = CsvDataIn.iSigStr;
						_Tbl.Rows[_Row]["Time"] = dTemp;
						_Tbl.Rows[_Row]["Count"] = 1;
						_Tbl.Rows[_Row]["Line"] = _Line;
						_Tbl.Rows[_Row]["Multi"] = 0;
						_Tbl.Rows[iTg]["AvePrd"] = 0;
						_Tbl.Rows[iTg]["Elapsed"] = 0;
						_Tbl.Rows[iTg]["LastDate"] = sDetDateTime;

						_Tbl.Rows[iTg]["EstPrd"] = 1;
						_Tbl.Rows[iTg]["EstPrdCnt"] = 0;
						_Tbl.Rows[iTg]["SVP"] = 1;
						_Tbl.Rows[iTg]["LVP"] = 100;
						_Tbl.Rows[iTg]["Predicted"] = 1;
						_Tbl.Rows[iTg]["Reflected"] = 0;
						_Tbl.Rows[iTg]["AveSig"] = (long)CsvDataIn.iSigStr;
                        //don't count first pulse
						_Tbl.Rows[iTg]["ValidAve"] = 1;
						_Tbl.Rows[iTg]["ValidAveCnt"] = 1;
						_Tbl.Rows[iTg]["Event"] = 1;
						_Tbl.Rows[iTg]["Tag_Corrected"] = "";

						if(_sensorTagInfo.IsUsingDepth || _sensorTagInfo.IsUsingTemperature )
						{
							switch(eCode)
							{
								case eCodeType.Normal:
									_Tbl.Rows[iTg]["Sensor"] = "N";
									break;

								case eCodeType.SensorNormal:
									_Tbl.Rows[iTg]["Sensor"] = "Y";
									_Tbl.Rows[iTg]["CodeIdx"] = iPts;
									dtSensorTable.Rows[i]["TagIdx"] = _Tbl.Rows[iTg]["CodeIdx"];
									break;

								case eCodeType.Temperature:
									_Tbl.Rows[iTg]["Sensor"] = "T";
									break;
									
								case eCodeType.Depth:
									_Tbl.Rows[iTg]["Sensor"] = "D";
									break;

								case eCodeType.TemperatureX:
									_Tbl.Rows[iTg]["Sensor"] = "Tx";
									eCode = eCodeType.Normal;
									break;
									
								case eCodeType.DepthX:
									_Tbl.Rows[iTg]["Sensor"] = "Dx";
									eCode = eCodeType.Normal;
									break;
							}
						}
						dFil = 0;

						sDebug = _Line + ",,,,,";
						sDebug += Convert.ToString(_Tbl.Rows[_Row]["Count"]) + ",";
						wDebugP.WriteLine(sDebug);


						if(CsvDataIn.TagCode.Contains("DEDB"))
						{
							sMiles = "650";
						}


						CsvDataIn.TimeSinceLastDet = "0";
						// A tag's first detection is recorded as filtered with a gap of 0.
						DataOut(CsvDataIn, true, false, tFilter.eFilterSpecs.SVP, "", (int)_Tbl.Rows[iTg]["Count"], 1.0,
							(int)_Tbl.Rows[iTg]["Event"], (int)_Tbl.Rows[iTg]["Reflected"], 
							(string)_Tbl.Rows[iTg]["Tag_Corrected"], eCode);

						sMiles = "1690";
						if (CsvDataIn.iSigStr >= Filter.iMinSigStr)	// if first one is filtered by sig str it causes problems so don't save to filter file
						{
							_FilterP.WriteLine(_Line);
						}
					}

					strFileNamePrev = strFileNameCur;
				}
				
				// _Row changes only when a tag is added. While it rests on a multiple of 100,
				// including 0 after the first tag, the table is re-sorted on every line. Sorting
				// by Count puts frequent tags first for the linear search above.
				if (_Row % 100 == 0)	// too often kills performance
				{
					_Tbl.DefaultView.Sort = "Count DESC";
					_Tbl = _Tbl.DefaultView.ToTable();
				}

			}
			catch (Exception E5)
			{
				// The error is shown, but MsgStatus is not set to Fail here.
				MessageBox.Show( "Error ProcessCsvSvpDataLine 50: " + E5.Message + " Miles = " + sMiles,
					"GALVEFEN Trident Receiver SR Series Status Box");
			}
		}

		/// <summary>
		/// SVP post-pass over the part's rows in dtDBTbl, in passes. It recomputes estimated
		/// periods from stored gaps, sets each tag's rows to kept or filtered as a whole, finds
		/// codes that repeat another tag's period and relabels them, and gives filtered detections
		/// of other codes to a tag whose period they fit. Finally it counts each tag's accepted
		/// detections and events, then reads the partialF file to report progress.
		/// </summary>
		private	void	BuildFilterFile(string _FilePartNum, string _InFile, ref DataTable _TagTbl, string _CsvFile, string _LogStart)
		{
			bool	fH;
			bool	fNextOne;
			bool	fChange;
			bool	fSpn = false;
			int		iTmp;
			int		iCount;
			int		iCntA;
			int		iCntB;
			int		iDetCount;
			long	lLinesCount = 0;
			double	dPri;
			double	dPri_new;
			double	dStart;
			double	dES;
			double	dDetSecs;
			double	dSecs;
			double	dLows, dHigh, dLow;
			double	dPrd1Min, dPrd1Max, dPrd2Min, dPrd2Max;
			double	dSensorPrd = 0;
			double	dPctErr;
			double	dPrevPrd;
			string	s1, s2 = "", s3;
			string	s8 = "4000";
			string	sEst, sTmNew = "", sTag, sTag1, sTagCode;
			string	sNotes = "";
			string	sPrd = "";
			string[] strFileName = new string[8];

            // The reader is opened outside the try, so a missing file throws to the caller.
            StreamReader	rP = new	 StreamReader(_InFile);

			try
            {
				MsgStatus = eMsgStatus.BuildingFilterFile;
				
				string	sAvePRI = "";
				double	dAvePRI;
				double	dAvePRI1;

				dAvePRI = 0;
				dAvePRI1 = 0;

				lTotalSteps = _TagTbl.Rows.Count;
				lProgressStep = 1;
				foreach (DataRow myrow in _TagTbl.Rows)
				{
					// Pass 1: for tags with more than one kept detection, gaps strictly between
					// SVP and LVP are re-summed into EstPrd and EstPrdCnt, replacing the live
					// filter's values. An SVP with no nominal period makes the conversion throw
					// and ends the method in its catch.
					if ((int)myrow["Count"] > 1)	// avoid "0" and "1" which cause erroneous "Reflections"
					{
						dHigh = (double)myrow["LVP"];
						dLow = (double)myrow["SVP"];
						sTag1 = (string) myrow["Tag"];
						
						sAvePRI = Filter.AssignedPeriod(dLow);
						dPri_new = Convert.ToDouble(sAvePRI, CultureInfo.InvariantCulture);
						dStart = dLow;
						dLows = dHigh;
						fNextOne = false;
						dPri = 0;
						foreach (DataRow DTrow in dtDBTbl.Rows)
						{
							if((string)DTrow["TagCode"] == sTag1)
							{
								if(! fNextOne)
								{
									s3 = (string)DTrow["DetDateTime"];
									dPri = TallySeconds(s3);
									fNextOne = true;
									dAvePRI = 0;
									dAvePRI1 = 0;
								}
								else
								{
									s3 = (string)DTrow["DetDateTime"];
									dDetSecs = TallySeconds(s3);

									dSecs = dDetSecs - dPri;
									sEst = (string)DTrow["TimeSinceLastDet"];
									// dPri stays at the tag's first detection, so a stored "0" gap
									// is replaced by the time since that first detection.
									if (sEst == "0" || sEst == null)
									{
										sEst = Convert.ToString(dSecs);
										DTrow["TimeSinceLastDet"] = sEst;
									}
									else
									{
										dSecs = Convert.ToDouble(sEst, CultureInfo.InvariantCulture);
									}


									if (dSecs > dStart && dSecs < dLows)
									{
										dAvePRI += dSecs;
										dAvePRI1 += 1;
									}
									if(Filter.AssignedPeriod(dSecs) == sAvePRI)
									{
										sTmNew = sEst;
									}
									DTrow["EstPRI"] = sTmNew;
									DTrow["NominalPRI"] = sAvePRI;
								}
							}
						}
						
						myrow["EstPrdCnt"] = dAvePRI1;
						myrow["EstPrd"] = dAvePRI;
					}	// Count > 1
					lProgressStep += 1;
				}
				lProgressStep = 1;
				// Pass 2 sets every row of a tag to one Filtered value, overriding the
				// per-detection decisions of the live filter. A tag is kept when it has estimated
				// periods, more than two valid gaps, more than 10 % valid and a mean gap under
				// 3000 s. Each row also gets the mean period to six places and its nominal period.
				foreach (DataRow myrow in _TagTbl.Rows)
				{
					sTag1 = (string) myrow["Tag"];
					dES = (double) myrow["EstPrdCnt"];
					if (dES > 0)
					{
						dAvePRI = (double)myrow["EstPrd"]/dES;
					}
					else
					{
						dAvePRI = 0;
					}
					sAvePRI = Filter.AssignedPeriod(dAvePRI);
					dPri_new = Convert.ToDouble(sAvePRI, CultureInfo.InvariantCulture);

					dPctErr = (int)myrow["ValidAveCnt"];
					dPctErr /= (int)myrow["Count"];
					dPctErr *= 100;

					dAvePrd = (double)myrow["AvePrd"];
					if ((int)myrow["Count"] > 1) 
					{
						dAvePrd /= (int)myrow["Count"]-1;
					}

					iTmp = (int)myrow["ValidAveCnt"];
					
					fChange = true;
					if (dES > 0 && iTmp > 2 && dPctErr > 10 && dAvePrd < 3000)
					{
						fChange = false;
					}

					foreach (DataRow  DTrow in dtDBTbl.Rows)
					{
						if((string)DTrow["TagCode"] == sTag1)
						{
							try
							{
								sEst =  (string) DTrow["EstPRI"];
							}
							catch (System.Exception)
							{
								sEst =  "" ;
							}
                            DTrow["EstPRI"]=Convert.ToString(Math.Round(dAvePRI, 6));
							DTrow["NominalPRI"] = sAvePRI;
							if (fChange)
							{
								DTrow["Filtered"] = "Yes";
							}
							else
							{
								DTrow["Filtered"] = "No";
							}
						}
					}
					lProgressStep += 1;
				}	// end for
				lProgressStep = 1;
				// Ascending order puts rarely seen tags first in the next passes.
				_TagTbl.DefaultView.Sort = "Count ASC";
				_TagTbl = _TagTbl.DefaultView.ToTable();
				iDetCount = 0;
				iCntB = 0;

				// Filter down by comparing Short Boundary to Large Boundary between each data line of a tag code
				foreach (DataRow myrow in _TagTbl.Rows)
				{
					// Pass 3: for each tag with more than four detections, every later detection
					// of another code is timed from this tag's latest detection. That code becomes
					// a candidate when the gap, or the gap divided by its whole number of mean
					// periods, lies within 0.025 s of the mean and the gap is under ten periods.
					// It also qualifies when the per-period gap is under 0.025 s.
					if((int)myrow["Count"] > 4)
					{
						sTag1 = (string) myrow["Tag"];
						iDetCount = (int) myrow["Count"];

						iCntA = 0;
						dES = (double)myrow["EstPrdCnt"];
						dHigh = (double) myrow["LVP"];
						dLow = (double) myrow["SVP"];
						if(dES != 0)
						{
							dAvePRI = (double)myrow["EstPrd"]/dES;
						}
						else
						{
							dAvePRI = dHigh;
						}
						if(dAvePRI > dHigh)
						{
							dAvePRI = dHigh;
						}
                        dPrd1Min = dAvePRI - .004*dAvePRI;
                        dPrd1Max = dAvePRI + .004*dAvePRI;
						if(dPrd1Max > dHigh)
						{
							dPrd1Max = dHigh + .0005;
						}
						if(dPrd1Min < dLow)
						{
							dPrd1Min = dLow -.0005;
						}
						dPrd2Min = dAvePRI - .025;
						dPrd2Max = dAvePRI + .025;

						fNextOne = false;
						dStart = 0;
						s8 = "4100";
						foreach (DataRow DTrow in dtDBTbl.Rows)
						{
							if((string)DTrow["TagCode"] == sTag1)
							{
								s3 = (string)DTrow["DetDateTime"];
								dStart = TallySeconds(s3);
								fNextOne = true;
								s2 = (string)DTrow["DetNum"];
								s2 = s2.Replace("*","");
								try
								{
									iCntB = Convert.ToInt32(s2);
								}
								catch (System.Exception)
								{
									iCntB = 0;
								}
							}
							else if(fNextOne)
							{
								s3 = (string)DTrow["DetDateTime"];
								dDetSecs = TallySeconds(s3);

								dSecs = dDetSecs - dStart;

								sTag  = (string)DTrow["TagCode"];

								iTmp = (int)(dSecs/dAvePRI);
						
								if (dSecs > dPrd2Max)
								{
									dSensorPrd = dSecs/iTmp;
								}
								else
								{
									dSensorPrd = dSecs;
								}
								if(((dSensorPrd > dPrd2Min) && (dSensorPrd < dPrd2Max) && (dSecs < dAvePRI*10))|| (dSensorPrd < .025))  // stay in this boundary to short bound
								{
									if((string)DTrow["Filtered"]  == "No")
									{
										int iOtherTagCount = 0;
										double dPri1,dPri2;
										foreach(DataRow NewROW in _TagTbl.Rows)
										{
											if((string)NewROW["Tag"] == sTag)
											{
												iOtherTagCount = (int)NewROW["Count"];
												break;
											}
										}
										iCntA = iDetCount;
										s1 =(string)DTrow["EstPRI"];
										fH = false;
										if(iCntA == 0)
										{
											fH = true;
										}
										else
										{
											// The other code must have at least twice this tag's
											// detections (integer division), this tag fewer than
											// 125, and fewer than three periods between them. Its
											// row's EstPRI must also round to this tag's mean at
											// two decimals. Each match adds one to that code's
											// "CODE-n," count in Tag_Corrected.
											if (((iOtherTagCount/iCntA) >= 2) && ((iCntA < 125) && (iTmp < 3)))
											{
												fH = true;
											}
										}
										dPri1 = Math.Round(dAvePRI,2);
										dPri2 = Math.Round(Convert.ToDouble(s1, CultureInfo.InvariantCulture),2) ;
										if((dPri1 == dPri2) && (iOtherTagCount > iCntA) && fH)
										{
											s3 = (string)myrow["Tag_Corrected"];
											string[] token1 = s3.Split(',');

											if(!s3.Contains((string)DTrow["TagCode"]))
											{
												s3 += (string)DTrow["TagCode"] + "-1,";
												myrow["Tag_Corrected"] = s3;
											}
											else
											{
												s3 = "";
												foreach(string item in token1)
												{
													if (item.Contains((string)DTrow["TagCode"]))
													{
														string[] token2 = item.Split('-');
														int iCnt = Convert.ToInt32(token2[1]) + 1;
														s3 += token2[0] + "-" + Convert.ToString(iCnt) + ",";
													}
													else
													{
														if (item != "")
														{
															s3 += item + ",";
														}
													}
												}
												myrow["Tag_Corrected"] = s3;
											}
										}	
									}
								}
							}
						}
					}
					lProgressStep += 1;
				}
				lProgressStep = 1;

				// Pass 4: a tag whose best candidate was counted more than three times has all its
				// rows relabelled to that code, unfiltered, and given the old code as FalseCode;
				// "B-5,C-2," picks B. Its table row is renamed "XXX" plus characters 4–9 of the
				// old code, " -> " and the new code.
				foreach (DataRow  myrow in _TagTbl.Rows)	// correct false codes
				{
					if((string)myrow["Tag_Corrected"] != "")
					{
						int iRead = 0;
						string sTagNew = "";
						string s2d = (string)myrow["Tag_Corrected"];
						string[] st1 = s2d.Split(','); 

						foreach(string token in st1)
						{
							string[] token2 = token.Split('-');
							if(token2[0] != "")
							{
								iTmp = Convert.ToInt32(token2[1]);
								if (iTmp > iRead)
								{
									sTagNew = token2[0];
									iRead = iTmp;
								}
							}
						}
						if(iRead > 3)
						{
							sTag = (string)myrow["Tag"];
							foreach (DataRow DTrow in dtDBTbl.Rows)
							{
								if((string) DTrow["TagCode"] == sTag)
								{
									DTrow["FalseCode"] = sTag;

									DTrow["TagCode"] = sTagNew;
									DTrow["Filtered"] = "No";
								}
							}
							sTag = "XXX" + sTag.Substring(3,6) + " -> " + sTagNew;
							myrow["Tag"] = sTag;
						}
					} // if not null Tag_Corrected
					lProgressStep += 1;
				}  // false codes corrected
				lProgressStep = 1;

				// Reassign filtered hits which fit the period of the preceding tag code
				foreach (DataRow myrow in _TagTbl.Rows)
				{
					// Pass 5: filtered detections of other codes that fit this tag's period within
					// 0.05 s, with a gap under 600 s, are given to this tag. A row without a
					// FalseCode is relabelled outright and unfiltered, with its old code and gap
					// recorded. An already relabelled row moves only if it fits here better than
					// its previous period and its code differs in the first five characters, or if
					// its false code is this tag.
					if((int)myrow["Count"] > 4)
					{
						sTag1 = (string) myrow["Tag"];
						dHigh = (double) myrow["LVP"];
						dLow = (double) myrow["SVP"];
						dES = (double)myrow["EstPrdCnt"];
						if(dES != 0)
						{
							dAvePRI = (double)myrow["EstPrd"]/dES;
						}
						else
						{
							dAvePRI = dHigh;
						}
						if(dAvePRI > dHigh)
						{
							dAvePRI = dHigh;
						}
                        dPrd1Min = dAvePRI - .004*dAvePRI;
                        dPrd1Max = dAvePRI + .004*dAvePRI;
						if(dPrd1Max > dHigh)
						{
							dPrd1Max = dHigh + .0005;
						}
						if(dPrd1Min < dLow)
						{
							dPrd1Min = dLow -.0005;
						}
						dPrd2Min = dAvePRI - .05;
						dPrd2Max = dAvePRI + .05;

						fNextOne = false;
						dStart = 0;
						s8 = "4400";
						foreach (DataRow DTrow in dtDBTbl.Rows)
						{
							if((string)DTrow["TagCode"] == sTag1)
							{
								s3 = (string)DTrow["DetDateTime"];
								dStart = TallySeconds(s3);
								fNextOne = true;
							}
							else if(fNextOne)
							{
								s3 = (string)DTrow["DetDateTime"];
								dDetSecs = TallySeconds(s3);
								dSecs = dDetSecs - dStart;
								if(dSecs > dPrd2Max)
								{
									iTmp = (int)(dSecs/dAvePRI);
									dSensorPrd = dSecs/iTmp;
								}
								else
								{
									dSensorPrd = dSecs;
								}
								if(((dSensorPrd > dPrd2Min) && (dSensorPrd < dPrd2Max) && (dSecs < 600)) || (dSensorPrd < .025))
								{
									if((string)DTrow["Filtered"] == "Yes")
									{
										sTag = (string)DTrow["FalseCode"];
										if(sTag == "")
										{
											if(dSecs == dSensorPrd)
											{
												// For a single-period gap, the running mean moves
												// halfway towards it, so later rows in this pass use
												// the updated mean.
												dAvePRI = (dAvePRI + dSensorPrd)/2;
											}
											sTag = (string)DTrow["TagCode"];
											DTrow["TagCode"] = sTag1;
											if(sTag1 != sTag)
											{
												DTrow["FalseCode"] = sTag;
												DTrow["FalseCodePrd"] = (string)DTrow["TimeSinceLastDet"];
												DTrow["Filtered"] = "No";
												DTrow["NominalPRI"] = Filter.AssignedPeriod(dAvePRI);
											}
											DTrow["TimeSinceLastDet"] = Convert.ToString(dSecs);
											DTrow["EstPRI"] = Convert.ToString(dAvePRI);
											sNotes = (string)DTrow["Notes"];
										}
										else
										{
											sPrd = (string)DTrow["TimeSinceLastDet"];
											dPrevPrd = Convert.ToDouble(sPrd, CultureInfo.InvariantCulture);
											double	dPri1, dPri2;
											double	dHitPri = 1000;
											string	sHitPri = (string)DTrow["EstPRI"];
											try
											{
												dHitPri = Convert.ToDouble(sHitPri, CultureInfo.InvariantCulture);
											}
											catch (System.Exception)
											{
											}
											// Fits are ratios of the larger period to the smaller,
											// so 1.0 is exact. An EstPRI that does not parse
											// counts as 1000.
											dPri2 = Math.Abs(dHitPri/dPrevPrd);
											if(dHitPri < dPrevPrd)
											{
												dPri2 = Math.Abs(dPrevPrd/dHitPri);
											}
											dPri1 = Math.Abs(dAvePRI/dSensorPrd);
											if(dAvePRI < dSensorPrd)
											{
												dPri1 = Math.Abs(dSensorPrd/dAvePRI);
											}
											sTagCode = (string)DTrow["TagCode"];
											if((dPri1 < dPri2 && sTagCode.Substring(0,5) != sTag.Substring(0,5)) || sTag == sTag1)
											{
												DTrow["TagCode"] = sTag1;
												DTrow["FalseCode"] = "";
												DTrow["FalseCodePrd"] = "";
												DTrow["TimeSinceLastDet"] = Convert.ToString(dSecs);
												DTrow["NominalPRI"] = Filter.AssignedPeriod(dSecs);
												if(dSecs == dSensorPrd)
												{
													dAvePRI = (dAvePRI + dSensorPrd)/2;
												}
												DTrow["EstPRI"] = Convert.ToString(dAvePRI);
												sNotes = (string)DTrow["Notes"];
												if(sNotes.Contains("Multipath"))
												{
													sNotes += ", ";
												}
												else
												{
													if(sNotes.Contains(sTagCode))
														sNotes = "";
												}
												if(dPrevPrd < 600)
												{
													sNotes = sNotes + sTagCode + ": " + Convert.ToString(Math.Round(dPrevPrd,6)) + " - expected so this pulse is probably interference ";
												}
											}
											else
											{
												if(dSecs < 600)
												{
													sNotes = (string)DTrow["Notes"] + sTag1 + ": " + Convert.ToString(Math.Round(dSecs,6)) + " - expected so this pulse is probably interference ";
												}
											}
										}
										DTrow["Notes"] = sNotes;
									}
								}
							}
						}
					}
					lProgressStep += 1;
				}
				lProgressStep = 1;
				// Pass 6 counts each tag's accepted detections. Gaps longer than mean + 0.3 s are
				// divided by 2, 3 and so on until they fit; with mean 5.0, a 15.1 s gap gives
				// 7.55, then 5.03, and is accepted. Later detections outside mean ± 0.3 s, or any
				// of a tag whose SVP and LVP are still 1 and 100, are filtered, and also marked
				// multipath under 0.4 s. Accepted ones keep their earlier Filtered value.
				foreach (DataRow myrow in _TagTbl.Rows)
				{
					sTag1 = (string) myrow["Tag"];
					dES = (double)myrow["EstPrdCnt"];
					// With no estimated periods this divides by zero in double arithmetic without
					// throwing. An infinite mean is capped to LVP by the next test, while NaN
					// (0/0) fails every range test.
					dAvePRI = (double)myrow["EstPrd"]/dES;
					dHigh = (double) myrow["LVP"];
					dLow = (double) myrow["SVP"];
					int iAccepted = 0;
					int iCnt = 0;
					int iCntF =0;
					if(dAvePRI > dHigh)
					{
						dAvePRI = dHigh;
					}
                    dPrd1Min = dAvePRI - .004*dAvePRI;
                    dPrd1Max = dAvePRI + .004*dAvePRI;
					if(dPrd1Max > dHigh)
					{
						dPrd1Max = dHigh + .0005;
					}
					if(dPrd1Min < dLow)
					{
						dPrd1Min = dLow -.0005;
					}
					dPrd2Min = dAvePRI - .3;
					dPrd2Max = dAvePRI + .3;
					
				
					fNextOne = false;
					dStart = 0;
					s8 = "4600";
					foreach (DataRow DTrow in dtDBTbl.Rows)
					{
						
						if((string)DTrow["TagCode"] == sTag1)
						{
							if(!fNextOne)
							{
								s3 = (string)DTrow["DetDateTime"];
								dStart = TallySeconds(s3);
								iAccepted++;
								iCnt = 1;
							}
							else
							{
								s3 = (string)DTrow["DetDateTime"];
								dDetSecs = TallySeconds(s3);

								dSecs = dDetSecs - dStart;
								// A gap over 1800 s starts a new event; each row's DetNum and
								// EventNum record the running counts.
								if(dSecs > 1800)
								{
									iCnt++;
								}
								DTrow["TimeSinceLastDet"] = Convert.ToString(dSecs);
								if(dSecs > dPrd2Max && (dAvePRI > 0))
								{
									iTmp = 1;
									dSensorPrd = dSecs;
									while(dSensorPrd > dPrd2Max)
									{
										iTmp ++;
										dSensorPrd = dSecs/iTmp;
									}
								}
								else
								{
									dSensorPrd = dSecs;
								}
								if((dSensorPrd > dPrd2Min) && (dSensorPrd < dPrd2Max) && (dLow != 1 || dHigh != 100))  // stay in this boundary
								{
									iAccepted++;
								}
								else
								{
									iCntF++;
									DTrow["Filtered"] = "Yes";
									if(dSensorPrd < .4)
									{
										sNotes = (string)DTrow["Notes"];
										if(!sNotes.Contains("Multipath"))
										{
											sNotes = "Multipath";
										}
										DTrow["Notes"] = sNotes;
										DTrow["Multipath"] = "Yes";
									}
								}
								// Unlike the earlier passes, every detection moves the reference
								// time, so gaps here are between consecutive detections.
								dStart = dDetSecs;
							}
							fNextOne = true;
							DTrow["DetNum"] = Convert.ToString(iAccepted);
							DTrow["EventNum"] = Convert.ToString(iCnt);
						}
					}
					// A tag with at most one accepted detection is counted as having none, plus
					// one more filtered.
					if(iAccepted==1 || iAccepted == 0)
					{
						iAccepted=0;
						iCntF++;
					}
					// Renamed tags keep their table counts.
					if(! sTag1.Contains("XXX"))
					{
						s2 = Convert.ToString(iAccepted);
						// Count is an int column, so the assigned string is converted on storage.
						myrow["Count"] = s2;
						s2 = Convert.ToString(iCntF);
						myrow["Reflected"] = s2;
						s2 = Convert.ToString(iCnt);
						myrow["Event"] = s2;
					}
					lProgressStep += 1;
				}

				_TagTbl.DefaultView.Sort = "Count DESC";
				_TagTbl = _TagTbl.DefaultView.ToTable();
				s8 = "4800";
				lTotalSteps = rP.BaseStream.Length;
				lProgressStep = 1;
				// Reads the partialF file to its end, moving lProgressStep by byte position.
				while (! rP.EndOfStream)
				{
					sEst = rP.ReadLine();
					lProgressStep = rP.BaseStream.Position;
					lLinesCount ++;
					s8 = "4880";
					while (!sEst.Contains("G72"))
					{
						sEst = rP.ReadLine();
						lProgressStep = rP.BaseStream.Position;
						lLinesCount ++;
					}


					s8 = "4900";
					sEst = sEst.Replace("\0","");
					sEst = string.Format("{0} {1}", sEst.Substring(0,5), sEst.Substring(6));
					string[] strFileNameCur = sEst.Split(',');
					strFileName =strFileNameCur[0].Split(' ');
					fSpn = false;
					if (strFileNameCur.Length == 14) fSpn = true;
					if ((strFileName.GetLength(0)> 4) | fSpn)
					{
						s8 = "4920";
						if(sEst.Contains("G72"))
						{
							s8 = "4950";
							if(!sEst.Contains("G72ffff"))
							{
								s8 = "4960";
								sEst = sEst.Replace("\0","");
								sEst = string.Format("{0} {1}", sEst.Substring(0,5).Replace(",","x"), sEst.Substring(6));
								strFileNameCur = sEst.Split(',');
								strFileName =strFileNameCur[0].Split(' ');
								s8 = "4975";
								sTag1 = strFileNameCur[5];
								sTag1 = sTag1.Replace(" ","");

								s8 = "5020";
								for (iCount=0; iCount < _TagTbl.Rows.Count; iCount++)
								{
									try
									{
										s3 = (string)_TagTbl.Rows[iCount]["Tag"];
									}
									catch (System.Exception)
									{
										s8 = "5022";
										s3 = " ";
									}
									s8 =  "5125";
								}
								s8 =  "5130";

							}
							s8 = "5200";

						}
						else
						{
							s8 = "5210";
						}
					}
					else
					{
						s8 = "5220";
					}
				}
			}
			catch (Exception E8)
			{
				// Failures after the input is exhausted are not reported.
				if (! rP.EndOfStream)
				{
					MessageBox.Show( "Error ViewData BuildFilterFile 602100: " + E8.Message + " Miles = " + s8,
						"GALVEFEN Trident Receiver SR Series Status Box", MessageBoxButtons.OK, MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
					MsgStatus = eMsgStatus.Fail;
						
				}
			}
			rP.Close();
		}

		/// <summary>
		/// Writes the part's _DData, _Cleaned and _RejectedTags files from dtDBTbl after
		/// BuildFilterFile's passes. Header values come from row 0; with an empty table that read
		/// throws, the catch stays silent, and the files are left empty. _DData honours
		/// fRemoveFilteredData, while Cleaned and Rejected split rows by Filtered "No" and "Yes".
		/// </summary>
		private	void	BuildFilterFileB(string _FilePartNum, DataTable _TagTbl, string _CsvFile, string _LogStart)
		{
			int		j;
			int		iPt;
			double	dVal;
			string	s3 = "3100";
			string	sTag1;
			
			string sDDataFile = _CsvFile.Replace(".csv", "_DData_Log" + sLogNum + "_" + _LogStart + "_" + _FilePartNum + ".csv");
			string sCleanedFile = _CsvFile.Replace(".csv", "_Cleaned_Log" + sLogNum + "_" + _LogStart + "_" + _FilePartNum + ".csv");
			string sRejectedFile = _CsvFile.Replace(".csv", "_RejectedTags_Log" + sLogNum + "_" + _LogStart + "_" + _FilePartNum + ".csv");

			string	s;
			string[] st = new string[8];
			FileStream fsCleaned = new FileStream(sCleanedFile, FileMode.Create);
			FileStream fsDData = new FileStream(sDDataFile, FileMode.Create);
			FileStream fsRejected = new FileStream(sRejectedFile, FileMode.Create);
			StreamWriter wCleaned = new StreamWriter(fsCleaned);
			StreamWriter wDData = new StreamWriter(fsDData);
			StreamWriter wRejected = new StreamWriter(fsRejected);

			try
			{
				s3 = "3110";
				s = "Site Name: " +  (string) dtDBTbl.Rows[0]["SitePt1"] + ",";
				s +=(string)dtDBTbl.Rows[0]["SitePt2"] + "," +(string)dtDBTbl.Rows[0]["SitePt3"];
				wCleaned.WriteLine(s);
				wRejected.WriteLine(s);
				s = "File Name: " + sCleanedFile;
				wCleaned.WriteLine(s);
				s = "File Name: " + sRejectedFile;
				wRejected.WriteLine(s);
				s = "Serial Number: " + (string)dtDBTbl.Rows[0]["RecSerialNum"];
				wCleaned.WriteLine(s);
				wRejected.WriteLine(s);
				try
				{
					s = "GALVEFEN Sonic Receiver Firmware v" + (string) dtDBTbl.Rows[0]["FirmwareVer"];
				}
				catch(Exception)
				{
					s = "GALVEFEN Sonic Receiver Firmware v00.00 - version unknown";
				}
				s3 = "3120";
				wCleaned.WriteLine(s);
				wRejected.WriteLine(s);
				wCleaned.WriteLine();
				wRejected.WriteLine();
				s = "DSP v" + (string)dtDBTbl.Rows[0]["DspVer"];
				wCleaned.WriteLine(s);
				wRejected.WriteLine(s);
				s = "File Format Version: " + (string)dtDBTbl.Rows[0]["FileFormatVer"] ;
				s += " Cleaned Partition File: Log" + sLogNum + " Part" + _FilePartNum;
				wCleaned.WriteLine(s);
				s = "File Format Version: " + (string)dtDBTbl.Rows[0]["FileFormatVer"] ;
				s += " Rejected Partition File: Log" + sLogNum + " Part" + _FilePartNum;
				wRejected.WriteLine(s);
				s = "File Start: " + (string)dtDBTbl.Rows[0]["LogStartDate"];
				wCleaned.WriteLine(s);
				wCleaned.WriteLine();
				wRejected.WriteLine(s);
				wRejected.WriteLine();


				s = BuildCleanedDataHdrString();
				wCleaned.WriteLine(s);
				wRejected.WriteLine(s);
				s = BuildDataHdrString();
				wDData.WriteLine(s);
				wCleaned.WriteLine();
				wRejected.WriteLine();
				
				MsgStatus = eMsgStatus.BuildingFilterFile;
				lProgressStep = 1;
				iPt = dtDBTbl.Rows.Count;

				lTotalSteps = iPt;
				s3 = "3130";
				iPt = 0;
				while (iPt < dtDBTbl.Rows.Count)
				{
					lProgressStep = iPt;
					s3 = "3200";
					sTag1 = (string) dtDBTbl.Rows[iPt]["TagCode"];
					for (j=0; j < _TagTbl.Rows.Count; j++)
					{
						s = (string) _TagTbl.Rows[j]["Tag"];
						if(sTag1 == s)
						{
							// AvePRI is AvePrd divided by Count, e.g. 195 over 40 gives 4.875; a
							// Count of 0 does not throw. Rows whose code matches no table row keep
							// AvePRI unset.
							dVal = (double) _TagTbl.Rows[j]["AvePrd"]/(int) _TagTbl.Rows[j]["Count"];
							dtDBTbl.Rows[iPt]["AvePRI"] = Convert.ToString(dVal);
						}
					}
					s3 = "3500";
					if(fRemoveFilteredData)
					{
						if((string)dtDBTbl.Rows[iPt]["Filtered"] == "No")
						{
							s = BuildDataLineString(iPt);
							wDData.WriteLine(s);
						}
					}
					else
					{
							s3 = "3500_a";
							s = BuildDataLineString(iPt);
							s3 = "3500_b";
							wDData.WriteLine(s);
					}
					
					if((string)dtDBTbl.Rows[iPt]["Filtered"] == "No")
					{
						s = BuildCleanedDataLineString(iPt);
						wCleaned.WriteLine(s);
					}
					else if((string)dtDBTbl.Rows[iPt]["Filtered"] == "Yes")
					{
						s = BuildCleanedDataLineString(iPt);
						wRejected.WriteLine(s);
					}				
					iPt ++;
				}
				try
				{
					// LogEndDate is DBNull when the log had no "End" line. That is reported as a
					// missing File End and sets Fail.
					s = "File End: " + (string) dtDBTbl.Rows[0]["LogEndDate"];
				}
				catch (Exception)
				{
					s = "File End: ***Error Missing";
					MessageBox.Show( "Error ViewData BuildFilterFileB 602300: The File being filtered is missing a 'File End:' Date/time!! Correct and run again!!","GALVEFEN Trident Receiver SR Series Status Box" );
					MsgStatus = eMsgStatus.Fail;
				}
				wCleaned.WriteLine(s);
				wCleaned.WriteLine();
				wRejected.WriteLine(s);
				wRejected.WriteLine();
			
			}
			catch (Exception E10)
			{
				// An empty part makes the row-0 read fail with a message about a row; that case is
				// not reported.
				if (E10.Message.Contains("row") && (dtDBTbl.Rows.Count == 0))
				{
				}
				else
				{
					MessageBox.Show( "Error ViewData BuildFilterFileB 602200: " + E10.Message + " Miles = " + s3,
						"GALVEFEN Trident Receiver SR Series Status Box");
					MsgStatus = eMsgStatus.Fail;
				}
			}

			wDData.Close();
			wCleaned.Close();
			wRejected.Close();
		}

		/// <summary>
		/// Writes the part's _SensorTagData file, one line per sensor tag detection with its paired
		/// readings. Each field is read in its own try, so a reading left DBNull prints as a blank
		/// field instead of ending the line.
		/// </summary>
		private	void	DumpSensorTagDataTable(string _FilePartNum, DataTable _SensorTbl, string _CsvFile, string _LogStart)
		{
			int	j;
			string	s;
			string	s3 = "3100";	

			string sSensorDataFile = _CsvFile.Replace(".csv", "_SensorTagData_Log" + sLogNum + "_" + _LogStart + "_" + _FilePartNum + ".csv");
			string[] st = new string[8];

			FileStream fsSensorData = new FileStream(sSensorDataFile, FileMode.Create);
			StreamWriter wSensorData = new StreamWriter(fsSensorData);

			try
			{
				s = "Sensor Tag Data File: Log" + sLogNum + " Part" + _FilePartNum ;
				wSensorData.WriteLine(s);
				wSensorData.WriteLine();
				
				// The barometric pressure line appears only with depth in use.
				if(_sensorTagInfo.IsUsingDepth)
				{
					s = "Barometric Pressure (mBar): " + dBarometricPress.ToString();
					wSensorData.WriteLine(s);
					wSensorData.WriteLine();
				}
				


				s = "Tag Code Date/Time,";
				s += "Tag Code,";
				s += "Secs,";
				if( _sensorTagInfo.IsUsingTemperature)
				{
					s += "Temperature Date/Time,";
					s += "TempCode,";
					s += "TempSecs,";
					s += "TempTimeSinceCode,";
					s += "Temp(C),";
				}
				
				if(_sensorTagInfo.IsUsingDepth ) 
				{
					s += "Depth Date/Time,";
					s += "DepthCode,";
					s += "DepthTimeSinceCode,";
					if( _sensorTagInfo.IsUsingTemperature)
					{
						s += "DepthTimeSinceTemp,";
					}
					s += "Press(mBar),";
					s += "Depth(m)";
				}

				wSensorData.WriteLine(s);
				
				MsgStatus = eMsgStatus.BuildingSensorTagData;
				lProgressStep = 1;
				j = _SensorTbl.Rows.Count;

				lTotalSteps = j;
				s3 = "3130";
				j = 0;
				while (j < _SensorTbl.Rows.Count)
				{
					lProgressStep = j;
					s3 = "3200";
					try
					{
						s = (string) _SensorTbl.Rows[j]["CodeDateTime"]+ ",";
					}
					catch (Exception)
					{
						s =  " ,";
					}
					try
					{
						s +=(string) _SensorTbl.Rows[j]["TagCode"]+ ",";
					}
					catch (Exception)
					{
						s +=  " ,";
					}
					try
					{
						s +=Convert.ToString((double) _SensorTbl.Rows[j]["Secs"]) + ",";
					}
					catch (Exception)
					{
						s +=  " ,";
					}

					if( _sensorTagInfo.IsUsingTemperature)
					{
						try
						{
							s +=(string) _SensorTbl.Rows[j]["TempDateTime"] + ",";
						}
						catch (Exception)
						{
							s +=  " ,";
						}
						try
						{
							s +=(string) _SensorTbl.Rows[j]["TempCode"]+ ",";
						}
						catch (Exception)
						{
							s +=  " ,";
						}
						try
						{
							s +=Convert.ToString((double) _SensorTbl.Rows[j]["TempSecs"]) + ",";
						}
						catch (Exception)
						{
							s += " ,";
						}
						try
						{
							s +=Convert.ToString((double) _SensorTbl.Rows[j]["TempTimeSinceCode"]) + ",";
						}
						catch (Exception)
						{
							s += " ,";
						}
						try
						{
							s +=Convert.ToString((double) _SensorTbl.Rows[j]["Temperature"]) + ",";
						}
						catch (Exception)
						{
							s += " ,";
						}
					}
				
					if(_sensorTagInfo.IsUsingDepth )
					{
						try
						{
							s +=(string) _SensorTbl.Rows[j]["DepthDateTime"] + ",";
						}
						catch (Exception)
						{
							s += " ,";
						}
						try
						{
							s +=(string) _SensorTbl.Rows[j]["DepthCode"] + ",";
						}
						catch (Exception)
						{
							s += " ,";
						}
						try
						{
							s +=Convert.ToString((double) _SensorTbl.Rows[j]["DepthTimeSinceCode"]) + ",";
						}
						catch (Exception)
						{
							s += " ,";
						}
						if( _sensorTagInfo.IsUsingTemperature)
						{
							try
							{
								s +=Convert.ToString((double) _SensorTbl.Rows[j]["DepthTimeSinceTemp"]) + ",";
							}
							catch (Exception)
							{
								s += " ,";
							}
						}

						try
						{
							s +=Convert.ToString((double) _SensorTbl.Rows[j]["Pressure"]) + ",";
						}
						catch (Exception)
						{
							s += " ,";
						}
						try
						{
							s +=Convert.ToString((double) _SensorTbl.Rows[j]["Depth"]);
						}
						catch (Exception)
						{
							s += " ,";
						}
					}

					wSensorData.WriteLine(s);
					s3 = "3500";
					j ++;
				}
				s = "File End";
				wSensorData.WriteLine(s);
				wSensorData.WriteLine();
			
			}
			catch (Exception E10)
			{
				MessageBox.Show( "Error ViewData DumpSensorTagDataTable 604100: " + E10.Message + " Miles = " + s3,
					"GALVEFEN Trident Receiver SR Series Status Box");
				MsgStatus = eMsgStatus.Fail;

			}

			wSensorData.Close();
		}

		/// <summary>
		/// MinMode filter for one data line. A known tag's detection is filtered as noise (gap ≤
		/// 0.156 s), as weak, or as a dummy. Otherwise it restarts the window when time went back,
		/// or enters the tag's window through AdjustWindow, TagPeriodIsOk or TagPeriodInvalid. A
		/// windowed detection is written only when MoveOverOne or DumpTable emits its slot. A new
		/// tag gets a row whose window holds only this detection.
		/// </summary>
		private	void	ProcessCsvMinModeDataLine(string _Line, ref DataTable _Tbl)
		{
			bool	fNew;
			bool	fOK1;
			double	dPri, dDetSecs;
			double	dEst = 0;
			double	dLogSecs;
			double	dInt=0;
			double	dTemp1 = 0;
			int		j, iTemp;
			string	sDetDateTime, s2, s4;
			string	strClrIm = "10100";
			
			try
			{
				CsvDataIn = new tCsvDataIn(_Line, false, "9000");
				dLogSecs = dLogStartSecs();
				sDetDateTime = CsvDataIn.DateTime;
				dDetSecs = TallySeconds(sDetDateTime);
				// Detections before the log start are filtered as "Log Not Started" and do not
				// touch the table.
				if( dLogSecs > dDetSecs)  // filter based on data after start time
				{
					DataOut(CsvDataIn, true, false, tFilter.eFilterSpecs.MinMode, "Log Not Started", 0, 0, 0, 0, "", eCodeType.Normal);
				}
				else
				{
					fTagFnd = false;
					strClrIm = "10200";
					sOldTag = "    ";
					iTg=0;
					// As in the SVP filter, a miss leaves iTg at Rows.Count, the index of the row
					// added below.
					for(iTg = 0; iTg < _Tbl.Rows.Count; iTg ++)
					{
						sOldTag = (string) _Tbl.Rows[iTg]["Tag"];
						if (CsvDataIn.TagCode == sOldTag)
						{
							fTagFnd = true;
							break;
						}
					}
					strClrIm = "10300";
					
					if (fTagFnd)
					{
						if (sDetDateTime.Contains("17:35:32.06"))
						{
							strClrIm = "10400";
						}
						if (sDetDateTime.Contains("18:00:51.0899"))
						{
							strClrIm = "10500";
						}
						strClrIm = "10600";
						s2 = (string) _Tbl.Rows[iTg]["LastDate"];
						dTimeDiff = dDetSecs - TallySeconds(s2);

						CsvDataIn.TimeSinceLastDet = Convert.ToString(dTimeDiff);
						// A gap of zero or less dumps the window (not as a last dump) and restarts
						// it with this detection.
						if( dTimeDiff <= 0)
						{
							//start over
							strClrIm = "10700";
							DumpTable(ref _Tbl, iTg, false);
							FirstTagInSeq( ref _Tbl, sDetDateTime, iTg, ref CsvDataIn);
							_Tbl.Rows[iTg]["IdxNum"] = 1;
						}
						else if( dTimeDiff <= .156)
						{
							//filter noise
							strClrIm = "10800";
							_Tbl.Rows[iTg]["NumFiltered"] = (int)_Tbl.Rows[iTg]["NumFiltered"] + 1;
							DataOut(CsvDataIn, true, true, tFilter.eFilterSpecs.MinMode, "", 0, 0, 0,(int)_Tbl.Rows[iTg]["NumFiltered"], "", eCodeType.Normal);
						}
						else if(CsvDataIn.iSigStr < Filter.iMinSigStr)
						{
							//filter
							_Tbl.Rows[iTg]["NumFiltered"] = (int)_Tbl.Rows[iTg]["NumFiltered"] + 1;
							DataOut(CsvDataIn, true, true, tFilter.eFilterSpecs.MinMode, "", 0, 0, 0, (int)_Tbl.Rows[iTg]["NumFiltered"], "", eCodeType.Normal);
						}
						else if(CsvDataIn.TagCode.Contains("72ffff"))
						{
							DataOut(CsvDataIn, true, false, tFilter.eFilterSpecs.MinMode, "Dummy Tag", 0, 0, 0, 0, "", eCodeType.Normal);
						}
						else// data is valid to access the rest
						{
							s4 = (string) _Tbl.Rows[iTg]["Tag"];
							if(s4.Contains("G720AFA4D"))
							{
								strClrIm = "10900";
							}
							strClrIm = "11000";
							j = (int)_Tbl.Rows[iTg]["IdxNum"];
							dEst = (double)_Tbl.Rows[iTg]["EstPRI"];
							// With slots filled or a period known, the span from the first slot
							// (dInt) is divided by the period to count whole periods, and the
							// period is refined. Example: DT1 at 100.0 s, now 115.2 s, EstPRI 5.0
							// gives 3.04, rounded to 3, so 5.0667. A span shorter than the last
							// gap falls back to minPRIMode.
							if( j > 0 || dEst > 0)
							{
								strClrIm = "11100";
								s2 = (string)_Tbl.Rows[iTg]["DT1"];
								dInt = TallySeconds(sDetDateTime) - TallySeconds(s2);
								if(sDetDateTime.Contains("10:38:24"))
								{
									strClrIm = "11200";
								}
							    if ( dEst == 0)
								{
									dPri = dTimeDiff;
								}
								else
								{
									dPri = dEst;
								}
								
								dTemp1 = dInt/dPri;
								iTemp = (int)(dTemp1 + .5);
								if( iTemp == 0)
								{
									strClrIm = "11300";
									iTemp = j + 1; 
								}
								else
								{
									dPri = dInt/iTemp;
								}
								if(dInt < dTimeDiff)
								{
									strClrIm = "11400";
									dPri = minPRIMode(_Tbl,iTg);
									iTemp = (int)(dInt/dPri);
								}
							}
							else
							{
								// For a tag's second detection, the gap is both the span and the
								// period.
								dInt = dPri = dTimeDiff;
								iTemp = 1;
							}
							strClrIm = "11500";
							if ( dEst == 0)
							{
								dEst = dPri;
							}
							fNew = false;
							
							if( dInt > 0)
							{
								fOK1 = Filter.WindowOk(dEst, iTemp, dInt);
							}
							else
							{
								fOK1 = Filter.WindowOk(dEst, 1, dTimeDiff);
							}
							if(fOK1)
							{
								// move down and adjust index
								AdjustWindow(ref _Tbl, ref dPri, dTimeDiff, iTg, CsvDataIn, sDetDateTime);
							}

							// The assignment overwrites dEst with MinModePeriodOk's result, and
							// the single & makes it run even when the window test failed.
							if (((dEst = MinModePeriodOk(dTimeDiff)) != 0) & fOK1)
							{
								strClrIm = "11600";
								fNew = TagPeriodIsOk(ref _Tbl, ref dEst, iTg, CsvDataIn, sDetDateTime, dInt);
							}
							else
							{
								TagPeriodInvalid(ref _Tbl, ref dPri, dTimeDiff, iTg, CsvDataIn, sDetDateTime,fOK1);
							}
							// A full window emits its oldest slot with period dPri.
							if(fNew)
							{
								strClrIm = "11700";
								tCsvDataIn PulseIn = new tCsvDataIn((string)_Tbl.Rows[iTg]["Line1"], true, "9000");
								MoveOverOne(ref _Tbl, iTg, dPri);
								strClrIm = "11800";
							}
						}
						// update date
						_Tbl.Rows[iTg]["LastDate"] = sDetDateTime;
						// Last date and line are updated on every known-tag path, filtered ones
						// included, so the next gap is measured from this detection.
						_Tbl.Rows[iTg]["LastRead"] = CsvDataIn.Line();
					}
					else
					{
						// only valid tags should be added to table
						strClrIm = "21000";
						// No DataOut is called here: the first detection sits in the window as its
						// base slot until emitted. LVP and SVP start at 0, not at the SVP table's
						// 1 and 100.
						_Tbl.Rows.Add(_Tbl.NewRow());
						_Tbl.Rows[iTg]["DetNum"] = 0;
						_Tbl.Rows[iTg]["EstPRI"] = 0;
						_Tbl.Rows[iTg]["IdxNum"] = 0;
						_Tbl.Rows[iTg]["Event"] = 0;
						_Tbl.Rows[iTg]["StartDate"] = sDetDateTime;
						_Tbl.Rows[iTg]["NumFiltered"] = 0;
						_Tbl.Rows[iTg]["AveSig"] = 0;
						_Tbl.Rows[iTg]["LVP"] = 0;
						_Tbl.Rows[iTg]["SVP"] = 0;
						FirstTagInSeq( ref _Tbl, sDetDateTime, iTg, ref CsvDataIn);
						dTimeDiff = dDetSecs - dLogSecs;
					}
				}
			}
			catch (Exception E5)
			{
				// On failure the raw line is written to _MData with placeholder fields, and Fail
				// is set.
				MessageBox.Show( "Error ProcessCsvDataLine 50: " + E5.Message + " Miles = " + strClrIm,
								"GALVEFEN Trident Receiver SR Series Status Box");
				wDebugP.Write(_Line + ",***,");
				wDebugP.Write(CsvDataIn.TimeSinceLastDet + ",");
				wDebugP.Write("No,");
				wDebugP.Write("Garteza,");
				wDebugP.Write("No,");
				wDebugP.Write(",");
				wDebugP.Write(",");
				wDebugP.Write(",");
				wDebugP.WriteLine();
				MsgStatus = eMsgStatus.Fail;
			}
		}

		/// <summary>
		/// Finds the sub-multiple of a gap that best fits a nominal period. It tries the gap
		/// divided by 1 to 20 and keeps the first value PeriodOk accepts plus the best of the rest
		/// by distance to its AssignedPeriod. It returns the nearer of those two (the first on a
		/// tie), or 0 if none passes. If only 10.1/2 = 5.05 and 10.1/4 = 2.525 passed, at distances
		/// 0.05 and 0.025, it would return 2.525.
		/// </summary>
		private double MinModePeriodOk(double _PRImult)
		{
			double[,] dSVP1 = new double[2, 2];
			double dVal1;
			double dPeriod;
			int i = 0;
			for (int y = 1; y <= 20; y++)
			{
				dVal1 = _PRImult / y;
				if (Filter.PeriodOk(dVal1))
				{
					if (i < 2)
					{
						dSVP1[i, 0] = dVal1;
						dPeriod = Convert.ToDouble(Filter.AssignedPeriod(dVal1), CultureInfo.InvariantCulture);
						dSVP1[i, 1] = Math.Abs(dVal1 - dPeriod);
						i++;
					}
					else
					{
						dPeriod = Convert.ToDouble(Filter.AssignedPeriod(dVal1), CultureInfo.InvariantCulture);
						if (Math.Abs(dVal1 - dPeriod) < dSVP1[1, 1])
						{
							dSVP1[1, 0] = dVal1;
							dSVP1[1, 1] = Math.Abs(dVal1 - dPeriod);
						}
					}
				}
			}
			if (i > 0)
			{
				if (i == 1)
					return dSVP1[0, 0];
				else
					if (dSVP1[0, 1] > dSVP1[1, 1])
					return dSVP1[1, 0];
				else
					return dSVP1[0, 0];
			}
			else
				return 0.0;
		}

		/// <summary>
		/// Starts a window holding only this detection: DT1 and Line1 get its time and line, every
		/// other slot is zeroed, and NewEvent is set. TimeSinceLastDet becomes "Base" after
		/// LastRead is taken and before Line1 is, so the two stored texts can differ; TagPeriodIsOk
		/// looks for "Base" in the slot text.
		/// </summary>
		private	void FirstTagInSeq(ref DataTable _Tbl, string _CurTime, int _Tg, ref tCsvDataIn _DataIn)
		{
			_Tbl.Rows[_Tg]["LastDate"] = _CurTime;
			_Tbl.Rows[_Tg]["Tag"] = _DataIn.TagCode;
			_Tbl.Rows[_Tg]["DT1"] = _CurTime;
			_Tbl.Rows[_Tg]["DT2"] = 0;
			_Tbl.Rows[_Tg]["DT3"] = 0;
			_Tbl.Rows[_Tg]["DT4"] = 0;
			_Tbl.Rows[_Tg]["DT5"] = 0;
			_Tbl.Rows[_Tg]["DT6"] = 0;
			_Tbl.Rows[_Tg]["DT7"] = 0;
			_Tbl.Rows[_Tg]["DT8"] = 0;
			_Tbl.Rows[_Tg]["DT9"] = 0;
			_Tbl.Rows[_Tg]["DT10"] = 0;
			_Tbl.Rows[_Tg]["DT11"] = 0;
			_Tbl.Rows[_Tg]["DT12"] = 0;
			_Tbl.Rows[_Tg]["DT13"] = 0;

			_Tbl.Rows[_Tg]["Prd1"] = 0;
			_Tbl.Rows[_Tg]["Prd2"] = 0;
			_Tbl.Rows[_Tg]["Prd3"] = 0;
			_Tbl.Rows[_Tg]["Prd4"] = 0;
			_Tbl.Rows[_Tg]["Prd5"] = 0;
			_Tbl.Rows[_Tg]["Prd6"] = 0;
			_Tbl.Rows[_Tg]["Prd7"] = 0;
			_Tbl.Rows[_Tg]["Prd8"] = 0;
			_Tbl.Rows[_Tg]["Prd9"] = 0;
			_Tbl.Rows[_Tg]["Prd10"] = 0;
			_Tbl.Rows[_Tg]["Prd11"] = 0;
			_Tbl.Rows[_Tg]["Prd12"] = 0;
			_Tbl.Rows[_Tg]["Prd13"] = 0;

			_Tbl.Rows[_Tg]["Line2"] = 0;
			_Tbl.Rows[_Tg]["Line3"] = 0;
			_Tbl.Rows[_Tg]["Line4"] = 0;
			_Tbl.Rows[_Tg]["Line5"] = 0;
			_Tbl.Rows[_Tg]["Line6"] = 0;
			_Tbl.Rows[_Tg]["Line7"] = 0;
			_Tbl.Rows[_Tg]["Line8"] = 0;
			_Tbl.Rows[_Tg]["Line9"] = 0;
			_Tbl.Rows[_Tg]["Line10"] = 0;
			_Tbl.Rows[_Tg]["Line11"] = 0;
			_Tbl.Rows[_Tg]["Line12"] = 0;
			_Tbl.Rows[_Tg]["Line13"] = 0;

			_Tbl.Rows[_Tg]["LastRead"] = _DataIn.Line();
			_Tbl.Rows[_Tg]["NewEvent"] = "true";
			_DataIn.TimeSinceLastDet = "Base";
			_Tbl.Rows[_Tg]["Line1"] = _DataIn.Line();
		}

		/// <summary>
		/// Emits the oldest slot of a window and shifts the rest down. The slot is kept when more
		/// than three slots are filled, or three with a gap in Prd1; then EstPRI, DetNum, SVP, LVP
		/// and AveSig are updated and a pending new event is counted. Otherwise it is filtered, and
		/// the next kept slot starts a new event. Several lines index the row with the field iTg
		/// rather than _Tg; every caller passes iTg, so both name one row.
		/// </summary>
		private	void MoveOverOne(ref DataTable _Tbl, int _Tg, double _PRI)
		{
			double dMX;
			int i;

			tCsvDataIn PulseIn = new tCsvDataIn((string)_Tbl.Rows[_Tg]["Line1"], true, "9000");
			if((int)_Tbl.Rows[_Tg]["IdxNum"] > 3 ||((int)_Tbl.Rows[_Tg]["IdxNum"] == 3 && (double)_Tbl.Rows[_Tg]["Prd1"] != 0))
			{
				if((string)_Tbl.Rows[_Tg]["NewEvent"] == "true")
				{
					_Tbl.Rows[_Tg]["Event"] = (int)_Tbl.Rows[iTg]["Event"] + 1;
					_Tbl.Rows[_Tg]["NewEvent"] = "false";
				}
				if(_PRI > 5.08)
				{
					sMiles = "2502";
				}
				_Tbl.Rows[iTg]["EstPRI"] = _PRI;
				_Tbl.Rows[_Tg]["DetNum"] = (int)_Tbl.Rows[_Tg]["DetNum"] + 1;

				if(_PRI > (double)_Tbl.Rows[iTg]["LVP"])
				{
					dMX = (double)_Tbl.Rows[iTg]["SVP"];
					if((double)_Tbl.Rows[iTg]["SVP"] == 0)
					{
						_Tbl.Rows[iTg]["SVP"] = _PRI;
					}
					// A period above LVP becomes the new LVP only while LVP is 100, or while the
					// period is under 1.1 × the SVP held before this call, e.g. 5.5 for SVP 5.0.
					if((double)_Tbl.Rows[iTg]["LVP"] == 100 || _PRI < dMX - dMX * .9 + dMX)
					{
						_Tbl.Rows[iTg]["LVP"] = _PRI;
					}
				}
				else if(_PRI < (double)_Tbl.Rows[iTg]["SVP"])
				{
					_Tbl.Rows[iTg]["SVP"] = _PRI;
					if((double)_Tbl.Rows[iTg]["LVP"] == 0)
					{
						_Tbl.Rows[iTg]["LVP"] = _PRI;
					}
				}
				else
				{
					if((double)_Tbl.Rows[iTg]["SVP"] == 0)
					{
						_Tbl.Rows[iTg]["SVP"] = _PRI;
					}
					if((double)_Tbl.Rows[iTg]["LVP"] == 0)
					{
						_Tbl.Rows[iTg]["LVP"] = _PRI;
					}
				}
				_Tbl.Rows[iTg]["AveSig"] = (long)_Tbl.Rows[iTg]["AveSig"] + PulseIn.iSigStr;
				DataOut(PulseIn, false, false, tFilter.eFilterSpecs.MinMode, "", (int)_Tbl.Rows[_Tg]["DetNum"], _PRI,
						(int)_Tbl.Rows[_Tg]["Event"], (int)_Tbl.Rows[iTg]["NumFiltered"], "", eCodeType.Normal);
			}
			else
			{
				_Tbl.Rows[iTg]["NumFiltered"] = (int)_Tbl.Rows[iTg]["NumFiltered"] + 1;
				DataOut(PulseIn, true, false, tFilter.eFilterSpecs.MinMode, "lack of hits in acceptance window", 
					(int)_Tbl.Rows[_Tg]["DetNum"], _PRI, 0, (int)_Tbl.Rows[iTg]["NumFiltered"], "",eCodeType.Normal);
				_Tbl.Rows[_Tg]["NewEvent"] = "true";
			}

			// With IdxNum 4 it becomes 3: the DT2–DT4 groups move to DT1–DT3, and the DT4 group is
			// cleared.
			_Tbl.Rows[_Tg]["IdxNum"] = (int)_Tbl.Rows[_Tg]["IdxNum"] - 1;
			for (i = 0; i <= (int)_Tbl.Rows[iTg]["IdxNum"]; i++)
			{
				_Tbl.Rows[_Tg][(i * 3) + 6] = _Tbl.Rows[_Tg][((i + 1) * 3) + 6];
				_Tbl.Rows[_Tg][(i * 3) + 7] = _Tbl.Rows[_Tg][((i + 1) * 3) + 7];
				_Tbl.Rows[_Tg][(i * 3) + 8] = _Tbl.Rows[_Tg][((i + 1) * 3) + 8];
			}
			i = (int)_Tbl.Rows[_Tg]["IdxNum"];
			_Tbl.Rows[_Tg][(i * 3) + 6] = "0";
			_Tbl.Rows[_Tg][(i * 3) + 7] = 0;
			_Tbl.Rows[_Tg][(i * 3) + 8] = "0";
		}

		/// <summary>
		/// Adds a detection to the tag's window and reports whether the window is full. _PRI is
		/// rounded to two decimals in place, e.g. 5.0667 + 0.005 → 507 → 5.07. When the slot at
		/// IdxNum still holds the "Base" line, as a new tag's row does, that slot is first
		/// rewritten from LastDate and LastRead and counted as filled. A full window replaces _PRI
		/// with minPRIMode's result and returns true.
		/// </summary>
		private	bool	TagPeriodIsOk(ref DataTable _Tbl, ref double _PRI, int _Tg, tCsvDataIn _DataIn, string _CurTime, double _WindowTime)
		{
			sMiles = "1900";
			_PRI += .005;
			int iMth;
			iMth = (int)( _PRI * 100);
			_PRI = iMth;
			_PRI /= 100;
			iMth = (int)_Tbl.Rows[_Tg]["IdxNum"];
			string s5;
			double dTemp;
			// The line of slot IdxNum is at column IdxNum × 3 + 8.
			s5 = (string)_Tbl.Rows[_Tg][(iMth * 3) + 8];
			if( s5.Contains("Base"))
			{
				tCsvDataIn PulseIn = new tCsvDataIn((string)_Tbl.Rows[_Tg]["Line1"], true, "9000");
				if ((int)_Tbl.Rows[_Tg]["DetNum"] < 2)
				{
					_Tbl.Rows[_Tg]["StartDate"] = (string)_Tbl.Rows[_Tg]["LastDate"];
				}
				_Tbl.Rows[_Tg]["DT1"] = (string)_Tbl.Rows[_Tg]["LastDate"];
				_Tbl.Rows[_Tg]["Line1"] = (string)_Tbl.Rows[_Tg]["LastRead"];
				_Tbl.Rows[iTg]["IdxNum"] = (int)_Tbl.Rows[iTg]["IdxNum"] + 1;
			}
			sMiles = "1920";
			iMth =(int)_Tbl.Rows[_Tg]["IdxNum"] * 3;
			_Tbl.Rows[_Tg][iMth + 8] = _DataIn.Line();
			_Tbl.Rows[_Tg][iMth + 7] = _PRI;
			_Tbl.Rows[_Tg][iMth + 6] = _CurTime;
			_Tbl.Rows[iTg]["IdxNum"] = (int)_Tbl.Rows[iTg]["IdxNum"] + 1;
			dTemp = Convert.ToDouble(Filter.AssignedPeriod(_PRI), CultureInfo.InvariantCulture);
			// The window is full at 12 nominal periods plus 30 % plus 1 s, e.g. 5.0 gives 79 s,
			// or once 12 slots are filled.
			if( _WindowTime >= dTemp * 12 * 1.3 + 1 || ((int)_Tbl.Rows[_Tg]["IdxNum"] >= 12))
			{
				sMiles = "2000";
				_PRI = minPRIMode(_Tbl,_Tg);
				return true;
			}
			else
				return false;
			
		}

		/// <summary>
		/// Handles a detection whose gap fits no period or whose window check failed; every branch
		/// records it as filtered. A gap below the lower limit of the target period (iTargetPrdNum
		/// counts from 1) is "PRI too small". Otherwise, if the window spans 12 nominal periods ×
		/// 1.3 + 1 s or holds 12 slots, oldest slots are emitted until the span fits or one slot
		/// remains, with the reason "Window too large"; else the reason is "PRI too large".
		/// </summary>
		private	void	TagPeriodInvalid(ref DataTable _Tbl, ref double _PRI, double _TimeDiff, int _Tg, tCsvDataIn _DataIn, string _Time, bool _WindowOk)
		{
			int	iMth;
			double	dTemp;
			double	dPri;
			string	s1;
			string	sBadWinStr="";

			if (! _WindowOk)
			{
				sBadWinStr = "Acceptance window failed.";
			}

			iMth = (int)_Tbl.Rows[_Tg]["IdxNum"];
			sMiles = "2100";
			if( _TimeDiff < Filter.tpPrds[Filter.iTargetPrdNum-1].dLowerLim)
			{
				// filter out noise and bad pri calcs
				// ***********************************************
				sMiles = "2200";
				_Tbl.Rows[iTg]["NumFiltered"] = (int)_Tbl.Rows[iTg]["NumFiltered"] + 1;
				DataOut( _DataIn, true, false, tFilter.eFilterSpecs.MinMode, "PRI too small. "+ sBadWinStr, 0, _PRI, 0, (int)_Tbl.Rows[iTg]["NumFiltered"], "", eCodeType.Normal);
			}
			else  
			{
				// a missed hit or more?
				// calculate # periods from first to last
				// ***********************************************
				sMiles = "2300";
				s1 = (string)_Tbl.Rows[_Tg]["DT1"];
				dTemp = TallySeconds(_Time) - TallySeconds(s1);
				if ((double)_Tbl.Rows[_Tg]["EstPRI"] != 0)
				{
					_PRI = (double)_Tbl.Rows[_Tg]["EstPRI"];
				}
				if( _PRI > 0)
				{
					dPri = Convert.ToDouble(Filter.AssignedPeriod(_PRI), CultureInfo.InvariantCulture);
					if (dTemp >= dPri * 12 * 1.3 + 1 || (iMth >= 12))
					{
						sMiles = "2350";
						_PRI = minPRIMode(_Tbl,_Tg);
						sMiles = "2360";
						if ((int)_Tbl.Rows[_Tg]["DetNum"] == 1)
						{
							_Tbl.Rows[_Tg]["StartDate"] = (string)_Tbl.Rows[_Tg]["DT1"];
							sMiles = "2370";
						}
						// dPri stays fixed during this loop, while the span is recomputed after
						// each emitted slot.
						while (iMth > 1 && dTemp >= dPri * 12 * 1.3 + 1)
						{
							MoveOverOne(ref _Tbl, _Tg, _PRI);
							s1 = (string)_Tbl.Rows[_Tg]["DT1"];
							dTemp = TallySeconds(_Time) - TallySeconds(s1);
							iMth = (int)_Tbl.Rows[_Tg]["IdxNum"];
						}

						_Tbl.Rows[iTg]["NumFiltered"] = (int)_Tbl.Rows[iTg]["NumFiltered"] + 1;
						DataOut( CsvDataIn, true, false, tFilter.eFilterSpecs.MinMode, "bad PRI, Window too large. " + sBadWinStr, 0, _PRI, 0, (int)_Tbl.Rows[iTg]["NumFiltered"], "", eCodeType.Normal);
						sMiles = "2380";
					}
					else
					{
						sMiles = "2360";
						// out of normal range so filter
						_Tbl.Rows[iTg]["NumFiltered"] = (int)_Tbl.Rows[iTg]["NumFiltered"] + 1;
						DataOut( CsvDataIn, true, false, tFilter.eFilterSpecs.MinMode, "PRI too large. " + sBadWinStr, 0, _PRI, 0, (int)_Tbl.Rows[iTg]["NumFiltered"], "", eCodeType.Normal);
					}
				}
				else
				{
					sMiles = "2380";
					// out of normal range so filter
					_Tbl.Rows[iTg]["NumFiltered"] = (int)_Tbl.Rows[iTg]["NumFiltered"] + 1;
					DataOut( CsvDataIn, true, false, tFilter.eFilterSpecs.MinMode, "PRI too large " + sBadWinStr, 0, _PRI, 0, (int)_Tbl.Rows[iTg]["NumFiltered"], "", eCodeType.Normal);
				}
			}
			sMiles = "2400";
		}

		/// <summary>
		/// Trims an accepted detection's window without recording the detection itself. With a
		/// known period, if the span from DT1 reaches 12 nominal periods × 1.3 + 1 s, or 12 slots
		/// are filled, oldest slots are emitted until the span fits or one slot remains. Example:
		/// DT1 at 100 s, now 181 s and a limit of 79 s; slots go until DT1 is at 102 s or later.
		/// </summary>
		private	void	AdjustWindow(ref DataTable _Tbl, ref double _PRI, double _TimeDiff, int _Tg, tCsvDataIn _DataIn, string _Time )
		{
			int	iMth;

			double	dTemp;
			double	dPri;
			string	s1;

			iMth = (int)_Tbl.Rows[_Tg]["IdxNum"];
			sMiles = "8100";
			// a missed hit or more?
			// calculate # periods from first to last
			// ***********************************************
			s1 = (string)_Tbl.Rows[_Tg]["DT1"];
			dTemp = TallySeconds(_Time) - TallySeconds(s1);
			if ((double)_Tbl.Rows[_Tg]["EstPRI"] != 0)
			{
				_PRI = (double)_Tbl.Rows[_Tg]["EstPRI"];
			}
			if( _PRI > 0)
			{
				dPri = Convert.ToDouble(Filter.AssignedPeriod(_PRI), CultureInfo.InvariantCulture);
				if (dTemp >= dPri * 12 * 1.3 + 1 || (iMth >= 12))
				{
					sMiles = "8300";
					_PRI = minPRIMode(_Tbl,_Tg);
					sMiles = "8350";
					if ((int)_Tbl.Rows[_Tg]["DetNum"] == 1)
					{
						_Tbl.Rows[_Tg]["StartDate"] = (string)_Tbl.Rows[_Tg]["DT1"];
						sMiles = "8400";
					}
					while (iMth > 1 && dTemp >= dPri * 12 * 1.3 + 1)
					{
						MoveOverOne(ref _Tbl, _Tg, _PRI);
						s1 = (string)_Tbl.Rows[_Tg]["DT1"];
						dTemp = TallySeconds(_Time) - TallySeconds(s1);
						iMth = (int)_Tbl.Rows[_Tg]["IdxNum"];
					}
				}
			}
			sMiles = "8500";
		}

		/// <summary>
		/// Picks a window's period. Slot gaps that pass PeriodOk are gathered into a list sorted
		/// ascending, with counts. The smallest gap seen more than once wins, else the smallest
		/// gap, else 0; e.g. 4.98 once and 5.07 three times give 5.07. IdxNum must be 12 or less,
		/// as the list has 13 entries.
		/// </summary>
		private	double	minPRIMode(DataTable _Tbl, int _Tg)
		{
			int	iTgN;
			int k;
			double	dTemp;
			double	dTemp1;
			double	dTemp2;
			double	dTemp3;
			double	dPri;
			int iRow;
			int iCount;
			double[,] dSVP2 = new double[13, 2];
			
			iTgN = 0;
			while (iTgN <= (int)_Tbl.Rows[_Tg]["IdxNum"])
			{
				dSVP2[iTgN,0] = 0;
				dSVP2[iTgN,1] = 0;
				iTgN ++;
			}

			iTgN = 0;
			while (iTgN <= (int)_Tbl.Rows[_Tg]["IdxNum"])
			{
				dTemp = (double)_Tbl.Rows[_Tg][(iTgN * 3) + 7];
				if(dTemp > 0)
				{
					if (Filter.PeriodOk(dTemp))
					{
						k = 0;
						while (k <= (int)_Tbl.Rows[_Tg]["IdxNum"])
						{
							if (dTemp == dSVP2[k, 0]) 
							{
								dSVP2[k, 1] += 1;
								// Setting k to IdxNum lets the k++ below end the scan.
								k = (int)_Tbl.Rows[_Tg]["IdxNum"];
							}
							else if (dSVP2[k, 1] == 0) 
							{
								dSVP2[k, 0] = dTemp;
								dSVP2[k, 1] = 1;
								k = (int)_Tbl.Rows[_Tg]["IdxNum"];
							}
							else if(dTemp < dSVP2[k, 0])
							{
								// Inserting a smaller gap pushes the later entries up one place.
								dTemp1 = dSVP2[k, 0];
								dTemp2 = dSVP2[k, 1];
								dSVP2[k, 0] = dTemp;
								dSVP2[k, 1] = 1;
								iRow = k + 1;
								while (iRow <= (int)_Tbl.Rows[_Tg]["IdxNum"])
								{
									dTemp3 = dSVP2[iRow, 0];
									iCount = (int)dSVP2[iRow,1];
									dSVP2[iRow, 0] = dTemp1;
									dSVP2[iRow, 1] = dTemp2;
									dTemp1 = dTemp3;
									dTemp2 = iCount;
									iRow++;
								}
								k = (int)_Tbl.Rows[_Tg]["IdxNum"];
							}
							k++;
						}
					}
				}
				iTgN ++;
			}
			dPri = dSVP2[0, 0];
			if (dPri == 0)
			{
				sMiles = "5";
			}

			iTgN = 0;
			while (iTgN <= (int)_Tbl.Rows[_Tg]["IdxNum"]) 
			{
				if (dSVP2[iTgN, 1] > 1) 
				{
					dPri = dSVP2[iTgN, 0];
					iTgN = (int)_Tbl.Rows[_Tg]["IdxNum"];
				}
				iTgN ++;
			}
			if (dPri == 0)
			{
				sMiles = "5";
			}
			return dPri;
		}

		/// <summary>
		/// Emits a window's slots from the first up to the first empty one, using minPRIMode's
		/// period. _Last also includes the slot at IdxNum, which for a row still at IdxNum 0 is its
		/// base slot. A slot is filtered as "Dump" when the window or the tag's count is under four
		/// and no period is known; otherwise it is kept and updates SVP and LVP. DetNum ends as the
		/// kept count, and IdxNum as 0.
		/// </summary>
		private	void	DumpTable(ref DataTable _Tbl, int _Tg, bool _Last )
		{
			int	j,iNm, iMx;
			int	iTemp;
			double	dPri;
			string	s;
			string[] st = new string[16];
			
			sMiles = "6000";

			dPri = 0;
			
			sMiles = "6010";
			try
			{
				iTemp = (int)_Tbl.Rows[_Tg]["DetNum"];
				dPri = minPRIMode(_Tbl,_Tg);

				iMx = (int)_Tbl.Rows[_Tg]["IdxNum"];
				iNm = (int)_Tbl.Rows[_Tg]["IdxNum"];
				if (_Last) iNm ++;
				for (j = 0; j < iNm; j++)
				{
					sMiles = "6030 " + Convert.ToString(j) + " " + Convert.ToString(iMx);
					s = (string)_Tbl.Rows[_Tg][(j * 3) + 8];
					if (s == "0")
					{
						j = iNm;
						break;
					}
					sMiles = "6101 " + Convert.ToString(j) + " + " + s;
					tCsvDataIn PulseIn = new tCsvDataIn(s, true, "9000");
					sMiles = "6200";
					iTemp ++;
					string sTag = (string)_Tbl.Rows[_Tg]["Tag"];
					if(sTag.Contains("1FE"))
					{
						sMiles = "9010";
					}
					sMiles = "6250";
					// While the tag has no kept detection, each slot reaches this point with iTemp
					// 1, so dPri is zeroed and the slot filtered; dPri then stays 0 for the rest
					// of this dump.
					if( iTemp == 1)
						dPri = 0;	// throw 1st hit away
					if(((int)_Tbl.Rows[_Tg]["IdxNum"] < 4 || iTemp < 4) && ( dPri == 0 || (double)_Tbl.Rows[_Tg]["EstPRI"] == 0))
					{
						sMiles = "6275";
						// Filtered slots do not count, so the running DetNum rises only for kept
						// ones.
						iTemp --;
						_Tbl.Rows[_Tg]["NumFiltered"] = (int)_Tbl.Rows[_Tg]["NumFiltered"] + 1;
						DataOut( PulseIn, true, false, tFilter.eFilterSpecs.MinMode, "Dump", iTemp, dPri,
							0, (int)_Tbl.Rows[_Tg]["NumFiltered"], "", eCodeType.Normal);
					}
					else
					{
						sTag = (string)_Tbl.Rows[_Tg]["Tag"];
						if(sTag.Contains("G720023"))
						{
							sMiles = "8010";
						}
						if(dPri > (double)_Tbl.Rows[_Tg]["LVP"])
						{
							_Tbl.Rows[_Tg]["LVP"] = dPri;
							if ((double)_Tbl.Rows[_Tg]["SVP"] == 0)
							{
								_Tbl.Rows[_Tg]["SVP"] = dPri;
							}
						}
						else if (dPri < (double)_Tbl.Rows[_Tg]["SVP"])
						{
							_Tbl.Rows[_Tg]["SVP"] = dPri;
							if ((double)_Tbl.Rows[_Tg]["LVP"] == 0)
							{
								_Tbl.Rows[_Tg]["LVP"] = dPri;
							}
						}
						else
						{
							if ((double)_Tbl.Rows[_Tg]["LVP"] == 0)
							{
								_Tbl.Rows[_Tg]["LVP"] = dPri;
							}
							if ((double)_Tbl.Rows[_Tg]["SVP"] == 0)
							{
								_Tbl.Rows[_Tg]["SVP"] = dPri;
							}
						}
						_Tbl.Rows[_Tg]["AveSig"] = (long)_Tbl.Rows[_Tg]["AveSig"] + PulseIn.iSigStr;
						DataOut( PulseIn, false, false, tFilter.eFilterSpecs.MinMode, "Dump", iTemp, dPri, 
							(int)_Tbl.Rows[_Tg]["Event"], (int)_Tbl.Rows[_Tg]["NumFiltered"], "", eCodeType.Normal);
					}
					sMiles = "6300";
				}
				
				_Tbl.Rows[_Tg]["DetNum"] = iTemp;
				_Tbl.Rows[_Tg]["IdxNum"] = 0;
			}
			catch (Exception E5)
			{
				MessageBox.Show( "Error DumpTable 50: " + E5.Message + " Miles = " + sMiles,
					"GALVEFEN Trident Receiver SR Series Status Box");
				MsgStatus = eMsgStatus.Fail;
			}
		}
#endregion
	}
}
