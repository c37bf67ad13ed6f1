/*
 * Looks up headquarters member cards or stored-value cards by card number, phone, ID number or
 * name, and hands back the chosen card's ID through CardNo. The constructor's query type fixes the
 * title and which grid columns exist. Enter, the OK button and a double-click either run QueryCard
 * or, when a row can be taken, call SelectCard. QueryCard tries the card-number lookup first and
 * then the broader lookup, binds the result and moves focus to the grid, so the next Enter picks a
 * row. SelectCard reads the card_id cell and closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using iShop4POS.Commen;

namespace iShop4POS
{
    /// <summary>
    /// 总部会员查询（"vip"）或储值卡查询（"sav"）：按卡号、手机、电话、身份证或姓名查，选中的卡 ID 放在 CardNo
    /// </summary>
    public partial class FrmVipQuery : FrmBase
    {
        /// <summary>
        /// True only for the exact string "sav"; any other query type, including misspelt ones,
        /// gives the member view with points columns.
        /// </summary>
        private bool _isSav;
        /// <summary>
        /// Stays empty until SelectCard runs, so after a cancel CardNo is empty and callers should
        /// read it only when DialogResult is OK.
        /// </summary>
        private string _cardNo = string.Empty;

        /// <summary>
        /// 选中的会员卡 ID
        /// </summary>
        public string CardNo
        {
            get { return _cardNo; }
        }

        /// <param name="queryType">"vip" 会员查询，"sav" 储值卡查询</param>
        public FrmVipQuery(string queryType)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _isSav = queryType == "sav";
            lblTitle.Text = _isSav ? "储值卡查询" : "会员查询";
            // Columns must be in place before QueryCard binds a DataTable, because
            // AutoGenerateColumns is switched off and values are matched by DataPropertyName.
            SetGridViewColumns();
        }

        #region 事件
        private void FrmVipQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    e.Handled = true;
                    // Enter selects only while the grid itself has focus. With focus in the text
                    // box it re-runs the query even if a row is current, so a new search term can
                    // follow an earlier result.
                    if (gvVipList.Focused && gvVipList.CurrentRow != null)
                    {
                        SelectCard();
                    }
                    else
                    {
                        QueryCard();
                    }
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void gvVipList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so double-clicking a row or column header does not
            // pick a card.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                SelectCard();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Unlike Enter, the button selects whenever a row is current, whatever has focus, so
            // once results are shown it picks the current row instead of searching again.
            if (gvVipList.CurrentRow != null)
            {
                SelectCard();
            }
            else
            {
                QueryCard();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 方法
        private void SetGridViewColumns()
        {
            // Off so the grid shows only the columns added here; other columns in the returned
            // table are not displayed.
            gvVipList.AutoGenerateColumns = false;
            AddColumn("card_id", "卡ID", 80, null);
            AddColumn("card_no", "卡号", 90, null);
            AddColumn("vip_name", "姓名", 80, null);
            AddColumn("type_name", "卡类型", 70, null);
            AddColumn("mobile", "手机", 90, null);
            if (_isSav)
            {
                AddColumn("residual_amt", "余额", 80, null);
            }
            else
            {
                // The points columns use the amount format held in RetailGlobal when the form is
                // built, an "N" plus digits string, e.g. "N2" shows 1234.5 as 1,234.50.
                AddColumn("acc_num", "积分", 70, RetailGlobal.PosSaleAmtPoint);
                AddColumn("dec_num", "已用积分", 70, RetailGlobal.PosSaleAmtPoint);
            }
            AddColumn("vip_end_date", "有效期", 80, "yyyy-MM-dd");
        }

        private void AddColumn(string name, string header, int width, string format)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.Width = width;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            if (format != null)
            {
                // A null format leaves the default style. "yyyy-MM-dd" only affects formattable
                // values such as DateTime; a date returned as text is shown as stored.
                col.DefaultCellStyle.Format = format;
            }
            gvVipList.Columns.Add(col);
        }

        /// <summary>
        /// 先按卡号（卡 ID、卡面号、手机号前缀）查，查不到再按手机、电话、身份证、姓名查
        /// </summary>
        private void QueryCard()
        {
            // Empty or all-blank input is rejected before any server call, and focus returns to
            // the text box.
            string strInput = txtInput.Text.Trim();
            if (strInput == string.Empty)
            {
                MessageBox.Show(Language.GetString("#0352"), RetailGlobal.AppTitle);
                txtInput.Focus();
                return;
            }

            DataTable dtVip = null;
            try
            {
                // The first lookup receives the input after CommonMethod.GetCardNo, while the
                // fallback gets the raw input. The fallback runs only when the first lookup
                // returned nothing and TestConnection reports the server reachable.
                dtVip = RetailGlobal.ServerBll.GetListVipCard(CommonMethod.GetCardNo(strInput), _isSav, "");
                if ((dtVip == null || dtVip.Rows.Count == 0) && RetailGlobal.ServerBll.TestConnection())
                {
                    dtVip = RetailGlobal.ServerBll.GetVipListByOther(strInput, _isSav);
                }
            }
            catch (Exception ex)
            {
                // An exception from either lookup shows the message and leaves the grid with its
                // previous contents.
                MessageBox.Show(Language.GetString("#0111") + "\n" + ex.Message, RetailGlobal.AppTitle);
                return;
            }

            // Bound even when null or empty, so the rows of an earlier search are cleared before
            // the not-found message.
            gvVipList.DataSource = dtVip;
            if (dtVip == null || dtVip.Rows.Count == 0)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                txtInput.Focus();
                txtInput.SelectAll();
                return;
            }
            gvVipList.Focus();
        }

        private void SelectCard()
        {
            // Returns card_id, not the face number in card_no. Both callers make sure a current
            // row exists: by CurrentRow checks, or by a double-click on a data cell.
            _cardNo = gvVipList.CurrentRow.Cells["card_id"].Value.ToString().Trim();
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
