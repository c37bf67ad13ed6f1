/*
 * Shows a list of member card records in a grid, lets the cashier pick one, and hands back that
 * row's card id and card number. The caller passes the list to the constructor. Load builds five
 * fixed columns and then binds the list to the grid through the BindingSource. Enter in the grid,
 * a double-click on a cell and the OK button all run one selection method, which fills the fields
 * behind CardId and CardNo and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iShop4POS.MODEL;
namespace iShop4POS
{
    public partial class FrmSavCardSelect : FrmBase
    {
        /// <summary>
        /// The picked card's id and number, set when the dialog closes and read by the caller
        /// through CardId and CardNo.
        /// </summary>
        private string _cardId;
        private string _cardNo;
        private List<t_rm_vip_info> _listVipInfo;
        public string CardId { get { return _cardId; } }
        public string CardNo { get { return _cardNo; } }
        /// <summary>
        /// Only stores the list; binding waits until Load, after the columns exist.
        /// </summary>
        public FrmSavCardSelect(List<t_rm_vip_info> listVipInfo)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _listVipInfo = listVipInfo;
        }
        /// <summary>
        /// Builds the five bound text columns: card id, card number, name, ID number and balance.
        /// Cells take the form's own colours, so rows blend with the background.
        /// </summary>
        private void SetGridViewColumns()
        {
            DataGridViewCellStyle dataGridViewCellStyle = null;
            DataGridViewTextBoxColumn col_card_id = new DataGridViewTextBoxColumn();
            col_card_id.HeaderText = "卡ID";
            // Name is the key the selection method uses to read the cell; DataPropertyName ties
            // the column to the property of t_rm_vip_info with the same name.
            col_card_id.Name = "card_id";
            col_card_id.DataPropertyName = "card_id";
            col_card_id.ReadOnly = false;
            col_card_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_card_id.Width = 90;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            col_card_id.DefaultCellStyle = dataGridViewCellStyle;
            DataGridViewTextBoxColumn col_card_no = new DataGridViewTextBoxColumn();
            col_card_no.HeaderText = "卡号";
            col_card_no.Name = "card_flowno";
            col_card_no.DataPropertyName = "card_flowno";
            col_card_no.ReadOnly = false;
            col_card_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_card_no.Width = 90;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            col_card_no.DefaultCellStyle = dataGridViewCellStyle;
            DataGridViewTextBoxColumn col_vip_name = new DataGridViewTextBoxColumn();
            col_vip_name.HeaderText = "名称";
            col_vip_name.Name = "vip_name";
            col_vip_name.DataPropertyName = "vip_name";
            col_vip_name.ReadOnly = false;
            col_vip_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Name and ID number share the grid width left after the card id column. At the
            // designer width of 546 that leaves 456, so name gets (int)(456 × 0.18) = 82 and ID
            // number gets (int)(456 × 0.4) = 182.
            col_vip_name.Width = (int)((gvSavCardList.Width - col_card_id.Width) * (decimal)0.18);
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            col_vip_name.DefaultCellStyle = dataGridViewCellStyle;
            DataGridViewTextBoxColumn col_social_id = new DataGridViewTextBoxColumn();
            col_social_id.HeaderText = "身份证";
            col_social_id.Name = "social_id";
            col_social_id.DataPropertyName = "social_id";
            col_social_id.ReadOnly = false;
            col_social_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            col_social_id.Width = (int)((gvSavCardList.Width - col_card_id.Width) * (decimal)0.4);
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            col_social_id.DefaultCellStyle = dataGridViewCellStyle;
            DataGridViewTextBoxColumn col_residual_amt = new DataGridViewTextBoxColumn();
            col_residual_amt.HeaderText = "余额";
            col_residual_amt.Name = "residual_amt";
            col_residual_amt.DataPropertyName = "residual_amt";
            col_residual_amt.ReadOnly = false;
            col_residual_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Balance takes whatever width remains, less 2 for the border: 546 − 90 − 90 − 82 −
            // 182 − 2 = 100 at the designer size.
            col_residual_amt.Width = gvSavCardList.Width - col_card_id.Width - col_card_no.Width - col_vip_name.Width - col_social_id.Width - 2;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            // Amounts are shown with the number format the sale screen uses for money.
            dataGridViewCellStyle.Format = RetailGlobal.PosSaleAmtPoint;
            col_residual_amt.DefaultCellStyle = dataGridViewCellStyle;
            //表头样式
            gvSavCardList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            gvSavCardList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            //表格整体样式
            gvSavCardList.BorderStyle = BorderStyle.Fixed3D;
            gvSavCardList.RowHeadersVisible = false;
            gvSavCardList.Columns.AddRange(new DataGridViewColumn[] { col_card_id, col_card_no, col_vip_name, col_social_id, col_residual_amt });
            // Set before the DataSource is assigned in Load, so only the five columns above appear
            // and no extra column is generated for each public property.
            gvSavCardList.AutoGenerateColumns = false;
            gvSavCardList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gvSavCardList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            gvSavCardList.BackgroundColor = this.BackColor;
        }

        /// <summary>
        /// Columns must be added before binding so the bound data maps onto them by
        /// DataPropertyName.
        /// </summary>
        private void FrmSavCardSelect_Load(object sender, EventArgs e)
        {
            SetGridViewColumns();
            bindingSavCardList.DataSource = _listVipInfo;
            gvSavCardList.DataSource = bindingSavCardList;
        }
        /// <summary>
        /// With an empty list it still closes with OK but leaves both values empty, so callers need
        /// to check for an empty CardId. Setting DialogResult closes the form when it was opened
        /// with ShowDialog.
        /// </summary>
        private void SelectSavCardAndRetutn()
        {
            if (gvSavCardList.RowCount > 0)
            {
                // Reads the row the grid has as current, found by column Name, and trims the text.
                _cardId = gvSavCardList.CurrentRow.Cells["card_id"].Value.ToString().Trim();
                _cardNo = gvSavCardList.CurrentRow.Cells["card_flowno"].Value.ToString().Trim();
            }
            else
            {
                _cardId = "";
                _cardNo = "";
            }
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Enter picks the highlighted row; setting Handled stops the grid from also acting on the
        /// key.
        /// </summary>
        private void gvSavCardList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    e.Handled = true;
                    SelectSavCardAndRetutn();
                    break;
                // Moving the BindingSource position moves the grid's current row with it; the
                // check keeps it from going above the first row.
                case Keys.Up:
                    if (bindingSavCardList.Position > 0)
                    {
                        bindingSavCardList.Position = --bindingSavCardList.Position;
                        gvSavCardList.Refresh();
                    }
                    break;
                case Keys.Down:
                    if (bindingSavCardList.Position > bindingSavCardList.Count - 1)
                    {
                        bindingSavCardList.Position = ++bindingSavCardList.Position;
                        gvSavCardList.Refresh();
                    }
                    break;
                case Keys.Right:
                    break;
            }
        }

        /// <summary>
        /// A RowIndex or ColumnIndex of −1 means a header was double-clicked, and that does not
        /// pick a card.
        /// </summary>
        private void gvSavCardList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                SelectSavCardAndRetutn();
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectSavCardAndRetutn();
        }

        /// <summary>
        /// Clears the card id and closes with Cancel; with Esc set as the form's CancelButton, this
        /// also runs on Esc.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _cardId = "";
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
