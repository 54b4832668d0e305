namespace AutoRecorder
{
    partial class settForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.mainRECText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pathRECText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pathCUTText = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.deltaInNum = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.deltaOutNum = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.udpPortNum = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.umdText = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.debonceTimeNum = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.log_limitNum = new System.Windows.Forms.NumericUpDown();
            this.schedulEnableCheck = new System.Windows.Forms.CheckBox();
            this.schedGrid = new System.Windows.Forms.DataGridView();
            this.timeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.actionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.deltaInNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deltaOutNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udpPortNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.debonceTimeNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.log_limitNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Параметры записи ffmpeg64";
            // 
            // mainRECText
            // 
            this.mainRECText.Location = new System.Drawing.Point(12, 28);
            this.mainRECText.Multiline = true;
            this.mainRECText.Name = "mainRECText";
            this.mainRECText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mainRECText.Size = new System.Drawing.Size(416, 60);
            this.mainRECText.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Папка записи";
            // 
            // pathRECText
            // 
            this.pathRECText.Location = new System.Drawing.Point(180, 100);
            this.pathRECText.Name = "pathRECText";
            this.pathRECText.Size = new System.Drawing.Size(248, 20);
            this.pathRECText.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 131);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Папка срезов";
            // 
            // pathCUTText
            // 
            this.pathCUTText.Location = new System.Drawing.Point(180, 128);
            this.pathCUTText.Name = "pathCUTText";
            this.pathCUTText.Size = new System.Drawing.Size(248, 20);
            this.pathCUTText.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Дельта начала, мс";
            // 
            // deltaInNum
            // 
            this.deltaInNum.Location = new System.Drawing.Point(180, 156);
            this.deltaInNum.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this.deltaInNum.Minimum = new decimal(new int[] {
            3600000,
            0,
            0,
            -2147483648});
            this.deltaInNum.Name = "deltaInNum";
            this.deltaInNum.Size = new System.Drawing.Size(100, 20);
            this.deltaInNum.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 187);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Дельта конца, мс";
            // 
            // deltaOutNum
            // 
            this.deltaOutNum.Location = new System.Drawing.Point(180, 184);
            this.deltaOutNum.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this.deltaOutNum.Minimum = new decimal(new int[] {
            3600000,
            0,
            0,
            -2147483648});
            this.deltaOutNum.Name = "deltaOutNum";
            this.deltaOutNum.Size = new System.Drawing.Size(100, 20);
            this.deltaOutNum.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 215);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "UDP порт";
            // 
            // udpPortNum
            // 
            this.udpPortNum.Location = new System.Drawing.Point(180, 212);
            this.udpPortNum.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udpPortNum.Name = "udpPortNum";
            this.udpPortNum.Size = new System.Drawing.Size(100, 20);
            this.udpPortNum.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 243);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Метки UMD (через запятую)";
            // 
            // umdText
            // 
            this.umdText.Location = new System.Drawing.Point(180, 240);
            this.umdText.Name = "umdText";
            this.umdText.Size = new System.Drawing.Size(248, 20);
            this.umdText.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 271);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Антидребезг, мс";
            // 
            // debonceTimeNum
            // 
            this.debonceTimeNum.Location = new System.Drawing.Point(180, 268);
            this.debonceTimeNum.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this.debonceTimeNum.Name = "debonceTimeNum";
            this.debonceTimeNum.Size = new System.Drawing.Size(100, 20);
            this.debonceTimeNum.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 299);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(150, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Лимит логов, байт (0 - нет)";
            // 
            // log_limitNum
            // 
            this.log_limitNum.Location = new System.Drawing.Point(180, 296);
            this.log_limitNum.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.log_limitNum.Name = "log_limitNum";
            this.log_limitNum.Size = new System.Drawing.Size(100, 20);
            this.log_limitNum.TabIndex = 17;
            // 
            // schedulEnableCheck
            // 
            this.schedulEnableCheck.AutoSize = true;
            this.schedulEnableCheck.Location = new System.Drawing.Point(12, 326);
            this.schedulEnableCheck.Name = "schedulEnableCheck";
            this.schedulEnableCheck.Size = new System.Drawing.Size(150, 17);
            this.schedulEnableCheck.TabIndex = 18;
            this.schedulEnableCheck.Text = "Расписание включено";
            this.schedulEnableCheck.UseVisualStyleBackColor = true;
            // 
            // schedGrid
            // 
            this.schedGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.schedGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.timeColumn,
            this.actionColumn});
            this.schedGrid.Location = new System.Drawing.Point(12, 352);
            this.schedGrid.Name = "schedGrid";
            this.schedGrid.RowHeadersWidth = 24;
            this.schedGrid.Size = new System.Drawing.Size(416, 150);
            this.schedGrid.TabIndex = 19;
            // 
            // timeColumn
            // 
            this.timeColumn.HeaderText = "Время (ЧЧ:ММ:СС)";
            this.timeColumn.Name = "timeColumn";
            this.timeColumn.Width = 180;
            // 
            // actionColumn
            // 
            this.actionColumn.HeaderText = "Действие";
            this.actionColumn.Name = "actionColumn";
            this.actionColumn.Width = 205;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(272, 512);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 20;
            this.saveButton.Text = "Сохранить";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(353, 512);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 21;
            this.cancelButton.Text = "Отмена";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // settForm
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(440, 547);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.schedGrid);
            this.Controls.Add(this.schedulEnableCheck);
            this.Controls.Add(this.log_limitNum);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.debonceTimeNum);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.umdText);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.udpPortNum);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.deltaOutNum);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.deltaInNum);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pathCUTText);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pathRECText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mainRECText);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "settForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            ((System.ComponentModel.ISupportInitialize)(this.deltaInNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deltaOutNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udpPortNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.debonceTimeNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.log_limitNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schedGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mainRECText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox pathRECText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox pathCUTText;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown deltaInNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown deltaOutNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown udpPortNum;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox umdText;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown debonceTimeNum;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown log_limitNum;
        private System.Windows.Forms.CheckBox schedulEnableCheck;
        private System.Windows.Forms.DataGridView schedGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn actionColumn;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
