namespace BaiDuYunShare
{
    partial class FormHelp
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
            this.tb_help = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tb_help
            // 
            this.tb_help.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_help.Multiline = true;
            this.tb_help.Name = "tb_help";
            this.tb_help.ReadOnly = true;
            this.tb_help.Text = "使用方法：\r\n" +
                "1. 在程序内的网盘页面中登录百度网盘。\r\n" +
                "2. 从“全部文件”进入需要分享的文件夹；只分享其中几项时，勾选这几项。\r\n" +
                "3. 在“参数设置”中选择分享类型（当前目录或含子文件夹，文件和/或文件夹）、排序方式、排序方向、有效期和私密分享提取码（为空时随机生成）。\r\n" +
                "4. 点击“公开分享”或“私密分享”，程序列出文件夹中的文件并逐个创建分享链接；点击“停止分享”可随时停止。\r\n" +
                "5. 在“分享记录”中查看分享链接和提取码，可删除选中的记录。\r\n" +
                "未注册/已过期用户每次只能分享三条，请点击“程序未激活”注册。";
            // 
            // FormHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 240);
            this.Controls.Add(this.tb_help);
            this.Name = "FormHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "帮助";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tb_help;
    }
}
