namespace RebootManager {
    partial class FrmRebootManager {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRebootManager));
            this.lblRebootStatus = new System.Windows.Forms.Label();
            this.pbrRebootProgress = new System.Windows.Forms.ProgressBar();
            this.btnRebootNow = new System.Windows.Forms.Button();
            this.btnRebootExtend = new System.Windows.Forms.Button();
            this.tmrRebootTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblRebootStatus
            // 
            this.lblRebootStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRebootStatus.Location = new System.Drawing.Point(16, 18);
            this.lblRebootStatus.Name = "lblRebootStatus";
            this.lblRebootStatus.Size = new System.Drawing.Size(320, 36);
            this.lblRebootStatus.TabIndex = 0;
            this.lblRebootStatus.Text = "Reboot Status";
            this.lblRebootStatus.Click += new System.EventHandler(this.lblRebootStatus_Click);
            // 
            // pbrRebootProgress
            // 
            this.pbrRebootProgress.Location = new System.Drawing.Point(16, 60);
            this.pbrRebootProgress.Name = "pbrRebootProgress";
            this.pbrRebootProgress.Size = new System.Drawing.Size(320, 20);
            this.pbrRebootProgress.TabIndex = 1;
            // 
            // btnRebootNow
            // 
            this.btnRebootNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRebootNow.Location = new System.Drawing.Point(40, 105);
            this.btnRebootNow.Name = "btnRebootNow";
            this.btnRebootNow.Size = new System.Drawing.Size(120, 28);
            this.btnRebootNow.TabIndex = 2;
            this.btnRebootNow.Text = "Reboot Now";
            this.btnRebootNow.UseVisualStyleBackColor = true;
            this.btnRebootNow.Click += new System.EventHandler(this.btnRebootNow_Click);
            // 
            // btnRebootExtend
            // 
            this.btnRebootExtend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRebootExtend.Location = new System.Drawing.Point(190, 105);
            this.btnRebootExtend.Name = "btnRebootExtend";
            this.btnRebootExtend.Size = new System.Drawing.Size(120, 28);
            this.btnRebootExtend.TabIndex = 3;
            this.btnRebootExtend.Text = "Extend 10 Minutes";
            this.btnRebootExtend.UseVisualStyleBackColor = true;
            this.btnRebootExtend.Click += new System.EventHandler(this.btnRebootExtend_Click);
            // 
            // tmrRebootTimer
            // 
            this.tmrRebootTimer.Tick += new System.EventHandler(this.tmrRebootTimer_Tick);
            // 
            // FrmRebootManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 152);
            this.Controls.Add(this.btnRebootExtend);
            this.Controls.Add(this.btnRebootNow);
            this.Controls.Add(this.pbrRebootProgress);
            this.Controls.Add(this.lblRebootStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmRebootManager";
            this.Text = "PRIRORIO LANLENOR Reboot Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRebootManager_FormClosing);
            this.Load += new System.EventHandler(this.FrmRebootManager_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblRebootStatus;
        private System.Windows.Forms.ProgressBar pbrRebootProgress;
        private System.Windows.Forms.Button btnRebootNow;
        private System.Windows.Forms.Button btnRebootExtend;
        private System.Windows.Forms.Timer tmrRebootTimer;
    }
}
