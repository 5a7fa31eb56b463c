/*
 * Sends a feedback message typed by the user through TcpSend, using the server, port and account
 * values given to the constructor. It then shows either a success note or the error text in a
 * message box.
 */
using System;
using System.Windows.Forms;

namespace WinCloudMusic
{
    /// <summary>
    /// 信息反馈：把客户的留言发送到云服务器
    /// </summary>
    public partial class frmGuestMsg : Form
    {
        private string strServer = string.Empty;
        private string strPort = string.Empty;
        private string strDogNo = string.Empty;
        private string strDogUser = string.Empty;
        private string strDogPass = string.Empty;

        public frmGuestMsg(string _strServer, string _strPort, string _strDogNo, string _strDogUser, string _strDogPass, string _strLocalSongDownLoadPath)
        {
            InitializeComponent();
            strServer = _strServer;
            strPort = _strPort;
            strDogNo = _strDogNo;
            strDogUser = _strDogUser;
            strDogPass = _strDogPass;
        }

        //发送反馈信息
        private void btnSend_Click(object sender, EventArgs e)
        {
            // A message that is empty or only whitespace is refused before any network call.
            if (string.IsNullOrEmpty(txtMsg.Text.Trim()))
            {
                MessageBox.Show("请输入反馈信息!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            TcpSend msgSocket = new TcpSend(strServer, int.Parse(strPort), strDogNo, strDogUser, strDogPass);
            // The message is percent-encoded so characters such as & and = stay inside the
            // sMessage value; for example, a&b is sent as a%26b.
            string strParam = "sUDongle=" + strDogNo + "&sUAccount=" + strDogUser + "&sMessage=" + Uri.EscapeDataString(txtMsg.Text.Trim());
            if (msgSocket.SendGuestMsg("http://" + strServer + "/WGuestMsg.svc/SendGuestMsg", strParam))
            {
                // The text is cleared only after a successful send, so a failed message stays in
                // the box for another try.
                txtMsg.Text = string.Empty;
                MessageBox.Show("信息发送成功，谢谢您的反馈!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(msgSocket.errormessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
