using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALVEFEN.WinSonicRec.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// A receiver CSV data file in a lower-case folder: tag 1234 every 5 s, tag 4321 heard
        /// once, and a reflection of 1234 0.1 s after one hit.
        /// </summary>
        static string DataFile(string sName)
        {
            string sDir = Path.Combine(Path.GetTempPath(), "tagfilter", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            List<string> lines = new List<string> { "Site Name: PC,Log,File", "PC Log File: " + sName, "Serial Number: 18042",
                "GALVEFEN Sonic Receiver SR3000..SR5000", "", "", "DSP v0.00", "File Format Version: 1.0", "File Start: 12/14/2026 23:40:00", "",
                "********,SiteName,,,DateTime,TagCode,Tilt,VBatt,Temp,Pressure,SigStr,Bit Period,Threshold" };
            DateTime dt = new DateTime(2026, 12, 14, 23, 40, 10);
            Func<DateTime, string, string> hit = (t, code) => "SR18042,Lakeview,0001,000, " + t.ToString("MM/dd/yyyy HH:mm:ss.ffffff") + ", G72 " + code + " 5A, 12.3, 3.62, 12.34, 1013.25, 120, 1234 5/31, 045";
            for (int i = 0; i < 20; i++)
            {
                lines.Add(hit(dt.AddSeconds(5 * i), "1234"));
                if (i == 7) lines.Add(hit(dt.AddSeconds(5 * i + 0.1), "1234"));
                if (i == 12) lines.Add(hit(dt.AddSeconds(5 * i + 2), "4321"));
            }
            lines.Add("File End:12/14/2026 23:59");
            string sFile = Path.Combine(sDir, sName);
            File.WriteAllLines(sFile, lines);
            return sFile;
        }

        static tFilter Periods(tFilter.eFilterSpecs spec)
        {
            tFilter filter = new tFilter();
            filter.LoadPeriod("5", spec);
            filter.iMinSigStr = 75;
            return filter;
        }

        [Fact]
        public void MinMode_WritesTheOutputFilesBesideTheInput_AndShowsTheSummary()
        {
            string sFile = DataFile("sr18042_a.csv");
            frmFilterProgress prog = new frmFilterProgress(new[] { sFile }, (int)frmFilterProgress.eFileType.Filtered_MinMode,
                Periods(tFilter.eFilterSpecs.MinMode), 1, new SensorTagData());
            prog.fRemoveFilteredData = true;
            object shown = null;
            Ui.Run(prog, () => Ui.Find<Button>(prog, "btnClose").Enabled && Ui.Find<DataGridView>(prog, "dataGridViewSummary").Rows.Count > 3
                && (shown = Ui.Find<DataGridView>(prog, "dataGridViewSummary").Rows[3].Cells[3].Value) != null);
            string sDir = Path.GetDirectoryName(sFile);
            string[] sRow = File.ReadAllLines(Directory.GetFiles(sDir, "SR18042_a_summary_*.csv").Single())[3].Split(',');
            // Tag 1234: 20 detections at 5 s, its reflection filtered; tag 4321, heard once, is not summarized.
            Assert.Equal(new[] { "G7212345A", "20", "5" }, sRow.Skip(3).Take(3));
            Assert.Equal("1", sRow[12]);
            Assert.Equal("G7212345A", shown);
            Assert.Single(Directory.GetFiles(sDir, "SR18042_a_MData_*.csv"));
        }
    
        [Fact]
        public void Svp_WritesItsFilesBesideTheInput_WithTheLogEndDate()
        {
            string sFile = DataFile("sr18042_b.csv");
            frmFilterProgress prog = new frmFilterProgress(new[] { sFile }, (int)frmFilterProgress.eFileType.Filtered_SVP,
                Periods(tFilter.eFilterSpecs.SVP), 1, new SensorTagData());
            Ui.Run(prog, () => Ui.Find<Button>(prog, "btnClose").Enabled && Ui.Find<DataGridView>(prog, "dataGridViewSummary").Rows.Count > 2);
            string sDir = Path.GetDirectoryName(sFile);
            foreach (string sPart in new[] { "summary", "DData", "Cleaned", "RejectedTags" })
                Assert.Single(Directory.GetFiles(sDir, "SR18042_b_" + sPart + "_*.csv"));
            // The log's "File End:" line, without a space after the colon, gives the date alone.
            Assert.Equal("File End: 12/14/2026 23:59", File.ReadAllLines(Directory.GetFiles(sDir, "SR18042_b_Cleaned_*.csv").Single()).Last(l => l != ""));
        }
    
        [Fact]
        public void FilterDataFiles_SensorInfoNeedsABox_AndACancelledPickStartsNothing()
        {
            Ui.Receiver(null);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            frmStartFileFilter start = null;
            bool fPicked = false;
            Ui.Run(main,
                () => Ui.Menu(main, "Filter Data Files"),
                () =>
                {
                    if ((start = Ui.Open<frmStartFileFilter>()) == null) return false;
                    Ui.Find<CheckBox>(start, "chkBoxUsingTempDepthTags").Checked = true;
                    return Ui.Click(Ui.Find<Button>(start, "btnFilterData"));
                },
                () =>
                {
                    FrmPressureTagInfo info = Ui.Open<FrmPressureTagInfo>();
                    if (info == null) return false;
                    Ui.Find<CheckBox>(info, "chkBxDepth").Checked = false;
                    Ui.Find<CheckBox>(info, "chkBxTemperature").Checked = false;
                    return Ui.Click(Ui.Find<Button>(info, "btnOk"));
                },
                Ui.Expect("Error One or Two Sensor check boxes need to be checked."),
                () => Ui.Open<FrmPressureTagInfo>() is FrmPressureTagInfo info && Ui.Click(Ui.Find<Button>(info, "btnCancel")),
                () =>
                {
                    Ui.Find<CheckBox>(start, "chkBoxUsingTempDepthTags").Checked = false;
                    return Ui.Click(Ui.Find<Button>(start, "btnFilterData"));
                },
                () =>
                {
                    Form pick = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                    if (pick == null) return false;
                    fPicked = true;
                    pick.Close();
                    return true;
                },
                () => Ui.Open<frmFilterProgress>() == null && Ui.Find<Button>(start, "btnFilterData").Enabled);
            Assert.True(fPicked);
        }
    
        [Fact]
        public void TestInput_WritesTheCompareFiles()
        {
            string sFile1 = DataFile("sr18042_c.csv"), sFile2 = DataFile("sr18042_d.csv");
            frmGeneratorTags gen = new frmGeneratorTags();
            string[] sCodes = null;
            Ui.Run(gen, () => Ui.Click(Ui.Find<Button>(gen, "btnOk")) && (sCodes = gen.sGeneratedTagCodes) != null);
            frmFilterProgress prog = new frmFilterProgress(new[] { sFile1, sFile2 }, (int)frmFilterProgress.eFileType.EvenTag,
                Periods(tFilter.eFilterSpecs.CompareTest), 2, sCodes);
            Ui.Run(prog, () => Ui.Find<Button>(prog, "btnClose").Enabled);
            Assert.StartsWith("Tag,DecTime,Prd1,Ser1,", File.ReadLines(sFile1.Replace(".csv", "_CompareChart.csv")).First());
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(sFile1), "sr18042_c_SingleC_*.csv"));
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(sFile2), "sr18042_d_SingleC_*.csv"));
        }
    }
}
