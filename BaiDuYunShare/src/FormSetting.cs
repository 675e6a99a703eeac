using System;
using System.Windows.Forms;
using BaiDuYunShare.Comm;
using BaiDuYunShare.Helper;
using BaiDuYunShare.Model;

namespace BaiDuYunShare
{
    public partial class FormSetting : Form
    {
        public FormSetting()
        {
            InitializeComponent();
            Bind(cb_shareType, new string[] { "当前目录下所有文件及文件夹", "当前目录下所有文件", "当前目录下所有文件夹", "当前目录下所有文件及文件夹[含子文件夹]", "当前目录下所有文件[含子文件夹]", "当前目录下所有文件夹[含子文件夹]" }, "ShareType");
            Bind(cb_shareOrder, Enum.GetNames(typeof(ORDERTYPE)), "ShareOrder");
            Bind(cb_shareDesc, Enum.GetNames(typeof(DESCTYPE)), "ShareDesc");
            Bind(cb_shareTime, Enum.GetNames(typeof(TIMETYPE)), "ShareTime");
            tb_privateSharePwd.Text = Utils.GetAppConfig("privateSharePwd");
        }

        //填充选项并选中已保存的值
        private static void Bind(ComboBox comboBox, string[] items, string appKey)
        {
            comboBox.Items.AddRange(items);
            comboBox.SelectedItem = Utils.GetAppConfig(appKey);
            if (comboBox.SelectedIndex < 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            Utils.SetAppConfig("ShareType", cb_shareType.Text);
            Utils.SetAppConfig("ShareOrder", cb_shareOrder.Text);
            Utils.SetAppConfig("ShareDesc", cb_shareDesc.Text);
            Utils.SetAppConfig("ShareTime", cb_shareTime.Text);
            Utils.SetAppConfig("privateSharePwd", tb_privateSharePwd.Text.Trim());
            MsgBox.MsgBoxShowInfo("保存成功", Program.SoftName);
            Close();
        }
    }
}
