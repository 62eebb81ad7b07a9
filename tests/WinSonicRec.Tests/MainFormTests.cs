/*
 * Drives the main receiver window through chains of UI steps and checks what it shows, connects
 * and writes. Each test first sets up receiver data with Ui.Receiver, either none or the Ui.Sample
 * lines. It then builds a frmMainWinSonicRec and passes it to Ui.Run with a list of Func<bool>
 * steps. Assert calls inside a step fail the test. The diagnostics tests also read the log file
 * and the record of sent commands once Ui.Run has returned.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALVEFEN.WinSonicRec.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void Start_ShowsMainWindow()
        {
            // Null receiver data means no device is offered, so this test only checks that the
            // window becomes visible and that its title contains the expected text.
            Ui.Receiver(null);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            Ui.Run(main, () => main.Visible && main.Text.Contains("Trident Receiver"));
        }

        [Fact]
        public void SelectReceiver_ListsStandInDevice_AndKeepsTheChoice()
        {
            // With the sample data exactly one device, SR18042, is listed. After OK the main form
            // must be connected to it, with selected index 0.
            Ui.Receiver(Ui.Sample);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            Ui.Run(main,
                () => Ui.Menu(main, "Select Receiver"),
                Ui.OnSelectReceiver(frm =>
                {
                    Assert.Equal(new[] { "SR18042" }, frm.comboBox_Device.Items.Cast<object>().Select(o => o.ToString()));
                    return Ui.Click(Ui.Find<Button>(frm, "cmdOk"));
                }),
                () => main.fConnected && main.UsbDevice.sDeviceId == "SR18042" && main.UsbDevice.uiSelectedDeviceIdx == 0);
        }

        [Fact]
        public void SelectReceiver_NoReceiverFile_ListsNone()
        {
            Ui.Receiver(null);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            Ui.Run(main,
                () => Ui.Menu(main, "Select Receiver"),
                Ui.OnSelectReceiver(frm =>
                {
                    // With no receiver data the device list must be empty; Cancel must then leave
                    // the main form disconnected.
                    Assert.Empty(frm.comboBox_Device.Items);
                    return Ui.Click(Ui.Find<Button>(frm, "cmdCancel"));
                }),
                () => !main.fConnected,
                // OK with no receiver listed connects nothing either.
                () => Ui.Menu(main, "Select Receiver"),
                Ui.OnSelectReceiver(frm => Ui.Click(Ui.Find<Button>(frm, "cmdOk"))),
                () =>
                {
                    // This returns false while the select dialog is still open, so the connection
                    // state is only asserted after the dialog has closed.
                    if (Ui.Open<frmSelectReceiver>() != null) return false;
                    Assert.False(main.fConnected);
                    return true;
                });
        }

        [Fact]
        public void Diagnostics_ShowsTheReceiverReport_AndAppendsItToTheLog()
        {
            // sFile is the path of the receiver data. The commands sent to the receiver are
            // recorded beside it in sFile + ".sent".
            string sFile = Ui.Receiver(Ui.Sample);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            // diag is set in the first step so the later steps and asserts can reach the same
            // dialog instance.
            frmDiagnostics diag = null;
            Ui.Run(main, Ui.Open(main, "Diagnostics").Concat(new System.Func<bool>[]
            {
                () => (diag = Ui.Open<frmDiagnostics>()) != null && Ui.Click(diag.cmdGet),
                Ui.Expect("Diagnostics Received."),
                () =>
                {
                    Assert.Equal("18042", Ui.Find<TextBox>(diag, "txtSerNum").Text);
                    Assert.Equal("0000001234", Ui.Find<Label>(diag, "lblTotNumDets").Text);
                    Assert.Equal("00012", Ui.Find<Label>(diag, "lblNumDetsThisHr").Text);
                    Assert.Equal("12/01/26 08:00:00", Ui.Find<Label>(diag, "lblDateTimePwrUp").Text);
                    // The double space between date and time is part of the expected label text
                    // and must match exactly.
                    Assert.Equal("12/14/26  23:45:01", Ui.Find<Label>(diag, "lblCurrDateTime").Text);
                    Assert.Equal("18", Ui.Find<Label>(diag, "lblBattUsage").Text);
                    Assert.Equal("1013.25", Ui.Find<Label>(diag, "lblPress").Text);
                    Assert.Equal("12.34", Ui.Find<Label>(diag, "lblTemp").Text);
                    Assert.Equal("A69-12345", Ui.Find<Label>(diag, "lblTagID").Text);
                    Assert.Equal("Function Normal - 1", Ui.Find<ListBox>(diag, "listBxErrs").Items[0]);
                    return Ui.Click(diag.cmdCancel);
                },
            }).ToArray());
            // The log is read after Ui.Run returns, so it must already hold the report that was
            // added when the diagnostics were received.
            string sLog = File.ReadAllText(frmMainWinSonicRec.csDiagLogFile);
            Assert.Contains("Receiver #:                         18042", sLog);
            Assert.Contains("Error List: 1 - Function Normal - 1", sLog);
            Assert.Contains("Tag Code:            A69-12345", sLog);
            // The sent-command record must begin with these three commands, in this order.
            Assert.StartsWith("[N][V][D]", File.ReadAllText(sFile + ".sent"));
        }

        [Fact]
        public void Diagnostics_WithoutAStatisticsReply_ReportsTheFailure()
        {
            // Dropping the sample lines that start with "V " removes the statistics reply. The
            // request must then report Error GetUsb 200 instead of Diagnostics Received.
            Ui.Receiver(Ui.Sample.Where(l => !l.StartsWith("V ")).ToArray());
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            Ui.Run(main, Ui.Open(main, "Diagnostics").Concat(new System.Func<bool>[]
            {
                () => Ui.Open<frmDiagnostics>() is frmDiagnostics d && Ui.Click(d.cmdGet),
                Ui.Expect("Error GetUsb 200"),
            }).ToArray());
        }

        [Fact]
        public void About_ShowsTitleVersionAndCopyright()
        {
            Ui.Receiver(null);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            Ui.Run(main,
                () => Ui.Menu(main, "About"),
                () =>
                {
                    // The About form is looked up by its Name among the open forms, taking the
                    // most recent one. The step returns false until that form exists.
                    Form about = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == "frmAbout");
                    if (about == null) return false;
                    Assert.Equal("GALVEFEN Trident Receiver SR Series", Ui.Find<Label>(about, "lblAppName").Text);
                    // The version text is compared exactly, so changing the assembly version also
                    // means changing this expected value.
                    Assert.Equal("Version 1.0.0.0", Ui.Find<Label>(about, "lblVersion").Text);
                    Assert.Contains("Copyright", Ui.Find<Label>(about, "lblCopyright").Text);
                    return true;
                });
        }
    }
}
