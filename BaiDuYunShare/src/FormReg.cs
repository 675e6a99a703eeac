using System;
using System.Windows.Forms;
using BaiDuYunShare.Comm;
using BaiDuYunShare.Helper;

namespace BaiDuYunShare
{
    public partial class FormReg : Form
    {
        public FormReg()
        {
            InitializeComponent();
            tb_number.Text = Program.shareCore.GetNumber();
            tb_code.Text = Utils.GetAppConfig("authInfo");
        }

        private void btn_reg_Click(object sender, EventArgs e)
        {
            string code = tb_code.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                MsgBox.MsgBoxShowWarning("请输入注册码", Program.SoftName);
                return;
            }
            Utils.SetAppConfig("authInfo", code);
            if (!CoreInterface.IsReg(Program.shareCore.Decrypt, Program.shareCore.GetNumber))
            {
                MsgBox.MsgBoxShowError("注册码无效，请核对机器码后重新输入", Program.SoftName);
                return;
            }
            MsgBox.MsgBoxShowInfo("注册成功", Program.SoftName);
            DialogResult = DialogResult.OK;
        }
    }
}
