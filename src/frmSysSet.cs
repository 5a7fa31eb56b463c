/*
 * Edits the dongle account's profile and password through a remote service. The constructor keeps
 * the server, port and dongle credentials. Each action builds a fresh TcpSend with CreateSocket
 * and posts DogParam's credential string, plus any URL-escaped fields, to a WDogUser.svc path on
 * that server. Loading fills the three profile boxes, and saving or changing the password shows
 * either a success text or the TcpSend error message. A successful password change replaces the
 * stored password, so later requests from this form send the new one.
 */
using System;
using System.Windows.Forms;

namespace WinCloudMusic
{
    /// <summary>
    /// 系统设置：加密狗用户的资料与密码管理
    /// </summary>
    public partial class frmSysSet : Form
    {
        private string strServer = string.Empty;
        private string strPort = string.Empty;
        private string strDogNo = string.Empty;
        private string strDogUser = string.Empty;
        private string strDogPass = string.Empty;

        public frmSysSet(string _strServer, string _strPort, string _strDogNo, string _strDogUser, string _strDogPass)
        {
            InitializeComponent();
            strServer = _strServer;
            strPort = _strPort;
            strDogNo = _strDogNo;
            strDogUser = _strDogUser;
            strDogPass = _strDogPass;
        }

        /// <summary>
        /// 加密狗用户管理服务器的通讯
        /// </summary>
        private TcpSend CreateSocket()
        {
            // strPort must hold an integer, or int.Parse throws before any request is made; this
            // runs again for every action.
            return new TcpSend(strServer, int.Parse(strPort), strDogNo, strDogUser, strDogPass);
        }

        /// <summary>
        /// 加密狗用户的请求参数
        /// </summary>
        private string DogParam()
        {
            // Leading fields of every request; callers append further &name=value pairs to it.
            return "sUDongle=" + strDogNo + "&sUAccount=" + strDogUser + "&sUPassword=" + strDogPass;
        }

        //读取用户信息
        private void frmSysSet_Load(object sender, EventArgs e)
        {
            TcpSend userSocket = CreateSocket();
            // The three boxes are then filled from fields that the TcpSend object holds after this
            // call.
            userSocket.QueryUserInfo("http://" + strServer + "/WDogUser.svc/QueryUserInfo", DogParam());
            txtGuestName.Text = userSocket.strGuestName;
            txtTelePhone.Text = userSocket.strTelePhone;
            txtAddress.Text = userSocket.strAddress;
        }

        //保存用户信息
        private void btnSave_Click(object sender, EventArgs e)
        {
            TcpSend userSocket = CreateSocket();
            // Values are trimmed and escaped, so an & or = typed in a box stays inside its field.
            string strParam = DogParam() + "&sGuestName=" + Uri.EscapeDataString(txtGuestName.Text.Trim())
                + "&sTelePhone=" + Uri.EscapeDataString(txtTelePhone.Text.Trim())
                + "&sAddress=" + Uri.EscapeDataString(txtAddress.Text.Trim());
            if (userSocket.ModifyUserInfo("http://" + strServer + "/WDogUser.svc/ModifyUserInfo", strParam))
            {
                MessageBox.Show("用户信息修改成功!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(userSocket.errormessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //修改密码
        private void btnModifyPass_Click(object sender, EventArgs e)
        {
            // The three checks run in order, and each one shows its message and returns before any
            // request is built. The old password is compared with the one given to the
            // constructor, or with the one last set here.
            if (txtOldPass.Text.Trim() != strDogPass)
            {
                MessageBox.Show("原密码不正确!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (string.IsNullOrEmpty(txtNewPass.Text.Trim()))
            {
                MessageBox.Show("请输入新密码!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (txtNewPass.Text.Trim() != txtNewPass2.Text.Trim())
            {
                MessageBox.Show("两次输入的新密码不一致!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            TcpSend userSocket = CreateSocket();
            string strParam = DogParam() + "&sNewPassword=" + Uri.EscapeDataString(txtNewPass.Text.Trim());
            if (userSocket.ModifyPassword("http://" + strServer + "/WDogUser.svc/ModifyPassword", strParam))
            {
                // Keeping the new value makes the next DogParam and the next old-password check
                // use it. For example, after changing 123456 to 654321, the old-password box must
                // hold 654321.
                strDogPass = txtNewPass.Text.Trim();
                MessageBox.Show("密码修改成功!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(userSocket.errormessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
