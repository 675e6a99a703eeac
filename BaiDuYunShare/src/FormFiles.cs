using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BaiDuYunShare.Comm;
using BaiDuYunShare.Helper;
using BaiDuYunShare.Model;

namespace BaiDuYunShare
{
    public partial class FormFiles : Form
    {
        public FormFiles()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadShares();
        }

        //读取分享记录
        private void LoadShares()
        {
            DataTable table = new DataTable();
            using (var reader = DBHelper.ExecuteReader("select shareId,server_filename as 文件名,path as 路径,shareUrl as 链接,sharePwd as 密码,shareTime as 分享时间 from shareinfo where isShare=1 order by shareId", null))
            {
                table.Load(reader);
            }
            dgv_files.DataSource = table;
            dgv_files.Columns["shareId"].Visible = false;
            dgv_files.AutoResizeColumns();
        }

        private void btn_del_Click(object sender, EventArgs e)
        {
            if (dgv_files.SelectedRows.Count == 0)
            {
                MsgBox.MsgBoxShowInfo("请先选择要删除的记录", Program.SoftName);
                return;
            }
            List<ShareInfo> shares = new List<ShareInfo>();
            foreach (DataGridViewRow row in dgv_files.SelectedRows)
            {
                shares.Add(new ShareInfo() { shareId = Convert.ToInt32(row.Cells["shareId"].Value) });
            }
            DBHelper.BatchDel(shares);
            DBHelper.CompressDB();
            LoadShares();
        }
    }
}
