/*
 * Picks a replacement store number from the stock list of RetailGlobal.BranchNo and exposes it
 * through StockNO. Load shows the current RetailGlobal.StoreNo entry read-only and fills the
 * drop-down with the other entries; the OK handler asks for confirmation before storing the
 * choice. The cancel button closes the dialog with Cancel through its designer setting and leaves
 * StockNO empty.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace iShop4POS
{
    public partial class FrmStockSelect : FrmBase
    {
        public FrmStockSelect()
        {
            InitializeComponent();
        }

        private void FrmStockSelect_Load(object sender, EventArgs e)
        {
            this.Text = RetailGlobal.AppTitle;
            // A null or empty list leaves both controls blank, and the OK handler then reports
            // that nothing can be chosen.
            DataTable dtStockResult = RetailGlobal.Bll.GetStockList(RetailGlobal.BranchNo); ;
            if (dtStockResult != null && dtStockResult.Rows.Count>0)
            {
                //当前仓库
                DataRow[] drs = dtStockResult.Select(string.Format(" branch_no='{0}' ",
                    RetailGlobal.StoreNo));
                // The current entry is the row whose branch_no equals StoreNo; with no match the
                // text box stays empty.
                if (drs != null && drs.Length > 0)
                {
                    txtNowStock.Text = string.Format("[{0}]{1}", RetailGlobal.StoreNo,
                        drs[0]["branch_name"].ToString());
                }

                //除去当前交易仓库
                DataRow[] changeStock = dtStockResult.Select(string.Format(" branch_no<>'{0}' and branch_no<>'{1}' ",
                    RetailGlobal.StoreNo,RetailGlobal.BranchNo));
                if (changeStock != null && changeStock.Length>0)
                {
                    // Rows exclude both StoreNo and BranchNo, and the display text carries the
                    // number: a row with branch_no 02 and name X shows as "[02]X" while its value
                    // stays "02".
                    DataTable newSource = new DataTable();
                    newSource.Columns.Add("branch_no");
                    newSource.Columns.Add("branch_name");
                    foreach (DataRow dr in changeStock)
                    {
                        newSource.Rows.Add(new object[]{dr["branch_no"].ToString(), string.Format("[{0}]{1}",
                            dr["branch_no"].ToString(), dr["branch_name"].ToString())});
                    }
                    cbBChangeStock.DataSource = newSource;
                    cbBChangeStock.DisplayMember = "branch_name";
                    cbBChangeStock.ValueMember = "branch_no";
                    // Selecting the first entry makes SelectedValue available as soon as the form
                    // opens.
                    cbBChangeStock.SelectedIndex = 0;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbBChangeStock.Items.Count <= 0)
            {
                MessageBox.Show("当前没有可选的交易仓库");
                return;
            }
            // Answering No leaves StockNO unchanged and the dialog open.
            if (MessageBox.Show(string.Format(Language.GetString("#0556"),cbBChangeStock.SelectedValue), RetailGlobal.AppTitle,
                MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            _StockNO = cbBChangeStock.SelectedValue.ToString();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Empty until a choice is confirmed, so a cancelled dialog yields an empty string.
        /// </summary>
        private string _StockNO=string.Empty;

        public string StockNO
        {
            get { return _StockNO; }
        }
    }
}
