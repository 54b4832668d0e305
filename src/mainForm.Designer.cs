namespace AutoRecorder
{
    partial class mainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.mainTimer = new System.Windows.Forms.Timer(this.components);
            this.recState = new System.Windows.Forms.Label();
            this.cutsNum = new System.Windows.Forms.Label();
            this.recRestart = new System.Windows.Forms.Button();
            this.cutManual = new System.Windows.Forms.Button();
            this.time = new System.Windows.Forms.Label();
            this.tslValue = new System.Windows.Forms.Label();
            this.manModeButton = new System.Windows.Forms.Button();
            this.settButton = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTimer
            // 
            this.mainTimer.Enabled = true;
            this.mainTimer.Tick += new System.EventHandler(this.mainTtimer_Tick);
            // 
            // recState
            // 
            this.recState.BackColor = System.Drawing.Color.Gray;
            this.recState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.recState.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.recState.Location = new System.Drawing.Point(12, 54);
            this.recState.Name = "recState";
            this.recState.Size = new System.Drawing.Size(130, 50);
            this.recState.TabIndex = 0;
            this.recState.Text = "ID: 0";
            this.recState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cutsNum
            // 
            this.cutsNum.BackColor = System.Drawing.Color.Gray;
            this.cutsNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cutsNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cutsNum.Location = new System.Drawing.Point(12, 114);
            this.cutsNum.Name = "cutsNum";
            this.cutsNum.Size = new System.Drawing.Size(130, 50);
            this.cutsNum.TabIndex = 1;
            this.cutsNum.Text = "CUT: 0";
            this.cutsNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // recRestart
            // 
            this.recRestart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.recRestart.Location = new System.Drawing.Point(152, 54);
            this.recRestart.Name = "recRestart";
            this.recRestart.Size = new System.Drawing.Size(100, 50);
            this.recRestart.TabIndex = 2;
            this.recRestart.Text = "(запись) СТАРТ";
            this.recRestart.UseVisualStyleBackColor = true;
            this.recRestart.Click += new System.EventHandler(this.recRestart_Click);
            // 
            // cutManual
            // 
            this.cutManual.Enabled = false;
            this.cutManual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cutManual.Location = new System.Drawing.Point(152, 114);
            this.cutManual.Name = "cutManual";
            this.cutManual.Size = new System.Drawing.Size(100, 50);
            this.cutManual.TabIndex = 3;
            this.cutManual.Text = "РУЧНОЙ СРЕЗ";
            this.cutManual.UseVisualStyleBackColor = true;
            this.cutManual.Click += new System.EventHandler(this.cutManual_Click);
            // 
            // time
            // 
            this.time.BackColor = System.Drawing.Color.Black;
            this.time.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.time.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.time.ForeColor = System.Drawing.Color.Lime;
            this.time.Location = new System.Drawing.Point(12, 9);
            this.time.Name = "time";
            this.time.Size = new System.Drawing.Size(202, 32);
            this.time.TabIndex = 4;
            this.time.Text = "00:00:00:00";
            this.time.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tslValue
            // 
            this.tslValue.BackColor = System.Drawing.Color.Gray;
            this.tslValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tslValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tslValue.Location = new System.Drawing.Point(12, 176);
            this.tslValue.Name = "tslValue";
            this.tslValue.Size = new System.Drawing.Size(130, 50);
            this.tslValue.TabIndex = 6;
            this.tslValue.Text = "-";
            this.tslValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // manModeButton
            // 
            this.manModeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.manModeButton.Location = new System.Drawing.Point(152, 176);
            this.manModeButton.Name = "manModeButton";
            this.manModeButton.Size = new System.Drawing.Size(100, 50);
            this.manModeButton.TabIndex = 7;
            this.manModeButton.Text = "(режим) АВТОМАТ";
            this.manModeButton.UseVisualStyleBackColor = true;
            this.manModeButton.Click += new System.EventHandler(this.manModeButton_Click);
            // 
            // settButton
            // 
            this.settButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("settButton.BackgroundImage")));
            this.settButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.settButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.settButton.Location = new System.Drawing.Point(220, 9);
            this.settButton.Name = "settButton";
            this.settButton.Size = new System.Drawing.Size(32, 32);
            this.settButton.TabIndex = 5;
            this.settButton.UseVisualStyleBackColor = true;
            this.settButton.Click += new System.EventHandler(this.settButton_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 243);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(263, 22);
            this.statusStrip.TabIndex = 8;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.AutoSize = false;
            this.toolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(248, 17);
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.Text = "...";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 265);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.manModeButton);
            this.Controls.Add(this.tslValue);
            this.Controls.Add(this.settButton);
            this.Controls.Add(this.time);
            this.Controls.Add(this.cutManual);
            this.Controls.Add(this.recRestart);
            this.Controls.Add(this.cutsNum);
            this.Controls.Add(this.recState);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Auto Recorder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer mainTimer;
        private System.Windows.Forms.Label recState;
        private System.Windows.Forms.Label cutsNum;
        private System.Windows.Forms.Button recRestart;
        private System.Windows.Forms.Button cutManual;
        private System.Windows.Forms.Label time;
        private System.Windows.Forms.Button settButton;
        private System.Windows.Forms.Label tslValue;
        private System.Windows.Forms.Button manModeButton;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
    }
}
