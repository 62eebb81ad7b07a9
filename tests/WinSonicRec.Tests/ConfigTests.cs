/*
 * Drives the main window through the Configure Receiver menu against receiver data prepared by
 * each test. The tests check what the configuration form shows, which commands reached the .sent
 * file, and which settings were written to the registry. Each test step is a function that returns
 * whether it acted. Because the tests write registry settings, they reset them to "F" afterward.
 */
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALVEFEN.WinSonicRec.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void ConfigureReceiver_ReadsAndShowsTheConfiguration_ThenFollowsTheClock()
        {
            // A clock reply of nine fields, without the pressure field.
            string sFile = Ui.Receiver(Ui.Sample.Select(l => !l.StartsWith("c ") ? l
                : "c [SR18042_20261214.csv     ,Lakeview , 12/14/2026 23:41:07.000000 ,clock,0,0,0,0,12.50                                             ]").ToArray());
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            frmSonicConfig config = null;
            Ui.Run(main, Ui.Open(main, "Configure Receiver").Concat(new System.Func<bool>[]
            {
                Ui.Expect("Configuration Received."),
                () =>
                {
                    config = Ui.Open<frmSonicConfig>();
                    // These values come from the header in the receiver data the test starts with.
                    Assert.Equal("18", Ui.Find<TextBox>(config, "txtBxSerPrefix").Text);
                    Assert.Equal("042", Ui.Find<TextBox>(config, "txtSerNum").Text);
                    Assert.Equal("Lakeview", Ui.Find<TextBox>(config, "txtSite").Text);
                    Assert.Equal("07", Ui.Find<TextBox>(config, "txtNodeNumber").Text);
                    return true;
                },
                () => Ui.Find<Label>(config, "lblCurrTime").Text == "23:41:07" && Ui.Find<Label>(config, "lblCurrDate").Text == "12/14/26",
            }).ToArray());
            string sSent = File.ReadAllText(sFile + ".sent");
            Assert.Contains("[O]", sSent);
            Assert.Contains("[V]", sSent);
            Assert.Contains("[U]", sSent);
            // The form is expected to have asked for each of these before showing the
            // configuration.
            Assert.Contains("[c]", sSent);
        }
    
        [Fact]
        public void ConfigureReceiver_SendsTheConfigAndTheClock_AndAsksBeforeDroppingEdits()
        {
            string sFile = Ui.Receiver(Ui.Sample);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            frmSonicConfig config = null;
            bool fAsked = false;
            System.DateTime dtSet = System.DateTime.MinValue;
            Ui.Run(main, Ui.Open(main, "Configure Receiver").Concat(new System.Func<bool>[]
            {
                Ui.Expect("Configuration Received."),
                () => (config = Ui.Open<frmSonicConfig>()) != null && Ui.Find<Button>(config, "btnGet").Visible && Ui.Click(Ui.Find<Button>(config, "btnGet")),
                Ui.Expect("Configuration Received."),
                () =>
                {
                    // '#' is one byte in the frame, like a letter.
                    Ui.Find<TextBox>(config, "txtSite").Text = "Lake#2";
                    // Both check boxes are expected to be stored as "T" by the send that follows.
                    Ui.Find<CheckBox>(config, "chkBxLocalTime").Checked = true;
                    Ui.Find<CheckBox>(config, "chkBxBypassDatabase").Checked = true;
                    return Ui.Click(Ui.Find<Button>(config, "btnSend"));
                },
                Ui.Expect("Configuration Sent."),
                // Set late in second 59, the clock sent is the next minute's second 00.
                () =>
                {
                    // Starting between seconds 50 and 58 makes the wait below begin before second
                    // 59, so the click happens early in that second.
                    if (System.DateTime.Now.Second < 50 || System.DateTime.Now.Second > 58) return false;
                    while (System.DateTime.Now.Second != 59) System.Threading.Thread.Sleep(1);
                    // From any moment in second 59, adding two seconds lands in second 01 of the
                    // next minute. For example, 10:15:59.3 gives 10:16:01.3, which formats as
                    // minute "1016".
                    dtSet = System.DateTime.Now.AddSeconds(2);
                    return Ui.Click(Ui.Find<Button>(config, "btnSetClock"));
                },
                () =>
                {
                    if (!Ui.Find<Button>(config, "btnCancel").Visible) return false;
                    Ui.Find<TextBox>(config, "txtNodeNumber").Text = "04";
                    // Editing after the send leaves unsent changes, so Cancel is expected to raise
                    // the frmChgsMade prompt.
                    return Ui.Click(Ui.Find<Button>(config, "btnCancel"));
                },
                () => Ui.Open<frmChgsMade>() is frmChgsMade ask && (fAsked = true) && Ui.Click(Ui.Find<Button>(ask, "cmdSend")),
            }).ToArray());
            Assert.True(fAsked);
            string sSent = File.ReadAllText(sFile + ".sent");
            // Get from Receiver asked for the header again.
            Assert.True(Regex.Matches(sSent, Regex.Escape("[O]")).Count > 3);
            // The frame is expected to hold the prefix and serial number read earlier, 18 and 042,
            // then the edited site followed by two spaces.
            Assert.Contains("[I18042Lake#2  \u0006", sSent);
            Assert.Contains("[T" + dtSet.ToString("MMddyyHHmm") + "00", sSent);
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\Advanced Telemetry Systems, Inc\SR Series\Settings");
            Assert.Equal("T", settings.GetValue("LocalTime"));
            Assert.Equal("T", settings.GetValue("BypassDatabase"));
            // Reset so that later tests start with local time and database bypass off.
            settings.SetValue("LocalTime", "F");
            settings.SetValue("BypassDatabase", "F");
        }

        [Fact]
        public void ConfigureReceiver_FactoryMode_ShowsTheOffsets_AndTheDatabaseReportsNoServer()
        {
            // With the bypass off, a factory send goes on to the database update, which produces
            // the error the test expects below.
            Registry.CurrentUser.CreateSubKey(@"Software\Advanced Telemetry Systems, Inc\SR Series\Settings").SetValue("BypassDatabase", "F");
            string sFile = Ui.Receiver(Ui.Sample);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            frmSonicConfig config = null;
            Ui.Run(main, new System.Func<bool>[] { () => Ui.Menu(main, "Factory Setup") }
                .Concat(Ui.Open(main, "Configure Receiver")).Concat(new System.Func<bool>[]
            {
                Ui.Expect("Configuration Received."),
                () =>
                {
                    config = Ui.Open<frmSonicConfig>();
                    if (!Ui.Find<Button>(config, "btnViewData").Visible) return false;
                    Assert.True(Ui.Find<GroupBox>(config, "grpBxPressure").Visible);
                    // Both offsets are the ones in the starting receiver data.
                    Assert.Equal("-0.5", Ui.Find<Control>(config, "PressAdjusted").Text);
                    Assert.Equal("0.2", Ui.Find<Control>(config, "AdjustedTemp").Text);
                    return Ui.Click(Ui.Find<Button>(config, "btnViewData"));
                },
                Ui.Expect("Error SonicRecDeviceData 100"),
                () =>
                {
                    Ui.Open<SonicRecAdministration.SonicRecDeviceData>()?.Close();
                    // The step succeeds only once the device data window is gone, so the serial
                    // number request is never clicked while it is open.
                    return Ui.Open<SonicRecAdministration.SonicRecDeviceData>() == null && Ui.Click(Ui.Find<Button>(config, "btnGetNewSerNo"));
                },
                Ui.Expect(""),
                () =>
                {
                    if (!Ui.Find<Button>(config, "btnSend").Visible) return false;
                    Ui.Find<TextBox>(config, "txtSite").Text = "Riverbed";
                    return Ui.Click(Ui.Find<Button>(config, "btnSend"));
                },
                Ui.Expect("Configuration Sent."),
                Ui.Expect("Error Database update Access 100"),
                // A send that the receiver doesn't take writes nothing to the database.
                () =>
                {
                    if (!Ui.Find<Button>(config, "btnSend").Visible) return false;
                    // With the receiver file deleted, the send is expected to fail with a lost
                    // connection, and no database error should follow.
                    File.Delete(sFile);
                    Ui.Find<TextBox>(config, "txtSite").Text = "Bay";
                    return Ui.Click(Ui.Find<Button>(config, "btnSend"));
                },
                Ui.Expect("Error USB Connection Lost!"),
                Ui.Expect("Error SendUsbConfig 100"),
                () =>
                {
                    Assert.Null(Ui.Box());
                    // The configuration form is expected to have closed after the failed send.
                    return Ui.Open<frmSonicConfig>() == null;
                },
            }).ToArray());
            // Factory mode is expected to have asked the receiver for the pressure offsets shown
            // in grpBxPressure.
            Assert.Contains("[P]", File.ReadAllText(sFile + ".sent"));
        }
    }
}
