using System.IO;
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
            string sFile = Ui.Receiver(Ui.Sample);
            frmMainWinSonicRec main = new frmMainWinSonicRec();
            frmSonicConfig config = null;
            Ui.Run(main, Ui.Open(main, "Configure Receiver").Concat(new System.Func<bool>[]
            {
                Ui.Expect("Configuration Received."),
                () =>
                {
                    config = Ui.Open<frmSonicConfig>();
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
            Assert.Contains("[c]", sSent);
        }
    }
}
