/*
 * Lets the cashier edit the register number, store number and headquarters address kept under the
 * [pos] section of the ini file. On load, each field starts from its ini key, with the value
 * RetailGlobal already holds passed as the default. When the register is online, the drop-downs
 * are also filled with choices fetched from the server. On OK the inputs are trimmed, the store's
 * name part is cut off and the address gets a trailing slash. All three keys are then written
 * before the dialog closes with OK. Enter and Escape are routed through the OK and Cancel buttons.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 系统设置：收银机号、门店、总部地址，存 ini 文件 [pos] posid / branchno / serverurl
    /// </summary>
    public partial class FrmSysSetup : FrmBase
    {
        public FrmSysSetup()
        {
            InitializeComponent();
        }

        #region 事件
        private void FrmSysSetup_Load(object sender, EventArgs e)
        {
            combPosId.Text = Gfunc.GetLocalSysParam("pos", "posid", RetailGlobal.PosId, RetailGlobal.InitFile);
            combBranch.Text = Gfunc.GetLocalSysParam("pos", "branchno", RetailGlobal.StoreNo, RetailGlobal.InitFile);
            txtServerUrl.Text = Gfunc.GetLocalSysParam("pos", "serverurl", RetailGlobal.ServerBll.ServerUrl, RetailGlobal.InitFile);
            // 联网时从后台取收银机与门店列表供选择
            if (ThreadPosOnline.IsOnline)
            {
                // Any failure while fetching either list only shows the message. The fields keep
                // the ini values already put in Text, so the form stays usable when the server
                // calls fail.
                try
                {
                    DataTable dtPos = RetailGlobal.ServerBll.GetPosList();
                    if (dtPos != null && dtPos.Columns.Contains("pos_id"))
                    {
                        foreach (DataRow row in dtPos.Rows)
                        {
                            string posId = row["pos_id"].ToString().Trim();
                            // Register numbers are de-duplicated, so an id already in the list is
                            // not added twice. Store items below are added without this check.
                            if (!combPosId.Items.Contains(posId)) combPosId.Items.Add(posId);
                        }
                    }
                    DataTable dtBranch = RetailGlobal.ServerBll.GetBranchList();
                    if (dtBranch != null && dtBranch.Columns.Contains("branch_no"))
                    {
                        foreach (DataRow row in dtBranch.Rows)
                        {
                            // Each store item becomes "number name", e.g. "001 Main" when a
                            // branch_name column exists, or just "001" without it. btnOk_Click
                            // cuts at the first space, so only "001" is saved.
                            string item = row["branch_no"].ToString().Trim();
                            if (dtBranch.Columns.Contains("branch_name"))
                                item += " " + row["branch_name"].ToString().Trim();
                            combBranch.Items.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                }
            }
            combPosId.Focus();
        }

        private void FrmSysSetup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as handled, then goes through the same validation and save path as
                // clicking OK.
                e.Handled = true;
                btnOk.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string posId = combPosId.Text.Trim();
            // 门店下拉项为“编号 名称”，只存编号
            string branchNo = combBranch.Text.Trim();
            // After Trim the text cannot start with a space, so i is either -1 (no name part, text
            // kept whole) or the end of the number: "001 Main" gives i = 3 and saves "001".
            int i = branchNo.IndexOf(' ');
            if (i > 0) branchNo = branchNo.Substring(0, i);
            string serverUrl = txtServerUrl.Text.Trim();
            if (posId == "" || branchNo == "")
            {
                MessageBox.Show("收银机号和门店编号不能为空。", RetailGlobal.AppTitle);
                return;
            }
            // 地址与服务路径直接相接，须以“/”结尾
            if (serverUrl != "" && !serverUrl.EndsWith("/")) serverUrl += "/";
            // If any write throws, the message is shown and the dialog stays open. Keys written
            // before the failing one keep their new values. A non-empty address such as "host/api"
            // was saved as "host/api/" by the step above, while an empty one stays empty.
            try
            {
                Gfunc.SetLocalSysParam("pos", "posid", posId, RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "branchno", branchNo, RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "serverurl", serverUrl, RetailGlobal.InitFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            // Nothing is copied into RetailGlobal here, so the new values only apply after a
            // restart. Setting DialogResult closes the modal dialog.
            MessageBox.Show("设置已保存，重新启动程序后生效。", RetailGlobal.AppTitle);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
