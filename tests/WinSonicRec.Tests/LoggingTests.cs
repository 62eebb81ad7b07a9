/*
 * Runs live logging on the sample receiver through the main form's Log Tags window: starting and
 * stopping, the tag grid and its copy menu, the display and filter settings, and GPS input from a
 * pseudo-terminal. All tests share the current user's settings key. Some delete the whole tree
 * first to get first-run defaults, Logged writes values before the form opens and resets some
 * afterwards, and most tests assert what the form saved there. Log files are read from Ui.Dir
 * after logging stops.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace GALVEFEN.WinSonicRec.Tests
{
    public class LoggingTests
    {
        /// <summary>
        /// CreateSubKey opens the key for writing and creates it if missing; every call opens it
        /// again, so reads see what the form wrote since.
        /// </summary>
        static RegistryKey Settings() => Registry.CurrentUser.CreateSubKey(@"Software\GarvaRio, Inc\SR Series\Settings");

        /// <summary>
        /// Searches the main menu and, if there is one, the grid's context menu; Single throws when
        /// the name matches no item or more than one.
        /// </summary>
        static ToolStripMenuItem Item(Form frm, string name) =>
            Ui.Items(Ui.Find<MenuStrip>(frm, "menuStrip1").Items.Cast<ToolStripItem>().Concat(Ui.Find<DataGridView>(frm, "dataGridViewTags").ContextMenuStrip?.Items.Cast<ToolStripItem>() ?? new ToolStripItem[0]))
                .Single(m => m.Name == name);

        /// <summary>Clicks a check-on-click item as Windows does: Mono doesn't change the check of one with a submenu.</summary>
        static void Toggle(ToolStripMenuItem item)
        {
            if (item.HasDropDownItems) item.Checked = !item.Checked;
            item.PerformClick();
        }

        [Fact]
        public void LogTags_FillsTheGridAndTheLog_AndStopEndsIt()
        {
            // The false argument means no error if the tree is absent; with it gone this is a
            // first run, whose saved defaults are checked at the end.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\GarvaRio, Inc", false);
            string sFile = Ui.Receiver(Ui.Sample);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            frmLogging log = null;
            Ui.Run(main, Ui.Open(main, "Log Tags").Concat(new Func<bool>[]
            {
                () => (log = Ui.Open<frmLogging>()) != null && Ui.Click(Ui.Find<Button>(log, "btnStart")),
                () => Ui.Find<TextBox>(log, "txtBattUsage").Text == "0037",
                () =>
                {
                    DataGridView grid = Ui.Find<DataGridView>(log, "dataGridViewTags");
                    // In summary mode there is one row per tag: 1234 and 4321.
                    Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                    // 100000 / (1234 + 5/31): the bit period's fraction counts.
                    Assert.Contains(grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()), c => "81.0267".Equals(c.Value));
                    // The text boxes hold the last of the three hits, which is tag 4321's.
                    Assert.Equal("4321", Ui.Find<TextBox>(log, "txtCode").Text);
                    Assert.Equal("7C", Ui.Find<TextBox>(log, "txtCrc").Text);
                    Assert.Equal("90.9091", Ui.Find<TextBox>(log, "txtBitPrd").Text);
                    Assert.Equal("1234", Ui.Find<TextBox>(log, "txtSinceStartup").Text);
                    Assert.Equal("12", Ui.Find<TextBox>(log, "txtDetectThisHr").Text);
                    // Right-click Copy puts the selected cells on the clipboard.
                    grid.SelectAll();
                    // The event args name column 2, row 1 and the right button; calling the
                    // protected OnCellMouseClick through reflection raises the click as the mouse
                    // would.
                    typeof(DataGridView).GetMethod("OnCellMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(2, 1, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)) });
                    Item(log, "copyToolStripMenuItem").PerformClick();
                    Assert.Contains("4321", Clipboard.GetText());
                    Assert.Contains("81.0267", Clipboard.GetText());
                    // Refresh empties the grid while logging goes on until Stop.
                    Ui.Click(Ui.Find<Button>(log, "btnRefresh"));
                    Assert.Equal(0, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                    return Ui.Click(Ui.Find<Button>(log, "btnStop"));
                },
                () => Ui.Click(Ui.Find<Button>(log, "btnExit")),
            }).ToArray());
            // Ui.Dir must hold exactly one CSV log after this run.
            string[] sLog = File.ReadAllLines(Directory.GetFiles(Ui.Dir, "*.csv").Single());
            Assert.Equal("Serial Number: SR18042", sLog[2]);
            // There is one detection line per hit, three in all.
            Assert.Equal(3, sLog.Count(l => l.Contains(" G72 ")));
            Assert.StartsWith("File End: ", sLog.Last());
            // The .sent file beside the receiver file records what the form sent to it.
            Assert.Contains("[L][S]", File.ReadAllText(sFile + ".sent"));
            // First run: the default reflection filter is saved as on.
            Assert.Equal("T", Settings().GetValue("ReflectionFilter"));
        }

        [Fact]
        public void FilterParameters_OkSavesThem_AndLoggingReloadsThem()
        {
            Ui.Receiver(Ui.Sample);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            frmLogging log = null;
            Ui.Run(main, Ui.Open(main, "Log Tags").Concat(new Func<bool>[]
            {
                () =>
                {
                    if ((log = Ui.Open<frmLogging>()) == null) return false;
                    Item(log, "ToolStripMnuItmFilterParams").PerformClick();
                    return true;
                },
                () =>
                {
                    frmFilterParameters frm = Ui.Open<frmFilterParameters>();
                    if (frm == null) return false;
                    Ui.Find<CheckBox>(frm, "chkBxInfrequentFilter").Checked = true;
                    Ui.Find<NumericUpDown>(frm, "numReflectionPrd").Value = 0.5m;
                    return Ui.Click(Ui.Find<Button>(frm, "cmdOk"));
                },
                () =>
                {
                    Item(log, "ToolStripMnuItmHourly").PerformClick();
                    return true;
                },
            }).ToArray());
            // frmLogging saved its settings again (Hourly) from the values it reloaded.
            RegistryKey settings = Settings();
            Assert.Equal("T", settings.GetValue("InfrequentFilter"));
            Assert.Equal("0.5", settings.GetValue("ReflectionFilterPrd"));
        }
    
        [Fact]
        public void Settings_DisplayItemsShowTheirColumns_AndAreRemembered()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\GarvaRio, Inc", false);
            Ui.Receiver(Ui.Sample);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            Ui.Run(main, Ui.Open(main, "Log Tags").Concat(new Func<bool>[]
            {
                () =>
                {
                    frmLogging log = Ui.Open<frmLogging>();
                    if (log == null) return false;
                    DataGridView grid = Ui.Find<DataGridView>(log, "dataGridViewTags");
                    Item(log, "ToolStripMnuItmDisplayBitPrd").PerformClick();
                    Assert.Equal(new[] { true, false }, new[] { grid.Columns["colBit"].Visible, grid.Columns["colFreq"].Visible });
                    // CRC shows in list mode only.
                    Toggle(Item(log, "ToolStripMnuItmSummarizeData"));
                    Item(log, "ToolStripMnuItmDisplayCRC").PerformClick();
                    Assert.True(grid.Columns["colCRC"].Visible);
                    return true;
                },
            }).ToArray());
            RegistryKey settings = Settings();
            Assert.Equal(new object[] { "DisplayBitPeriod", "F", "T" },
                new[] { settings.GetValue("FreqDisplayType"), settings.GetValue("SummarizeData"), settings.GetValue("DisplayCRC") });
        }

        /// <summary>
        /// These libc calls are used only by the GPS test to make, feed and remove a
        /// pseudo-terminal.
        /// </summary>
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int fcntl(int fd, int cmd, int arg);
        /// <summary>
        /// write returns ssize_t, taken here as IntPtr.
        /// </summary>
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int unlink(string path);

        [Fact]
        public void AppendGpsData_PutsThePositionInThePanelAndTheLog()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\GarvaRio, Inc", false);
            Ui.Receiver(Ui.Sample);
            // The GPS: a pseudo-terminal under a name that SerialPort.GetPortNames() lists, sending an RMC sentence every 100 ms.
            const string sPort = "/dev/ttyUSB9";
            int fd = posix_openpt(0x102); // O_RDWR | O_NOCTTY
            // F_SETFL O_RDWR | O_NONBLOCK: while the program has the port closed, what the GPS sends is dropped.
            Assert.True(fd >= 0 && grantpt(fd) == 0 && unlockpt(fd) == 0 && fcntl(fd, 4, 0x802) == 0);
            // symlink fails if the name already exists, so any link there is removed first.
            unlink(sPort);
            Assert.Equal(0, symlink(Marshal.PtrToStringAnsi(ptsname(fd)), sPort));
            byte[] rmc = Encoding.ASCII.GetBytes("$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A\r\n");
            bool fDone = false;
            // The thread writes until fDone is set; with O_NONBLOCK a write that cannot go through
            // returns at once instead of blocking the thread.
            Thread gps = new Thread(() => { while (!fDone) { write(fd, rmc, (IntPtr)rmc.Length); Thread.Sleep(100); } });
            gps.Start();
            try
            {
                frmMainWinSonicRec main = new frmMainWinSonicRec();
                frmLogging log = null;
                Func<int> rows = () => Ui.Find<DataGridView>(log, "dataGridViewTags").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                Ui.Run(main, Ui.Open(main, "Log Tags").Concat(new Func<bool>[]
                {
                    () =>
                    {
                        if ((log = Ui.Open<frmLogging>()) == null) return false;
                        Toggle(Item(log, "ToolStripMnuItmAppendGpsData"));
                        // A click on Port itself lists the ports and takes none of them.
                        Item(log, "ToolStripMnuItmGpsPort").PerformClick();
                        // After the click the label no longer reads Port.
                        Assert.NotEqual("Port", Ui.Find<Label>(log, "lblGpsPort").Text);
                        Item(log, "ToolStripMnuItmGpsPort").DropDownItems.Cast<ToolStripItem>().Single(m => m.Text == sPort).PerformClick();
                        Item(log, "ToolStripMnuItmGpsBaud9600").PerformClick();
                        return Ui.Click(Ui.Find<Button>(log, "btnStart"));
                    },
                    () => Ui.Find<TextBox>(log, "txtLatitude").Text == "4807.038,N" && Ui.Find<TextBox>(log, "txtLongitude").Text == "01131.000,E"
                        && Ui.Click(Ui.Find<Button>(log, "btnStop")) && Ui.Click(Ui.Find<Button>(log, "btnRefresh")),
                    // Started again with a fix, every detection line gets it.
                    () => Ui.Click(Ui.Find<Button>(log, "btnStart")),
                    () => rows() == 2 && Ui.Click(Ui.Find<Button>(log, "btnStop")),
                    () => Ui.Click(Ui.Find<Button>(log, "btnExit")),
                }).ToArray());
            }
            finally
            {
                // The thread is stopped and joined before the descriptor is closed, so no write
                // goes to a closed descriptor; the link is removed as well.
                fDone = true;
                gps.Join();
                unlink(sPort);
                close(fd);
            }
            // Ui.Dir can hold more than one log after two starts, so the last by file name is
            // read.
            string[] sLog = File.ReadAllLines(Directory.GetFiles(Ui.Dir, "*.csv").OrderBy(f => f).Last());
            // Only the column row contains TagCode.
            Assert.EndsWith(",Latitude,,Longitude,,Time GPS Retrieved", sLog.First(l => l.Contains("TagCode")));
            // All three detection lines carry the position.
            Assert.Equal(3, sLog.Count(l => l.Contains(" G72 ") && l.Contains("4807.038,N,01131.000,E,")));
            RegistryKey settings = Settings();
            // Object equality means GpsBaud has to come back as the integer 9600, not as a string.
            Assert.Equal(new object[] { "T", sPort, 9600 }, new[] { settings.GetValue("GpsActive"), settings.GetValue("GpsPort"), settings.GetValue("GpsBaud") });
        }

        /// <summary>Logs the sample receiver with these remembered settings; each row's visibility and period.</summary>
        static string[] Logged(string sFilter, string sSummarize)
        {
            Ui.Receiver(Ui.Sample);
            RegistryKey settings = Settings();
            // LogFile F means no log file is written; the filter and summary settings come from
            // the arguments.
            settings.SetValue("LogFile", "F");
            settings.SetValue("Filter", sFilter);
            settings.SetValue("InfrequentFilter", "T");
            settings.SetValue("SummarizeData", sSummarize);
            // The form is created after the values are written, so it starts with them.
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            frmLogging log = null;
            string[] sRows = null;
            Ui.Run(main, Ui.Open(main, "Log Tags").Concat(new Func<bool>[]
            {
                () => (log = Ui.Open<frmLogging>()) != null && Ui.Click(Ui.Find<Button>(log, "btnStart")),
                () => Ui.Find<TextBox>(log, "txtBattUsage").Text == "0037",
                () =>
                {
                    // Each row becomes "Visible Period", for example "True 2.500".
                    sRows = Ui.Find<DataGridView>(log, "dataGridViewTags").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => r.Visible + " " + r.Cells["colPeriod"].Value).ToArray();
                    return Ui.Click(Ui.Find<Button>(log, "btnStop"));
                },
            }).ToArray());
            // The key is reopened and left with logging to file, no filter and summary mode;
            // InfrequentFilter stays T.
            settings = Settings();
            settings.SetValue("LogFile", "T");
            settings.SetValue("Filter", "F");
            settings.SetValue("SummarizeData", "T");
            return sRows;
        }

        /// <summary>
        /// Each call starts a new main form on the sample receiver, so the two runs differ only in
        /// the settings written.
        /// </summary>
        [Fact]
        public void Settings_SimpleFilteringHidesASingleHit_AndListModeShowsEachHit()
        {
            // Summary mode, infrequent filter on: tag 4321, heard once, stays hidden.
            Assert.Equal(new[] { "True 2.500", "False 0" }, Logged("T", "T"));
            // List mode, no filtering: a row for each of the three hits; 4321's first hit has no period.
            Assert.Equal(new[] { "True 0", "True 2.500", "True 0" }, Logged("F", "F"));
        }
    }
}
