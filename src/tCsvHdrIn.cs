/*
 * Holds the header fields of a CSV file as plain string properties; each stays null until set,
 * because the parameterless constructor assigns nothing.
 */
using System.Data.Linq.Mapping;
using VB = Microsoft.VisualBasic;

namespace GALVEFEN.WinSonicRec
{
   class tCsvHdrIn
   {
      public string SiteName { get; set; }
      public string FileName { get; set; }
      public string SerialNumber { get; set; }
      public string FirmwareVer { get; set; }
      public string DspVer { get; set; }
      public string FileFormatVer { get; set; }
      public string LogStartDate { get; set; }
      public string LogStartYr { get; set; }
      public string LogStopDate { get; set; }

      public tCsvHdrIn()
      {

      }

   }
}
