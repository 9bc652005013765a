namespace RalraDor.PitoTime
{
    partial class mainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.inbtn = new RalraDor.PitoTime.control.PitoButton();
            this.outbtn = new RalraDor.PitoTime.control.PitoButton();
            this.datelabel = new System.Windows.Forms.Label();
            this.tmlabel = new System.Windows.Forms.Label();
            this.namelabel = new System.Windows.Forms.Label();
            this.msglabel = new System.Windows.Forms.Label();
            this.namecmb = new System.Windows.Forms.ComboBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // inbtn
            // 
            this.inbtn.Enabled = false;
            this.inbtn.Location = new System.Drawing.Point(40, 138);
            this.inbtn.Name = "inbtn";
            this.inbtn.Size = new System.Drawing.Size(120, 40);
            this.inbtn.TabIndex = 1;
            this.inbtn.Text = "出勤";
            this.inbtn.UseVisualStyleBackColor = true;
            this.inbtn.EnabledChanged += new System.EventHandler(this.btn_EnabledChanged);
            this.inbtn.Click += new System.EventHandler(this.inbtn_Click);
            this.inbtn.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.inbtn.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // outbtn
            // 
            this.outbtn.Enabled = false;
            this.outbtn.Location = new System.Drawing.Point(200, 138);
            this.outbtn.Name = "outbtn";
            this.outbtn.Size = new System.Drawing.Size(120, 40);
            this.outbtn.TabIndex = 2;
            this.outbtn.Text = "退勤";
            this.outbtn.UseVisualStyleBackColor = true;
            this.outbtn.EnabledChanged += new System.EventHandler(this.btn_EnabledChanged);
            this.outbtn.Click += new System.EventHandler(this.outbtn_Click);
            this.outbtn.MouseEnter += new System.EventHandler(this.btn_MouseEnter);
            this.outbtn.MouseLeave += new System.EventHandler(this.btn_MouseLeave);
            // 
            // datelabel
            // 
            this.datelabel.AutoSize = true;
            this.datelabel.Location = new System.Drawing.Point(20, 12);
            this.datelabel.Name = "datelabel";
            this.datelabel.Size = new System.Drawing.Size(0, 12);
            this.datelabel.TabIndex = 3;
            // 
            // tmlabel
            // 
            this.tmlabel.AutoSize = true;
            this.tmlabel.Location = new System.Drawing.Point(20, 38);
            this.tmlabel.Name = "tmlabel";
            this.tmlabel.Size = new System.Drawing.Size(0, 12);
            this.tmlabel.TabIndex = 4;
            // 
            // namelabel
            // 
            this.namelabel.AutoSize = true;
            this.namelabel.Location = new System.Drawing.Point(20, 102);
            this.namelabel.Name = "namelabel";
            this.namelabel.Size = new System.Drawing.Size(29, 12);
            this.namelabel.TabIndex = 5;
            this.namelabel.Text = "名前";
            // 
            // msglabel
            // 
            this.msglabel.Location = new System.Drawing.Point(20, 190);
            this.msglabel.Name = "msglabel";
            this.msglabel.Size = new System.Drawing.Size(320, 48);
            this.msglabel.TabIndex = 6;
            // 
            // namecmb
            // 
            this.namecmb.DisplayMember = "username";
            this.namecmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.namecmb.FormattingEnabled = true;
            this.namecmb.Location = new System.Drawing.Point(80, 98);
            this.namecmb.Name = "namecmb";
            this.namecmb.Size = new System.Drawing.Size(240, 20);
            this.namecmb.TabIndex = 0;
            this.namecmb.SelectedIndexChanged += new System.EventHandler(this.namecmb_SelectedIndexChanged);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 241);
            this.Controls.Add(this.namecmb);
            this.Controls.Add(this.msglabel);
            this.Controls.Add(this.namelabel);
            this.Controls.Add(this.tmlabel);
            this.Controls.Add(this.datelabel);
            this.Controls.Add(this.outbtn);
            this.Controls.Add(this.inbtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "mainForm";
            this.Text = "TimeCard";
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RalraDor.PitoTime.control.PitoButton inbtn;
        private RalraDor.PitoTime.control.PitoButton outbtn;
        private System.Windows.Forms.Label datelabel;
        private System.Windows.Forms.Label tmlabel;
        private System.Windows.Forms.Label namelabel;
        private System.Windows.Forms.Label msglabel;
        private System.Windows.Forms.ComboBox namecmb;
        private System.Windows.Forms.Timer timer;
    }
}
