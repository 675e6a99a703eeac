using System.Windows.Forms;

namespace BaiDuYunShare
{
    public partial class FormHelp : Form
    {
        public FormHelp()
        {
            InitializeComponent();
        }
    }
}
