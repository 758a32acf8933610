/*
 * Tests the reboot countdown form by reading its private fields through reflection and calling its
 * private tmrRebootTimer_Tick handler directly, so each call stands for one elapsed second without
 * waiting on the real timer. The reboot itself is seen only as the line the System.Management stub
 * writes to standard output, which Capture collects by pointing Console.Out at a StringWriter
 * while an action runs. Most tests build a form in a using block; the last one runs a full message
 * loop on its own thread and waits for the program to end itself.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RebootManager.Tests {
    public class FrmRebootManagerTests {
        private const string Request = "Win32Shutdown Flags=6 Reserved=0";

        /// <summary>
        /// GetField gives null for a name that does not match a private instance field, and
        /// GetValue on that null then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(FrmRebootManager form, string name) {
            return (T)typeof(FrmRebootManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// The real timer is passed as sender, as the Windows Forms timer would pass it.
        /// </summary>
        private static void Tick(FrmRebootManager form) {
            typeof(FrmRebootManager).GetMethod("tmrRebootTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { Field<Timer>(form, "tmrRebootTimer"), EventArgs.Empty });
        }

        private static string Capture(Action action) {
            var stdout = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try {
                action();
            } finally {
                // Restored in finally, so an exception from the action cannot leave later tests
                // writing into this StringWriter.
                Console.SetOut(stdout);
            }
            return output.ToString();
        }

        [Fact]
        public void OpensWithTenMinutesToGo() {
            using (var form = new FrmRebootManager()) {
                Assert.Equal("Reboot will start in 0 hours 10 minutes and 0 seconds.", Field<Label>(form, "lblRebootStatus").Text);
                Assert.Equal(600, Field<ProgressBar>(form, "pbrRebootProgress").Maximum);
            }
        }

        [Fact]
        public void TickTakesOneSecondOff() {
            using (var form = new FrmRebootManager()) {
                Tick(form);
                Assert.Equal("Reboot will start in 0 hours 9 minutes and 59 seconds.", Field<Label>(form, "lblRebootStatus").Text);
                Assert.Equal(1, Field<ProgressBar>(form, "pbrRebootProgress").Value);
            }
        }

        [Fact]
        public void ExtendAddsTenMinutesFiveTimesOnly() {
            using (var form = new FrmRebootManager()) {
                // PerformClick only clicks a button that can be selected, which needs the form to
                // be shown.
                form.Show();
                var extend = Field<Button>(form, "btnRebootExtend");
                for (int i = 0; i < 5; i++) {
                    Assert.True(extend.Enabled);
                    extend.PerformClick();
                }
                Assert.False(extend.Enabled);
                // Worked: 600 seconds plus five extensions of 600 gives 3600; one tick leaves 3599
                // seconds, shown as 0 hours 59 minutes and 59 seconds.
                Assert.Equal(3600, Field<ProgressBar>(form, "pbrRebootProgress").Maximum);
                Tick(form);
                Assert.Equal("Reboot will start in 0 hours 59 minutes and 59 seconds.", Field<Label>(form, "lblRebootStatus").Text);
            }
        }

        [Fact]
        public void UserCannotCloseTheWindow() {
            using (var form = new FrmRebootManager()) {
                form.Show();
                // The form is expected to cancel its own closing, so it is still visible
                // afterwards.
                form.Close();
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void CountdownAtZeroStopsAndReboots() {
            using (var form = new FrmRebootManager()) {
                // One second left, so the next tick brings the countdown to zero.
                typeof(FrmRebootManager).GetField("rebootDelay", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, TimeSpan.FromSeconds(1));
                Assert.Contains(Request, Capture(() => Tick(form)));
                Assert.False(Field<Timer>(form, "tmrRebootTimer").Enabled);
            }
        }

        [Fact]
        public void RebootNowSendsTheRequestAndEndsTheProgram() {
            string output = null;
            // Application.Run returns only when the form ends the loop, so Join returning false
            // after 30 seconds means the button did not end the program.
            var program = new System.Threading.Thread(() => output = Capture(() => {
                var form = new FrmRebootManager();
                // Clicked from Shown so that the form is already visible and the button can be
                // selected.
                form.Shown += (sender, e) => Field<Button>(form, "btnRebootNow").PerformClick();
                Application.Run(form);
            }));
            program.Start();
            Assert.True(program.Join(30000));
            Assert.Contains(Request, output);
        }
    }
}
