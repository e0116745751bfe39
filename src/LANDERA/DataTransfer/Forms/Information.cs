using System.Windows.Forms;

namespace LANDERA.DataTransfer.Forms
{
    public partial class Information : Form
    {
        public Information()
        {
            InitializeComponent();
            // info.rtf wird vom Setup neben dem Programm installiert.
            rtb_Info.LoadFile(@".\info.rtf", RichTextBoxStreamType.RichText);
        }
    }
}
