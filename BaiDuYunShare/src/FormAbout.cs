using System.Windows.Forms;

namespace BaiDuYunShare
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            lb_name.Text = Program.SoftName;
            lb_version.Text = "版本：" + Application.ProductVersion;
        }
    }
}
