/*
 * Defines LINQ to SQL mappings for two SQL Server tables and a parser that splits one
 * comma-separated detection line into named string fields. tCsvDataIn finds the tag code by
 * looking for "G72", then walks backwards through the fields to fill the sensor values, date, site
 * names and file name. Line and LineB write the parsed fields back out as CSV text.
 * tCollectedTagData is a DataContext that exposes recorded station rows through tTagDataTbl, and
 * tSonicRecieverDevice maps a production table keyed by serial number; the parser and the mapped
 * classes do not reference each other.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace GALVEFEN.WinSonicRec
{
    /// <summary>
    /// Maps each row of dbo.tblSonicRecProduction through LINQ to SQL attributes. Property names
    /// differ from column names, so queries use the property names while the Column attribute
    /// decides which column is read or written.
    /// </summary>
    [Table(Name = "dbo.tblSonicRecProduction")]
    public class tSonicRecieverDevice
    {
        /// <summary>
        /// SerialNum is the only primary key, so LINQ to SQL identifies and updates rows of this
        /// type by this value alone.
        /// </summary>
        [Column(Name = "SerialNum", IsPrimaryKey = true)]
        public int iSerialNum { get; set; }
        [Column(Name = "PartNum")]
        public double dPartNum { get; set; }
        [Column(Name = "FirmwareVers")]
        public string sFirmwareVers { get; set; }
        [Column(Name = "DspVers")]
        public string sDspVers { get; set; }
        [Column(Name = "FileVers")]
        public string sFileVers { get; set; }
        [Column(Name = "PsiaOffset")]
        public string sPsiaOffset { get; set; }
        [Column(Name = "TempOffset")]
        public string sTempOffset { get; set; }
        [Column(Name = "ProductionDate")]
        public DateTime dtProductionDate { get; set; }
        [Column(Name = "Notes")]
        public string sNotes { get; set; }
        [Column(Name = "ProblemReported")]
        public string sProblemReported { get; set; }
        [Column(Name = "ProblemNotes")]
        public string sProblemNotes { get; set; }
        [Column(Name = "JobNum")]
        public int iJobNum { get; set; }
        [Column(Name = "Sensitivity")]
        public string sSensitivity { get; set; }
        [Column(Name = "Model")]
        public string sModel { get; set; }
        [Column(Name = "Customer")]
        public string sCustomer { get; set; }
        [Column(Name = "BoardNum")]
        public string sBrdNum { get; set; }
        [Column(Name = "OutputVoltage")]
        public string sOutputVoltage { get; set; }
        [Column(Name = "HydrophonePartNum")]
        public string sHydroPartNum { get; set; }
        [Column(Name = "Threshold")]
        public string sThreshold { get; set; }
        [Column(Name = "EsdPaint")]
        public string sEsdPaint { get; set; }
        [Column(Name = "ClockFreq")]
        public string sClockFreq { get; set; }
    }
    /// <summary>
    /// Parses one comma-separated line in the constructor. Nothing re-parses afterwards, so setting
    /// a property later only changes what Line or LineB emit.
    /// </summary>
    class tCsvDataIn
    {
        /// <summary>
        /// Index into sLnData, moved right to left by the constructor as each field is consumed.
        /// </summary>
        private int iLnPtr;
        /// <summary>
        /// Numeric signal strength, or -99 when SigStr does not convert to a 16-bit integer.
        /// </summary>
        public int iSigStr;
        private string sMiles;
        /// <summary>
        /// The 30-element array is replaced by the Split result, so its length is whatever the line
        /// yields.
        /// </summary>
        private string[] sLnData = new string[30];

        /// <summary>
        /// _Extra means the line carries one more leading field, which is read as TimeSinceLastDet;
        /// _SerNum is stored as given and is not taken from the line.
        /// </summary>
        public tCsvDataIn(string _Line, bool _Extra, string _SerNum)
        {
            SerialNum = _SerNum;
            sMiles = ("900 + " + sLnData);
            sLnData = _Line.Split(',');
            if (_Extra)
                sMiles = ("6");
            // The record holds tag code, tilt, battery voltage, temperature, pressure, signal
            // strength, bit period and threshold in that order, so the threshold sits seven places
            // after the tag. The first candidate containing "G72" fixes the start: a tag in field
            // 5 gives 12, field 6 gives 13, and field 4 gives 11.
            iLnPtr = 12;
            TagCode = sLnData[5];
            if (!TagCode.Contains("G72"))
            {
                iLnPtr = 13;
                TagCode = sLnData[6];
                if (!TagCode.Contains("G72"))
                {
                    iLnPtr = 11;
                    TagCode = sLnData[4];
                    // If none of fields 4, 5 or 6 contains "G72", the walk starts at the
                    // second-to-last field; for example, 20 fields start it at index 18.
                    if (!TagCode.Contains("G72"))
                        iLnPtr = Enumerable.Count(sLnData) - 2;
                }
            }
            sMiles = ("1000");
            Threshold = sLnData[iLnPtr];
            // Blank trailing fields are skipped. With a start index of 12 and fields 12 and 11
            // blank, the threshold comes from field 10 and every later read shifts left by two.
            // The loop needs a non-blank field at or before the start index.
            while (Threshold == " " || Threshold == "")
            {
                --iLnPtr;
                Threshold = sLnData[iLnPtr];
            }
            --iLnPtr;
            sMiles = ("1050");
            BitPeriod = sLnData[iLnPtr];
            --iLnPtr;
            SigStr = sLnData[iLnPtr];
            try
            {
                // Convert.ToInt16 throws for non-numeric text or for values outside -32768..32767,
                // and either case lands on -99.
                iSigStr = Convert.ToInt16(SigStr);
            }
            catch (Exception)
            {
                iSigStr = -99;
            }
            --iLnPtr;
            Pressure = sLnData[iLnPtr];
            --iLnPtr;
            Temperature = sLnData[iLnPtr];
            --iLnPtr;
            VBatt = sLnData[iLnPtr];
            --iLnPtr;
            Tilt = sLnData[iLnPtr];
            --iLnPtr;
            // The walk ends on the field seven places before the threshold. The "G72" test below
            // checks that the walk stayed aligned with a tag code.
            TagCode = sLnData[iLnPtr];
            // If the walk does not land on a "G72" code, the line has no sensor fields. The tag
            // code is taken from field 5, or 6 behind the extra field, and the sensor values are
            // filled with placeholders. iSigStr keeps whatever was parsed above, even though
            // SigStr becomes "-99".
            if (!TagCode.Contains("G72"))
            {
                iLnPtr = _Extra ? 6 : 5;
                TagCode = sLnData[iLnPtr];
                Pressure = "na";
                Temperature = "na";
                VBatt = "na";
                Tilt = "na";
                SigStr = "-99";
                BitPeriod = "0";
                Threshold = "0";
            }
            else
                TagCode = TagCode.Replace(" ", "");
            // The date/time sits just before the tag code, with the three site name parts and the
            // file name before it.
            --iLnPtr;
            DateTime = sLnData[iLnPtr];
            // With the tag in field 4, the file name would fall at index -1. The
            // IndexOutOfRangeException lands in the catch, which uses field 0 as the file name, so
            // SiteName1 and FileName both hold field 0.
            try
            {
                --iLnPtr;
                SiteName3 = sLnData[iLnPtr];
                --iLnPtr;
                SiteName2 = sLnData[iLnPtr];
                --iLnPtr;
                SiteName1 = sLnData[iLnPtr];
                --iLnPtr;
                FileName = sLnData[iLnPtr];
                --iLnPtr;
            }
            catch (Exception)
            {
                FileName = sLnData[0];
            }
            // Fields left between index 1 and the file name are joined back with commas,
            // rebuilding a file name that itself contained commas. A tag in field 8 puts the file
            // name at 3, and the loop prepends fields 2 and 1. Field 0 is never folded in.
            for (; iLnPtr > 0; --iLnPtr)
                FileName = sLnData[iLnPtr] + "," + FileName;
            if (!_Extra)
                return;
            // Reached with the pointer at 0 when the file name began at index 1. For example, a
            // tag in field 6 gives the date in 5, sites in 4 to 2, the file name in 1, and then
            // field 0 here.
            TimeSinceLastDet = sLnData[iLnPtr];
        }

        public string FileName { get; set; }

        public string SiteName1 { get; set; }

        public string SiteName2 { get; set; }

        public string SiteName3 { get; set; }

        public string DateTime { get; set; }

        public string TagCode { get; set; }

        public string SerialNum { get; set; }

        public string Tilt { get; set; }

        public string VBatt { get; set; }

        public string Temperature { get; set; }

        public string Pressure { get; set; }

        public string SigStr { get; set; }

        public string BitPeriod { get; set; }

        public string Threshold { get; set; }

        public string TimeSinceLastDet { get; set; }

        /// <summary>
        /// Emits TimeSinceLastDet, then the parsed fields in the line's left-to-right order, ending
        /// with a comma. Without the extra field TimeSinceLastDet is null, which concatenates as
        /// empty, so the output starts with a bare comma.
        /// </summary>
        public string Line()
        {
            return this.TimeSinceLastDet + "," + this.FileName + "," + this.SiteName1 + "," + this.SiteName2 + "," + this.SiteName3 + "," + this.DateTime + "," + this.TagCode + "," + this.Tilt + "," + this.VBatt + "," + this.Temperature + "," + this.Pressure + "," + this.SigStr + "," + this.BitPeriod + "," + this.Threshold + ",";
        }

        /// <summary>
        /// Leaves out TimeSinceLastDet, puts a space before the tag code and after each separator
        /// in the sensor part, and also ends with a comma.
        /// </summary>
        public string LineB()
        {
            return this.FileName + "," + this.SiteName1 + "," + this.SiteName2 + "," + this.SiteName3 + "," + this.DateTime + "," + " " + this.TagCode + ", " + this.Tilt + ", " + this.VBatt + ", " + this.Temperature + ", " + this.Pressure + ", " + this.SigStr + ", " + this.BitPeriod + ", " + this.Threshold + ",";
        }
    }

    /// <summary>
    /// LINQ to SQL context for the station data database; the connection string goes straight to
    /// DataContext.
    /// </summary>
    public class tCollectedTagData : DataContext
    {
        public tCollectedTagData(string connection) : base(connection)
        {
        }

        /// <summary>
        /// DataContext fills public Table&lt;T&gt; fields when it is constructed, so Tags is ready
        /// for queries and inserts once the constructor returns.
        /// </summary>
        public Table<tTagDataTbl> Tags;
    }
    /// <summary>
    /// One row per recorded detection, with every column held as a string. The key combines
    /// DetDateTime, TagCode and FileName, so two rows may share any one or two of these values but
    /// not all three.
    /// </summary>
    [Table(Name = "dbo.TblRecordedStationData")]
    public class tTagDataTbl
    {
        /// <summary>
        /// UpdateCheck.Never keeps each column out of the optimistic concurrency check, so updates
        /// and deletes match rows on the key alone without comparing the values first read.
        /// </summary>
        [Column(Name = "DetDateTime", IsPrimaryKey = true, UpdateCheck = UpdateCheck.Never)]
        public string DetDateTime { get; set; }

        [Column(Name = "TagCode", IsPrimaryKey = true, UpdateCheck = UpdateCheck.Never)]
        public string TagCode { get; set; }

        [Column(Name = "FileName", IsPrimaryKey = true, UpdateCheck = UpdateCheck.Never)]
        public string FileName { get; set; }

        [Column(Name = "DetNum", UpdateCheck = UpdateCheck.Never)]
        public string DetNum { get; set; }

        [Column(Name = "DspVer", UpdateCheck = UpdateCheck.Never)]
        public string DspVer { get; set; }

        [Column(Name = "BitPrd", UpdateCheck = UpdateCheck.Never)]
        public string BitPrd { get; set; }

        [Column(Name = "EstPRI", UpdateCheck = UpdateCheck.Never)]
        public string EstPRI { get; set; }

        [Column(Name = "EventNum", UpdateCheck = UpdateCheck.Never)]
        public string EventNum { get; set; }

        [Column(Name = "FileFormatVer", UpdateCheck = UpdateCheck.Never)]
        public string FileFormatVer { get; set; }

        /// <summary>
        /// The property FilteredOut maps to the column Filtered, and Filter below maps to
        /// FilterType; the database uses the names given in the attributes.
        /// </summary>
        [Column(Name = "Filtered", UpdateCheck = UpdateCheck.Never)]
        public string FilteredOut { get; set; }

        [Column(Name = "FilterType", UpdateCheck = UpdateCheck.Never)]
        public string Filter { get; set; }

        [Column(Name = "FirmwareVer", UpdateCheck = UpdateCheck.Never)]
        public string FirmwareVer { get; set; }

        [Column(Name = "LogStartDate", UpdateCheck = UpdateCheck.Never)]
        public string LogStartDate { get; set; }

        [Column(Name = "LogEndDate", UpdateCheck = UpdateCheck.Never)]
        public string LogEndDate { get; set; }

        [Column(Name = "Multipath", UpdateCheck = UpdateCheck.Never)]
        public string Multipath { get; set; }

        [Column(Name = "NominalPRI", UpdateCheck = UpdateCheck.Never)]
        public string NominalPRI { get; set; }

        [Column(Name = "Pressure", UpdateCheck = UpdateCheck.Never)]
        public string Pressure { get; set; }

        [Column(Name = "RecSerialNum", UpdateCheck = UpdateCheck.Never)]
        public string RecSerialNum { get; set; }

        [Column(Name = "SigStr", UpdateCheck = UpdateCheck.Never)]
        public string SigStr { get; set; }

        [Column(Name = "SitePt1", UpdateCheck = UpdateCheck.Never)]
        public string SitePt1 { get; set; }

        [Column(Name = "SitePt2", UpdateCheck = UpdateCheck.Never)]
        public string SitePt2 { get; set; }

        [Column(Name = "SitePt3", UpdateCheck = UpdateCheck.Never)]
        public string SitePt3 { get; set; }

        [Column(Name = "Temp", UpdateCheck = UpdateCheck.Never)]
        public string Temp { get; set; }

        [Column(Name = "Threshold", UpdateCheck = UpdateCheck.Never)]
        public string Threshold { get; set; }

        [Column(Name = "Tilt", UpdateCheck = UpdateCheck.Never)]
        public string Tilt { get; set; }

        [Column(Name = "TimeSinceLastDet", UpdateCheck = UpdateCheck.Never)]
        public string TimeSinceLastDet { get; set; }

        [Column(Name = "ImportTime", UpdateCheck = UpdateCheck.Never)]
        public string ImportTime { get; set; }

        [Column(Name = "VBatt", UpdateCheck = UpdateCheck.Never)]
        public string VBatt { get; set; }

        [Column(Name = "AvePRI", UpdateCheck = UpdateCheck.Never)]
        public string AvePRI { get; set; }

        [Column(Name = "ReleaseDate", UpdateCheck = UpdateCheck.Never)]
        public string ReleaseDate { get; set; }

        [Column(Name = "FalseCode", UpdateCheck = UpdateCheck.Never)]
        public string FalseCode { get; set; }

        [Column(Name = "Notes", UpdateCheck = UpdateCheck.Never)]
        public string Notes { get; set; }

        [Column(Name = "SensorTag", UpdateCheck = UpdateCheck.Never)]
        public string SensorTag { get; set; }

        [Column(Name = "TemperatureTagDateTime", UpdateCheck = UpdateCheck.Never)]
        public string TemperatureTagDateTime { get; set; }

        [Column(Name = "TemperatureTagCode", UpdateCheck = UpdateCheck.Never)]
        public string TemperatureTagCode { get; set; }

        [Column(Name = "DepthTagDateTime", UpdateCheck = UpdateCheck.Never)]
        public string DepthTagDateTime { get; set; }

        [Column(Name = "DepthTagCode", UpdateCheck = UpdateCheck.Never)]
        public string DepthTagCode { get; set; }

        [Column(Name = "TagTemperature", UpdateCheck = UpdateCheck.Never)]
        public string TagTemperature { get; set; }

        [Column(Name = "TagPressure", UpdateCheck = UpdateCheck.Never)]
        public string TagPressure { get; set; }

        [Column(Name = "TagDepth", UpdateCheck = UpdateCheck.Never)]
        public string TagDepth { get; set; }

        [Column(Name = "SensorPrd", UpdateCheck = UpdateCheck.Never)]
        public string SensorPrd { get; set; }
    }
}
