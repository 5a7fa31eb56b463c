namespace WinCloudMusic
{
    partial class frmNetSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.chkDoubleNetCard = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNetCardIP1 = new System.Windows.Forms.TextBox();
            this.txtNetCardIP2 = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkDoubleNetCard
            // 
            this.chkDoubleNetCard.AutoSize = true;
            this.chkDoubleNetCard.Location = new System.Drawing.Point(20, 20);
            this.chkDoubleNetCard.Name = "chkDoubleNetCard";
            this.chkDoubleNetCard.TabIndex = 0;
            this.chkDoubleNetCard.Text = "使用双网卡";
            this.chkDoubleNetCard.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 58);
            this.label1.Name = "label1";
            this.label1.Text = "外网卡IP：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 93);
            this.label2.Name = "label2";
            this.label2.Text = "内网卡IP：";
            // 
            // txtNetCardIP1
            // 
            this.txtNetCardIP1.Location = new System.Drawing.Point(100, 55);
            this.txtNetCardIP1.Name = "txtNetCardIP1";
            this.txtNetCardIP1.Size = new System.Drawing.Size(160, 21);
            this.txtNetCardIP1.TabIndex = 1;
            // 
            // txtNetCardIP2
            // 
            this.txtNetCardIP2.Location = new System.Drawing.Point(100, 90);
            this.txtNetCardIP2.Name = "txtNetCardIP2";
            this.txtNetCardIP2.Size = new System.Drawing.Size(160, 21);
            this.txtNetCardIP2.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(60, 130);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "保 存";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(160, 130);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmNetSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 175);
            this.Controls.Add(this.chkDoubleNetCard);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNetCardIP1);
            this.Controls.Add(this.txtNetCardIP2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNetSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "网络设置";
            this.Load += new System.EventHandler(this.frmNetSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkDoubleNetCard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNetCardIP1;
        private System.Windows.Forms.TextBox txtNetCardIP2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
