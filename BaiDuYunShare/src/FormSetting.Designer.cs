namespace BaiDuYunShare
{
    partial class FormSetting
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
            this.label1 = new System.Windows.Forms.Label();
            this.cb_shareType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_shareOrder = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_shareDesc = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_shareTime = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_privateSharePwd = new System.Windows.Forms.TextBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "分享类型：";
            // 
            // cb_shareType
            // 
            this.cb_shareType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_shareType.Location = new System.Drawing.Point(130, 20);
            this.cb_shareType.Name = "cb_shareType";
            this.cb_shareType.Size = new System.Drawing.Size(260, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 56);
            this.label2.Name = "label2";
            this.label2.Text = "排序方式：";
            // 
            // cb_shareOrder
            // 
            this.cb_shareOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_shareOrder.Location = new System.Drawing.Point(130, 52);
            this.cb_shareOrder.Name = "cb_shareOrder";
            this.cb_shareOrder.Size = new System.Drawing.Size(260, 20);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 88);
            this.label3.Name = "label3";
            this.label3.Text = "排序方向：";
            // 
            // cb_shareDesc
            // 
            this.cb_shareDesc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_shareDesc.Location = new System.Drawing.Point(130, 84);
            this.cb_shareDesc.Name = "cb_shareDesc";
            this.cb_shareDesc.Size = new System.Drawing.Size(260, 20);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 120);
            this.label4.Name = "label4";
            this.label4.Text = "有效期：";
            // 
            // cb_shareTime
            // 
            this.cb_shareTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_shareTime.Location = new System.Drawing.Point(130, 116);
            this.cb_shareTime.Name = "cb_shareTime";
            this.cb_shareTime.Size = new System.Drawing.Size(260, 20);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 152);
            this.label5.Name = "label5";
            this.label5.Text = "私密分享提取码：";
            // 
            // tb_privateSharePwd
            // 
            this.tb_privateSharePwd.MaxLength = 4;
            this.tb_privateSharePwd.Location = new System.Drawing.Point(130, 148);
            this.tb_privateSharePwd.Name = "tb_privateSharePwd";
            this.tb_privateSharePwd.Size = new System.Drawing.Size(260, 20);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(315, 185);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(75, 25);
            this.btn_save.Text = "保存";
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // FormSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 230);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_shareType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cb_shareOrder);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cb_shareDesc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cb_shareTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tb_privateSharePwd);
            this.Controls.Add(this.btn_save);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_shareType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cb_shareOrder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cb_shareDesc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cb_shareTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_privateSharePwd;
        private System.Windows.Forms.Button btn_save;
    }
}
