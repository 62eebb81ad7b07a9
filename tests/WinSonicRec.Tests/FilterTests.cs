/*
 * Each test writes a receiver CSV into its own temporary folder and runs a filter method on it,
 * then reads back the CSV files written beside the input. Some tests drive the main form's Filter
 * Data Files dialog; others build frmFilterProgress directly with a tFilter and a SensorTagData.
 * Ui.Run is given an ordered list of steps, and each step returns false while the form it needs is
 * not open yet. Saved SensorTagData values carry over between runs, so the tests set or check
 * them.
 */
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
        /// A receiver CSV data file in a lower-case folder: tag 1234 every 4.97, 5 or 5.03 s, tag
        /// 4321 heard once, and a reflection of 1234 0.1 s after one hit; the sensor readings of 1234 if asked.
        /// </summary>
        static string DataFile(string sName, bool fSensor = false)
        {
            // A new GUID folder on every call keeps each test's outputs apart, so the Single()
            // lookups of output files never see another test's or run's files.
            string sDir = Path.Combine(Path.GetTempPath(), "tagfilter", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            // The header ends with the column row; every line after it except the last comes from
            // hit below.
            List<string> lines = new List<string> { "Site Name: PC,Log,File", "PC Log File: " + sName, "Serial Number: 18042",
                "GALVEFEN Sonic Receiver SR3001 Firmware v3.100", "", "", "DSP v1.234", "File Format Version: 1.0", "File Start: 12/14/2026 23:40:00", "",
                "********,SiteName,,,DateTime,TagCode,Tilt,VBatt,Temp,Pressure,SigStr,Bit Period,Threshold" };
            DateTime dt = new DateTime(2026, 12, 14, 23, 40, 10);
            // The code is written as "G72 <code> 5A" with spaces, and the outputs checked later
            // carry it without them, as G7212345A; times keep six fractional digits.
            Func<DateTime, string, string> hit = (t, code) => "SR18042,Lakeview,0001,000, " + t.ToString("MM/dd/yyyy HH:mm:ss.ffffff") + ", G72 " + code + " 5A, 12.3, 3.62, 12.34, 1013.25, 120, 1234 5/31, 045";
            for (int i = 0; i < 20; i++)
            {
                // Only multiples of three skip the 0.03 s: i=0 is 23:40:10.000000, i=1 comes 4.97
                // s later, i=2 5.00 s after that and i=3 5.03 s after that; i=19 falls at dt +
                // 94.97 s.
                DateTime t = dt.AddSeconds(5 * i - (i % 3 == 0 ? 0 : 0.03));
                lines.Add(hit(t, "1234"));
                // As a sensor tag, 1234's temperature code (26.00 C) follows by 80 ms and its pressure code (1600 mbar) by 160 ms.
                if (fSensor) lines.AddRange(new[] { hit(t.AddSeconds(0.08), "0A28"), hit(t.AddSeconds(0.16), "0FA0") });
                // At dt + 35.1 s, which is 23:40:45.100000, this falls 0.13 s after i=7's hit at
                // 34.97 s; the SVP test finds this time among the rejected tags.
                if (i == 7) lines.Add(hit(dt.AddSeconds(5 * i + 0.1), "1234"));
                // At dt + 62 s, which is 23:41:12.000000, this falls between 1234's hits at 60 s
                // and 64.97 s.
                if (i == 12) lines.Add(hit(dt.AddSeconds(5 * i + 2), "4321"));
            }
            // The end line has no space after its colon; the SVP test checks how the cleaned file
            // writes it.
            lines.Add("File End:12/14/2026 23:59");
            string sFile = Path.Combine(sDir, sName);
            File.WriteAllLines(sFile, lines);
            return sFile;
        }

        /// <summary>
        /// Sets the same 5 s period and minimum signal 75 that Start enters on the dialog, for
        /// tests that build frmFilterProgress without the start form.
        /// </summary>
        static tFilter Periods(tFilter.eFilterSpecs spec)
        {
            tFilter filter = new tFilter();
            filter.LoadPeriod("5", spec);
            filter.iMinSigStr = 75;
            return filter;
        }

        /// <summary>Steps that open Filter Data Files and start the method with a 5 s period, minimum signal 75 and these files.</summary>
        static Func<bool>[] Start(frmMainWinSonicRec main, int iMethod, bool fSensor, params string[] sFiles) => new Func<bool>[]
        {
            () => Ui.Menu(main, "Filter Data Files"),
            () =>
            {
                frmStartFileFilter start = Ui.Open<frmStartFileFilter>();
                if (start == null) return false;
                // iMethod indexes listBxFilterTypes: the Min Mode test passes 1 and the sensor
                // test passes 0.
                Ui.Find<ListBox>(start, "listBxFilterTypes").SelectedIndex = iMethod;
                CheckedListBox prds = Ui.Find<CheckedListBox>(start, "chkdListBxPrds");
                prds.SetItemChecked(3, false);
                prds.SetItemChecked(5, true);
                Ui.Find<NumericUpDown>(start, "numMinSigStr").Value = 75;
                // This count must match the number of Ui.Pick steps the test adds after Start, one
                // per file.
                Ui.Find<NumericUpDown>(start, "numUpDnFilterFiles").Value = sFiles.Length;
                // With this box checked, Filter opens FrmPressureTagInfo before any file is
                // picked, and the sensor test's next step waits for that dialog.
                Ui.Find<CheckBox>(start, "chkBoxUsingTempDepthTags").Checked = fSensor;
                return Ui.Click(Ui.Find<Button>(start, "btnFilterData"));
            },
        };

        /// <summary>
        /// Two inputs in two folders, so each folder's outputs are checked on their own.
        /// </summary>
        [Fact]
        public void MinMode_OnTwoFiles_WritesTheOutputFilesBesideEach_AndShowsTheSummary()
        {
            string sFile1 = DataFile("sr18042_a.csv"), sFile2 = DataFile("sr18042_f.csv");
            // Sensor tags left on from an earlier run are not offered with Min Mode, and don't apply.
            new SensorTagData { IsUsingDepth = true }.RegistrySave();
            Ui.Receiver(null);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            object shown = null;
            Ui.Run(main, Start(main, 1, false, sFile1, sFile2).Concat(new[] {
                () =>
                {
                    // The one-row method list shows the method picked.
                    ListBox list = Ui.Find<ListBox>(Ui.Open<frmStartFileFilter>(), "listBxFilterTypes");
                    // The list is one row high, so the picked method shows only when it is
                    // scrolled to the top row.
                    Assert.Equal(list.SelectedIndex, list.TopIndex);
                    return true;
                },
                Ui.Pick(sFile1), Ui.Pick(sFile2),
                () => Ui.Open<frmFilterProgress>() is frmFilterProgress prog && Ui.Find<Button>(prog, "btnClose").Enabled
                    && (shown = Ui.Find<DataGridView>(prog, "dataGridViewSummary").Rows[3].Cells[3].Value) != null }).ToArray());
            foreach (string sFile in new[] { sFile1, sFile2 })
            {
                // Output names upper-case the first two letters of the input name: sr18042_a.csv
                // gives SR18042_a.
                string sDir = Path.GetDirectoryName(sFile), sName = "SR" + Path.GetFileNameWithoutExtension(sFile).Substring(2);
                // Single() fails if a folder holds no summary file or several.
                string[] sRow = File.ReadAllLines(Directory.GetFiles(sDir, sName + "_summary_*.csv").Single())[3].Split(',');
                // Tag 1234: 20 detections at 5 s, estimated from full twelve-pulse windows, its reflection filtered;
                // tag 4321, heard once, is not summarized.
                Assert.Equal(new[] { "G7212345A", "20", "5", "", "5.00" }, sRow.Skip(3).Take(5));
                Assert.Equal("1", sRow[12]);
                // One MData file is written per input file.
                Assert.Single(Directory.GetFiles(sDir, sName + "_MData_*.csv"));
            }
            // The grid the progress form showed holds the same tag code as the summary files.
            Assert.Equal("G7212345A", shown);
        }

        [Fact]
        public void SensorTags_WriteTheSensorFile_WithTemperatureAndDepth()
        {
            // With the sensor flag, every one of 1234's 20 hits is followed by a temperature line
            // and a pressure line.
            string sFile = DataFile("sr18042_e.csv", true);
            string sCodes = Path.Combine(Path.GetDirectoryName(sFile), "codes.csv");
            // The codes file names the tag whose sensor lines are read; it is picked before the
            // data file.
            File.WriteAllLines(sCodes, new[] { "G7212345A" });
            Ui.Receiver(null);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            Ui.Run(main, Start(main, 0, true, sFile).Concat(new[] {
                () =>
                {
                    FrmPressureTagInfo info = Ui.Open<FrmPressureTagInfo>();
                    if (info == null) return false;
                    Ui.Find<CheckBox>(info, "chkBxDepth").Checked = true;
                    Ui.Find<CheckBox>(info, "chkBxTemperature").Checked = true;
                    Ui.Find<ListBox>(info, "listBxAtmUnits").SelectedItem = "mmHg";
                    Ui.Find<NumericUpDown>(info, "numUpDnBarometric").Value = 760m;
                    return Ui.Click(Ui.Find<Button>(info, "btnOk"));
                },
                Ui.Pick(sCodes), Ui.Pick(sFile),
                () => Ui.Open<frmFilterProgress>() is frmFilterProgress prog && Ui.Find<Button>(prog, "btnClose").Enabled }).ToArray());
            string[] sLines = File.ReadAllLines(Directory.GetFiles(Path.GetDirectoryName(sFile), "SR18042_e_SensorTagData_*.csv").Single());
            // 760 mmHg × 1.3332239 is about 1013.25 mbar; the expected text joins the double with
            // its default formatting.
            Assert.Equal("Barometric Pressure (mBar): " + (760 * 1.3332239), sLines[2]);
            // Temperature 0x0A28 / 100 C; pressure 0x0FA0 / 2.5 mbar, 5.98 m below the surface.
            string[] sRow = sLines.First(l => l.StartsWith(" 12/14/2026 23:40:10")).Split(',');
            // 1600 − 1013.25 = 586.75 mbar above the barometric pressure entered, which gives the
            // 5.98 m expected.
            Assert.Equal(new[] { "G720A285A", "26", "G720FA05A", "1600", "5.98" }, new[] { sRow[4], sRow[7], sRow[9], sRow[12], sRow[13] });
            // The pressure entered is kept, in its unit, for the next run.
            SensorTagData saved = new SensorTagData();
            Assert.Equal(760, saved.BarometricPressure);
            Assert.Equal(SensorTagData.ePressureUnits.mmHg, saved.PressureUnit);
            Assert.Equal(sCodes, saved.CodeFileName);
        }

        /// <summary>
        /// Both runs share one folder and one codes file, with sensor choices passed in rather than
        /// set in the dialog.
        /// </summary>
        [Fact]
        public void SensorTags_TemperatureAloneInSvp_AndBothInMinMode()
        {
            string sFile = DataFile("sr18042_g.csv", true), sDir = Path.GetDirectoryName(sFile);
            string sCodes = Path.Combine(sDir, "codes.csv");
            File.WriteAllLines(sCodes, new[] { "G7212345A" });
            // The SensorTagData given here stands in for what FrmPressureTagInfo would set; only
            // temperature is asked for.
            frmFilterProgress prog = new frmFilterProgress(new[] { sFile }, (int)frmFilterProgress.eFileType.Filtered_SVP,
                Periods(tFilter.eFilterSpecs.SVP), 1, new SensorTagData { IsUsingDepth = false, IsUsingTemperature = true, CodeFileName = sCodes });
            Ui.Run(prog, () => Ui.Find<Button>(prog, "btnClose").Enabled);
            string[] sRow = File.ReadAllLines(Directory.GetFiles(sDir, "SR18042_g_SensorTagData_*.csv").Single()).First(l => l.StartsWith(" 12/14/2026 23:40:10")).Split(',');
            // With temperature alone, its code and value still sit at columns 4 and 7.
            Assert.Equal(new[] { "G720A285A", "26" }, new[] { sRow[4], sRow[7] });
            // Min Mode keeps no sensor column and still summarizes with sensor tags on.
            prog = new frmFilterProgress(new[] { sFile }, (int)frmFilterProgress.eFileType.Filtered_MinMode,
                Periods(tFilter.eFilterSpecs.MinMode), 1, new SensorTagData { IsUsingDepth = true, IsUsingTemperature = true, CodeFileName = sCodes });
            Ui.Run(prog, () => Ui.Find<Button>(prog, "btnClose").Enabled);
            // The 40 sensor lines carry other codes, so 1234's count stays at 20.
            Assert.Contains(File.ReadAllLines(Directory.GetFiles(sDir, "SR18042_g_summary_*.csv").Single()), l => l.Contains(",G7212345A,20,5,"));
        }

        [Fact]
        public void Svp_WritesItsFilesBesideTheInput_WithTheLogEndDate()
        {
            string sFile = DataFile("sr18042_b.csv");
            frmFilterProgress prog = new frmFilterProgress(new[] { sFile }, (int)frmFilterProgress.eFileType.Filtered_SVP,
                Periods(tFilter.eFilterSpecs.SVP), 1, new SensorTagData { IsUsingDepth = false, IsUsingTemperature = false });
            // Also waits for more than two summary rows, so the grid is filled before the files
            // are read.
            Ui.Run(prog, () => Ui.Find<Button>(prog, "btnClose").Enabled && Ui.Find<DataGridView>(prog, "dataGridViewSummary").Rows.Count > 2);
            string sDir = Path.GetDirectoryName(sFile);
            // part returns the one output file of a kind; Single() fails on none or several.
            Func<string, string[]> part = sPart => File.ReadAllLines(Directory.GetFiles(sDir, "SR18042_b_" + sPart + "_*.csv").Single());
            // Tag 1234 is accepted with 20 detections at 5 s; its reflection and tag 4321 are rejected.
            Assert.Equal(new[] { "G7212345A", "20", "5" }, part("summary")[3].Split(',').Skip(3).Take(3));
            // One DData line for each of 1234's 20 hits.
            Assert.Equal(20, part("DData").Count(l => l.Contains(",SVP,No,")));
            // The prefix "SR18042,Lakeview,0001,000, 12/14/2026 " is 38 characters, and the 26
            // that follow are the 15-character time, ", " and the 9-character code. The two times
            // are the reflection at dt + 35.1 s and tag 4321 at dt + 62 s.
            Assert.Equal(new[] { "23:40:45.100000, G7212345A", "23:41:12.000000, G7243215A" },
                part("RejectedTags").Where(l => l.StartsWith("SR18042")).Select(l => l.Substring(38, 26)));
            // The log's "File End:" line, without a space after the colon, gives the date alone.
            Assert.Equal("File End: 12/14/2026 23:59", part("Cleaned").Last(l => l != ""));
        }
    
        [Fact]
        public void FilterDataFiles_SensorInfoNeedsABox_AndACancelledPickStartsNothing()
        {
            Ui.Receiver(null);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            // start is kept so later steps reach the same form after the dialogs in between close.
            frmStartFileFilter start = null;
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
                    // With both sensor boxes cleared, OK raises the error that the next step
                    // expects.
                    Ui.Find<CheckBox>(info, "chkBxDepth").Checked = false;
                    Ui.Find<CheckBox>(info, "chkBxTemperature").Checked = false;
                    return Ui.Click(Ui.Find<Button>(info, "btnOk"));
                },
                Ui.Expect("Error One or Two Sensor check boxes need to be checked."),
                () => Ui.Open<FrmPressureTagInfo>() is FrmPressureTagInfo info && Ui.Click(Ui.Find<Button>(info, "btnCancel")),
                () =>
                {
                    // With the sensor box cleared, Filter goes straight to the file picker, and
                    // Ui.Pick(null) cancels it; nothing opens and the button is enabled again.
                    Ui.Find<CheckBox>(start, "chkBoxUsingTempDepthTags").Checked = false;
                    return Ui.Click(Ui.Find<Button>(start, "btnFilterData"));
                },
                Ui.Pick(null),
                () => Ui.Open<frmFilterProgress>() == null && Ui.Find<Button>(start, "btnFilterData").Enabled);
        }
    
        [Fact]
        public void TestInput_FromTheMenu_MatchesTheGeneratorCodesAcrossTwoReceivers()
        {
            // Receivers 20518 and 20519 hear frmGeneratorTags' codes in its order, one a second, the second 12 ms later;
            // 20519 misses the third code, and its file's extension is in capitals.
            string sDir = Path.Combine(Path.GetTempPath(), "tagfilter", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            // i % 5 cycles these codes, so each appears twice in 20518's ten lines.
            string[] sCodes = { "G72 AF00 56", "G72 1200 DD", "G72 BE00 7E", "G72 AB00 6D", "G72 0300 F5" };
            Func<int, double, string> file = (iSer, dLag) =>
            {
                string sFile = Path.Combine(sDir, "sr" + iSer + (dLag > 0 ? ".CSV" : ".csv"));
                // 20519 drops i == 2, its first G72 BE00 7E line, which leaves nine lines. Times
                // run one a second from 05:00:02, and 20519's are 0.012 s later.
                File.WriteAllLines(sFile, new[] { "Serial Number: " + iSer, "File Start: 12/15/2026 05:00:00" }.Concat(Enumerable.Range(0, 10).Where(i => dLag == 0 || i != 2).Select(i =>
                    "SR" + iSer + ",Lake,North,07, " + new DateTime(2026, 12, 15, 5, 0, 2).AddSeconds(i + dLag).ToString("MM/dd/yyyy HH:mm:ss.ffffff") + ", " + sCodes[i % 5] + ", 12.3, 3.62, 12.34, 1013.25, 120, 1234 5/31, 045")));
                return sFile;
            };
            string sFile1 = file(20518, 0), sFile2 = file(20519, 0.012);
            Ui.Receiver(null);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            Ui.Run(main,
                () => Ui.Menu(main, "Factory Setup"),
                () => Ui.Menu(main, "Filter Data Files"),
                () =>
                {
                    frmStartFileFilter start = Ui.Open<frmStartFileFilter>();
                    if (start == null) return false;
                    Ui.Find<CheckBox>(start, "chkBxUsingTestInput").Checked = true;
                    Ui.Find<CheckBox>(start, "chkBoxUsingTempDepthTags").Checked = false;
                    return Ui.Click(Ui.Find<Button>(start, "btnFilterData"));
                },
                Ui.Pick(sFile1), Ui.Pick(sFile2),
                () => Ui.Open<frmGeneratorTags>() is frmGeneratorTags gen && Ui.Click(Ui.Find<Button>(gen, "btnOk")),
                () => Ui.Open<frmFilterProgress>() is frmFilterProgress prog && Ui.Find<Button>(prog, "btnClose").Enabled);
            // The compare chart keeps the first file's lower-case name, unlike the SR-prefixed
            // filter outputs.
            string[] sRow = File.ReadAllLines(Path.Combine(sDir, "sr20518_CompareChart.csv")).First(l => l.StartsWith("G72AF0056,")).Split(',');
            Assert.Equal(new[] { "20518", "SR20518", " 12/15/2026 05:00:02.000000", "20519", "SR20519", " 12/15/2026 05:00:02.012000" },
                new[] { sRow[3], sRow[4], sRow[5], sRow[7], sRow[8], sRow[9] });
            // 05:00:02.000 − 05:00:02.012 = −0.012 s, compared to four places.
            Assert.Equal(-0.012, double.Parse(sRow[11], System.Globalization.CultureInfo.InvariantCulture), 4);
            Assert.Single(Directory.GetFiles(sDir, "sr20519_SingleC_*.csv"));
            // Each of 20519's nine lines goes once to its partition file, the one after the missed code too.
            Assert.Equal(9, File.ReadAllLines(Directory.GetFiles(sDir, "sr20519_Log1_*.csv").Single()).Count(l => l.Contains(" G72 ")));
        }
    }
}
