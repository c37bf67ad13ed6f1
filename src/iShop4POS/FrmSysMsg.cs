/*
 * Shows the head-office messages in a list and the selected message's full text below it. The
 * messages are loaded once on Load, and list positions match _listMsg indexes, so a selected row
 * maps straight to its message. The close button, Enter and Esc all end in btnClose_Click. That
 * handler calls UpdateMailMsgInfo and then returns OK, even if the update fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    /// <summary>
    /// 总部消息（item.db t_sys_mailmsg_info），看过后标记为已读
    /// </summary>
    public partial class FrmSysMsg : FrmBase
    {
        /// <summary>
        /// Starts as an empty list, so if loading throws, the loop below adds nothing and the form
        /// still opens.
        /// </summary>
        private List<t_sys_mailmsg_info> _listMsg = new List<t_sys_mailmsg_info>();

        public FrmSysMsg()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmSysMsg_Load(object sender, EventArgs e)
        {
            try
            {
                _listMsg = RetailGlobal.Bll.GetMailMsgInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            foreach (t_sys_mailmsg_info msg in _listMsg)
            {
                // Each entry shows the send time as yyyy-MM-dd HH:mm, two spaces, then the
                // subject.
                lstMsg.Items.Add(msg.oper_date.ToString("yyyy-MM-dd HH:mm") + "  " + msg.msg_subject);
            }
            if (lstMsg.Items.Count > 0)
            {
                // Selecting the first entry raises SelectedIndexChanged, which fills the detail
                // box without any click.
                lstMsg.SelectedIndex = 0;
            }
            lstMsg.Focus();
        }

        private void lstMsg_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = lstMsg.SelectedIndex;
            // The range check covers -1 when nothing is selected and an index with no matching
            // message; both clear the detail box.
            txtDetail.Text = (i >= 0 && i < _listMsg.Count) ? _listMsg[i].msg_detail : "";
        }

        private void FrmSysMsg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                btnClose.PerformClick();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // 关闭即视为已读
            try
            {
                RetailGlobal.Bll.UpdateMailMsgInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            // Update errors are only reported, and the dialog still closes with OK.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
