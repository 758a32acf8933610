/*
 * Shows a countdown dialog before a system reboot. A one-second timer takes a second off the
 * remaining delay, advances the progress bar and rewrites the status label. When minutes and
 * seconds reach zero, the timer stops itself and calls Reboot.RebootNow. The user can reboot at
 * once or add 600 seconds up to five times, and the user cannot close the window, so the countdown
 * keeps running.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace RebootManager {
    public partial class FrmRebootManager : Form {

        /// <summary>
        /// Remaining time before reboot: it starts at 600 seconds, drops one second per tick and
        /// grows by rebootExtend per extension.
        /// </summary>
        private TimeSpan rebootDelay;
        private int rebootExtend;
        /// <summary>
        /// Extensions left; the extend button is disabled when it reaches zero, which allows five
        /// clicks.
        /// </summary>
        private int maxExtends;
        private string rebootStatus;

        public FrmRebootManager() {
            InitializeComponent();
            maxExtends = 5;
            rebootExtend = 600;
            rebootDelay = new TimeSpan(0, 0, 0, 600);
            // Placeholders take hours, minutes and seconds of rebootDelay, in that order.
            rebootStatus = "Reboot will start in {0} hours {1} minutes and {2} seconds.";
            lblRebootStatus.Text = string.Format(rebootStatus, rebootDelay.Hours, rebootDelay.Minutes, rebootDelay.Seconds);
            tmrRebootTimer.Enabled = true;
            tmrRebootTimer.Interval = 1000;
            // Maximum is 600 and Step is 1, so one PerformStep per tick fills the bar just as the
            // countdown hits zero.
            pbrRebootProgress.Maximum = (int)rebootDelay.TotalSeconds;
            pbrRebootProgress.Step = 1;
        }

        private void btnRebootNow_Click(object sender, EventArgs e) {
            Reboot reboot = new Reboot();
            reboot.RebootNow();
        }

        private void FrmRebootManager_Load(object sender, EventArgs e) {

        }

        private void btnRebootExtend_Click(object sender, EventArgs e) {
            maxExtends--;
            // Example: with 120 seconds left, a click gives 720 seconds and raises Maximum by 600,
            // so bar value plus remaining seconds still equals Maximum.
            rebootDelay = rebootDelay.Add(new TimeSpan(0, 0, 0, rebootExtend));
            pbrRebootProgress.Maximum = pbrRebootProgress.Maximum + rebootExtend;
            if (maxExtends == 0) {
                btnRebootExtend.Enabled = false;
            }
        }

        private void tmrRebootTimer_Tick(object sender, EventArgs e) {
            if (sender == tmrRebootTimer) {
                rebootDelay = rebootDelay.Subtract(new TimeSpan(0, 0, 0, 1));
                pbrRebootProgress.PerformStep();
                lblRebootStatus.Text = string.Format(rebootStatus, rebootDelay.Hours, rebootDelay.Minutes, rebootDelay.Seconds);
            }
            if (rebootDelay.Minutes == 0 && rebootDelay.Seconds == 0) {
                // The timer is stopped first so no later tick repeats the shutdown call.
                tmrRebootTimer.Enabled = false;
                Reboot reboot = new Reboot();
                reboot.RebootNow();
            }
        }

        private void FrmRebootManager_FormClosing(object sender, FormClosingEventArgs e) {
            // Only user-initiated closes are cancelled; the close caused by Application.Exit in
            // RebootNow still goes through.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
        }

        private void lblRebootStatus_Click(object sender, EventArgs e) {

        }
    }
}
