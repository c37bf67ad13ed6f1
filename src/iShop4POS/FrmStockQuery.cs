// 库存查询：本店或他店的商品库存，数据来自总部
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace iShop4POS
{
    public partial class FrmStockQuery : FrmBase
    {
        #region 字段

        /// <summary>
        /// true 查本店，false 查他店
        /// </summary>
        private bool _isThis;

        /// <summary>
        /// 结果列的中文表头
        /// </summary>
        private static readonly Dictionary<string, string> _headers = new Dictionary<string, string>
        {
            { "branch_no", "门店编号" }, { "branch_name", "门店名称" }, { "item_no", "商品编码" },
            { "item_subno", "自编码" }, { "item_name", "商品名称" }, { "item_clsno", "类别" },
            { "item_brand", "品牌" }, { "unit_no", "单位" }, { "stock_qty", "库存数量" }
        };

        #endregion

        /// <summary>
        /// isThis is fixed for the form's lifetime and decides on Load whether the store picker is
        /// shown and filled.
        /// </summary>
        public FrmStockQuery(bool isThis)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _isThis = isThis;
        }

        #region 事件

        private void FrmStockQuery_Load(object sender, EventArgs e)
        {
            lblTitle.Text = _isThis ? "本店库存查询" : "他店库存查询";
            lblBranch.Visible = !_isThis;
            cbBranch.Visible = !_isThis;
            if (!_isThis)
            {
                // The store list is built only for the other-store mode, because own-store queries
                // always use RetailGlobal.StoreNo.
                LoadBranch();
            }
            txtItemNo.Focus();
        }

        private void FrmStockQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // KeyPreview makes the form see Enter before the item-code box does, so pressing
                // Enter while typing runs a query directly.
                case Keys.Enter:
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    Query();
                    break;
                case Keys.Escape:
                    // On a modal form, setting DialogResult closes it, just as the exit button
                    // does.
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Query();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region 方法

        /// <summary>
        /// 他店列表（本地门店资料，去掉本店），首项为全部
        /// </summary>
        private void LoadBranch()
        {
            DataTable dtSource = new DataTable();
            dtSource.Columns.Add("branch_no");
            dtSource.Columns.Add("branch_name");
            // This first row has an empty branch_no and is shown as "all". Query passes that empty
            // string through, which selects the all-other-stores case.
            dtSource.Rows.Add(string.Empty, "全部");
            // Rows from the local GetStockList call supply the store numbers; the row for this
            // store is skipped, and the others appear as "[001]StoreName".
            DataTable dt = RetailGlobal.Bll.GetStockList(string.Empty);
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string branchNo = dr["branch_no"].ToString().Trim();
                    if (branchNo == RetailGlobal.StoreNo.Trim())
                    {
                        continue;
                    }
                    dtSource.Rows.Add(branchNo, string.Format("[{0}]{1}", branchNo, dr["branch_name"].ToString().Trim()));
                }
            }
            cbBranch.DataSource = dtSource;
            cbBranch.DisplayMember = "branch_name";
            cbBranch.ValueMember = "branch_no";
            // Selects the "all" row by default, so a query run without touching the picker covers
            // every other store.
            cbBranch.SelectedIndex = 0;
        }

        /// <summary>
        /// 先按商品编码查，查不到再按自编码查
        /// </summary>
        private void Query()
        {
            string code = txtItemNo.Text.Trim();
            if (code == string.Empty)
            {
                MessageBox.Show("请输入商品编码！", RetailGlobal.AppTitle);
                txtItemNo.Focus();
                return;
            }
            // In own-store mode the picker is hidden and ignored; otherwise the selected row's
            // branch_no is passed, empty for "all".
            string branchNo = _isThis ? RetailGlobal.StoreNo : SIString.TryStr(cbBranch.SelectedValue);

            DataTable dt = null;
            try
            {
                // The code is tried first as the first argument and, if nothing comes back, as the
                // second. For example, a code that matches only an alternate code is found on the
                // second call.
                dt = RetailGlobal.ServerBll.GetStockQuery(code, string.Empty, branchNo, string.Empty, string.Empty);
                if (dt == null || dt.Rows.Count == 0)
                {
                    dt = RetailGlobal.ServerBll.GetStockQuery(string.Empty, code, branchNo, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // On a remote error the grid keeps its previous results and the count label is not
                // changed.
                MessageBox.Show("远程连接出错,详细信息如下：\r\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }

            // With "all" selected, the server result can include this store's own rows. They are
            // removed from the end backwards so that removing a row does not shift the rows still
            // to be checked.
            if (dt != null && !_isThis && branchNo == string.Empty && dt.Columns.Contains("branch_no"))
            {
                // 全部他店：去掉本店的行
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (dt.Rows[i]["branch_no"].ToString().Trim() == RetailGlobal.StoreNo.Trim())
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }
            }

            gvStock.DataSource = dt;
            // Columns named in _headers get Chinese headers; any other column keeps its field
            // name.
            foreach (DataGridViewColumn col in gvStock.Columns)
            {
                string header;
                if (_headers.TryGetValue(col.Name, out header))
                {
                    col.HeaderText = header;
                }
                if (col.Name == "stock_qty")
                {
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // The quantity column is right-aligned and formatted with the configured
                    // sale-number format string.
                    col.DefaultCellStyle.Format = RetailGlobal.PosSaleNumPoint;
                }
            }
            // A null table counts as zero rows and also triggers the "no records" message.
            int count = dt == null ? 0 : dt.Rows.Count;
            lblCount.Text = string.Format("共 {0} 条", count);
            if (count == 0)
            {
                MessageBox.Show("没有查到库存记录！", RetailGlobal.AppTitle);
            }
            txtItemNo.SelectAll();
            txtItemNo.Focus();
        }

        #endregion
    }
}
