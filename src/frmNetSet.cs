/*
 * Edits the dual network card setting and the two card IP addresses kept in XMLSelectDisk.xml
 * beside the executable.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace WinCloudMusic
{
    /// <summary>
    /// 网络设置：双网卡及两块网卡的IP，保存在XMLSelectDisk.xml中
    /// </summary>
    public partial class frmNetSet : Form
    {
        /// <summary>
        /// It is loaded in frmNetSet_Load and saved back in btnOk_Click, so the whole file is
        /// rewritten with its other nodes as they were.
        /// </summary>
        private XmlDocument xml = new XmlDocument();

        public frmNetSet()
        {
            InitializeComponent();
        }

        private void frmNetSet_Load(object sender, EventArgs e)
        {
            xml.Load(Application.StartupPath + "\\XMLSelectDisk.xml");
            // The box is checked only when HasDoubleNetCard holds 1 after trimming.
            chkDoubleNetCard.Checked = xml.SelectSingleNode("config//HasDoubleNetCard").InnerXml.Trim() == "1";
            txtNetCardIP1.Text = xml.SelectSingleNode("config//NetCardIP1").InnerXml;
            txtNetCardIP2.Text = xml.SelectSingleNode("config//NetCardIP2").InnerXml;
        }

        //保存网络设置
        private void btnOk_Click(object sender, EventArgs e)
        {
            xml.SelectSingleNode("config//HasDoubleNetCard").InnerXml = chkDoubleNetCard.Checked ? "1" : "0";
            // The InnerText setter escapes characters such as < and &, so the typed IP is stored
            // as plain text.
            xml.SelectSingleNode("config//NetCardIP1").InnerText = txtNetCardIP1.Text.Trim();
            xml.SelectSingleNode("config//NetCardIP2").InnerText = txtNetCardIP2.Text.Trim();
            xml.Save(Application.StartupPath + "\\XMLSelectDisk.xml");//将更改保存
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
