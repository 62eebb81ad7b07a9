using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALVEFEN.WinSonicRec.Tests
{
    /// <summary>
    /// Runs the program's main form and plays steps on it from a UI timer, as a user would.
    /// A step returns false while what it waits for is not open yet; a step that opens a modal
    /// dialog returns only when the dialog closes, and the next steps run inside it.
    /// </summary>
    static class Ui
    {
        public static string Dir;

        /// <summary>A fresh working folder, with the receiver file of these lines (none if null).</summary>
        public static string Receiver(params string[] lines)
        {
            Dir = Path.Combine(Path.GetTempPath(), "srtest", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            string sFile = Path.Combine(Dir, "receiver.txt");
            if (lines != null) File.WriteAllLines(sFile, lines);
            // frmLogging loads its speaker icon from a fixed Windows path: a file of that name here.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpeakerIcon.png"),
                Path.Combine(Dir, "c:\\GarvaRio, Inc\\GALVEFEN Trident Receiver\\Graphics\\SpeakerIcon.png"));
            Environment.SetEnvironmentVariable("SIUSBXP_RECEIVER", sFile);
            return sFile;
        }

        /// <summary>The sample receiver in stubs/, with its replies.</summary>
        public static string[] Sample =>
            File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "receiver.txt"));

        public static void Run(Form main, params Func<bool>[] steps)
        {
            int i = 0;
            bool fDone = false;
            Exception failure = null;
            DateTime dtEnd = DateTime.Now.AddSeconds(120);
            List<Timer> timers = new List<Timer>();
            // Mono does not fire a timer again while its tick runs, so each tick arms a new one
            // before its step, which may open a modal dialog.
            void Arm()
            {
                Timer timer = new Timer { Interval = 100 };
                timers.Add(timer);
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    Arm();
                    if (!fDone && i < steps.Length && failure == null)
                    {
                        int k = i++;
                        try { if (!steps[k]()) i--; }
                        catch (Exception ex) { failure = ex; }
                    }
                    // One form a tick, the topmost, so that each modal dialog unwinds first.
                    fDone |= i == steps.Length || failure != null || DateTime.Now > dtEnd;
                    if (fDone)
                        Application.OpenForms.Cast<Form>().LastOrDefault()?.Close();
                };
                timer.Start();
            }
            // Mono's Application.Run can miss a main form closed after a message box, so the
            // messages are pumped here until every form is closed.
            main.Shown += (s, e) => Arm();
            main.Show();
            while (!fDone || Application.OpenForms.Count > 0)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            timers.ForEach(t => t.Dispose());
            if (failure != null) throw new Exception("UI step " + i + " failed", failure);
            Assert.True(i == steps.Length, "UI steps timed out at step " + i);
        }

        public static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault();

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>Steps that pick the stand-in's receiver in Select Receiver, then open a menu item.</summary>
        public static Func<bool>[] Open(Form main, string menu) => new Func<bool>[]
        {
            () => Menu(main, "Select Receiver"),
            OnSelectReceiver(frm => Click(Find<Button>(frm, "cmdOk"))),
            () => Menu(main, menu),
        };

        /// <summary>A step that waits for Select Receiver and then acts on it.</summary>
        public static Func<bool> OnSelectReceiver(Func<frmSelectReceiver, bool> act) =>
            () => Open<frmSelectReceiver>() is frmSelectReceiver frm && act(frm);

        public static bool Click(Button button) { button.PerformClick(); return true; }

        /// <summary>Clicks the menu item of this text, at any depth; a step's true.</summary>
        public static bool Menu(Form form, string text)
        {
            Items(form.MainMenuStrip.Items.Cast<ToolStripItem>()).Single(m => m.Text.Replace("&", "") == text).PerformClick();
            return true;
        }

        /// <summary>These menu items and all the items under them.</summary>
        public static IEnumerable<ToolStripMenuItem> Items(IEnumerable<ToolStripItem> items) =>
            items.OfType<ToolStripMenuItem>().SelectMany(m => new[] { m }.Concat(Items(m.DropDownItems.Cast<ToolStripItem>())));

        /// <summary>A step that waits for the file dialog and opens this file in it, or cancels it if null.</summary>
        public static Func<bool> Pick(string sFile) => () =>
        {
            Form pick = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
            if (pick == null) return false;
            if (sFile != null) pick.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
            return Click(pick.Controls.OfType<Button>().First(b => b.Text == (sFile == null ? "Cancel" : "Open")));
        };

        /// <summary>The text of the open message box, closing it; null while none is open.</summary>
        public static string Box()
        {
            Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return null;
            string sText = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            ((Button[])box.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box))[0].PerformClick();
            return sText;
        }

        /// <summary>A step that waits for a message box and checks how its text starts.</summary>
        public static Func<bool> Expect(string sStart) => () =>
        {
            string sText = Box();
            if (sText == null) return false;
            Assert.StartsWith(sStart, sText);
            return true;
        };
    }
}
