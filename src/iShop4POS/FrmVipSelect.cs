/*
 * Shows a caller-supplied table of member or stored-value cards in a grid and lets the cashier
 * pick one, returning that row's card ID through CardNo. The constructor keeps the table and sets
 * the title. The Load handler first builds seven fixed columns and only then binds the table
 * through bindingVipList, so only those columns are displayed. The OK button, Enter in the grid
 * and a double-click on a data cell all call SelectVipAndReturn, which reads the current row's
 * card_id cell and sets DialogResult to OK. Esc cancels through the CancelButton set in the
 * designer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
namespace iShop4POS
{
    /// <summary>
    /// FrmVipSelect 会员或者储值卡查询界面
    /// </summary>
    public partial class FrmVipSelect : FrmBase
    {
        /// <summary>
        /// Holds the trimmed card_id value of the chosen row, or an empty string when the grid had
        /// no rows; it stays null until SelectVipAndReturn runs.
        /// </summary>
        private string _cardNo;

        /// <summary>
        /// The table passed in by the caller; it is bound to the grid only in the Load handler,
        /// after the columns exist.
        /// </summary>
        private System.Data.DataTable dt;

        private bool _isSave;

        /// <summary>
        /// 获取卡号
        /// </summary>
        public string CardNo
        {
            // Read this after the dialog returns OK; it carries the card_id column's value, not
            // the card_no column's.
            get { return _cardNo; }
        }

        /// <summary>
        /// isSav only picks the title between the stored-value card query and the member card
        /// query; the table is stored here but not yet bound.
        /// </summary>
        public FrmVipSelect(System.Data.DataTable dtVip,bool isSav)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            if(isSav)
            {
                lblTitle.Text = "储值卡查询";
            }
            else {
                lblTitle.Text = "会员卡查询";
            }
            _isSave = isSav;
            dt = dtVip;
        }
        /// <summary>
        /// 设置列
        /// </summary>
        private void SetGridViewColumns() 
        {
            // A new style object is created for each column below, so each column's alignment and
            // format stay separate.
            DataGridViewCellStyle dataGridViewCellStyle = null;
            //卡ID
            DataGridViewTextBoxColumn card_id = new DataGridViewTextBoxColumn();            
            card_id.HeaderText = "卡ID";
            card_id.Name = "card_id";
            card_id.DataPropertyName = "card_id";
            card_id.ReadOnly = true;
            card_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            card_id.Width = 90;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            card_id.DefaultCellStyle = dataGridViewCellStyle;
            // When the card ID is hidden, the form narrows by 88 pixels, but the later width
            // calculations still subtract card_id.Width.
            card_id.Visible = !RetailGlobal.IsVipNoInvisible;
            if (RetailGlobal.IsVipNoInvisible)
            {
                this.Width -= 88;
            }
            //卡号
            DataGridViewTextBoxColumn card_no = new DataGridViewTextBoxColumn();
            card_no.HeaderText = "卡号";
            card_no.Name = "card_no";
            card_no.DataPropertyName = "card_no";
            card_no.ReadOnly = false;
            card_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            card_no.Width = 80;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;

            card_no.DefaultCellStyle = dataGridViewCellStyle; 

            //名称
            DataGridViewTextBoxColumn vip_name = new DataGridViewTextBoxColumn();
            vip_name.HeaderText = "名称";
            vip_name.Name = "vip_name";
            vip_name.DataPropertyName = "vip_name";
            vip_name.ReadOnly = false;
            vip_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // With the designed grid width of 590 and card_id at 90: (590 - 90) * 0.15 = 75.
            vip_name.Width = (int)((decimal)(gvVipList.Width - card_id.Width) * 0.15M);
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            vip_name.DefaultCellStyle = dataGridViewCellStyle; 

            //类型
            DataGridViewTextBoxColumn type_name = new DataGridViewTextBoxColumn();
            type_name.HeaderText = "类型";
            type_name.Name = "type_name";
            type_name.DataPropertyName = "type_name";
            type_name.ReadOnly = false;
            type_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // This width subtracts card_no's width instead: (590 - 80) * 0.15 = 76.5, which the
            // int cast truncates to 76.
            type_name.Width = (int)((decimal)(gvVipList.Width - card_no.Width) * 0.15M);
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.Format = "N2";
            type_name.DefaultCellStyle = dataGridViewCellStyle;

            //身份证
            DataGridViewTextBoxColumn social_id = new DataGridViewTextBoxColumn();
            social_id.HeaderText = "身份证";
            social_id.Name = "social_id";
            social_id.DataPropertyName = "social_id";
            social_id.ReadOnly = false;
            social_id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // (590 - 90) * 0.20 = 100.
            social_id.Width = (int)((decimal)(gvVipList.Width - card_id.Width) *  0.20M);
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            social_id.DefaultCellStyle = dataGridViewCellStyle; 

            //手机
            DataGridViewTextBoxColumn mobile = new DataGridViewTextBoxColumn();
            mobile.HeaderText = "手机";
            mobile.Name = "mobile";
            mobile.DataPropertyName = "mobile";
            mobile.ReadOnly = false;
            mobile.SortMode = DataGridViewColumnSortMode.NotSortable;
            mobile.Width = (int)((decimal)(gvVipList.Width - card_no.Width) * 0.15M);                     
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            dataGridViewCellStyle.Format = "N2";
            mobile.DefaultCellStyle = dataGridViewCellStyle;

            //余额
            DataGridViewTextBoxColumn residual_amt = new DataGridViewTextBoxColumn();
            residual_amt.HeaderText = "余额";
            residual_amt.Name = "residual_amt";
            residual_amt.DataPropertyName = "residual_amt";
            residual_amt.ReadOnly = false;
            residual_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The balance column takes whatever width is left, so the seven columns fill the grid
            // less 2 pixels: 590 - 90 - 80 - 75 - 76 - 100 - 76 - 2 = 91.
            residual_amt.Width = gvVipList.Width - card_id.Width- card_no.Width-
                vip_name.Width - type_name.Width - social_id.Width - mobile.Width-2;                       
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = this.BackColor;
            dataGridViewCellStyle.ForeColor = this.ForeColor;
            // The balance's number format comes from the global PosSaleAmtPoint setting rather
            // than a fixed pattern.
            dataGridViewCellStyle.Format = RetailGlobal.PosSaleAmtPoint;
            residual_amt.DefaultCellStyle = dataGridViewCellStyle;        
            
            gvVipList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);

            gvVipList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            gvVipList.BorderStyle =System.Windows.Forms.BorderStyle.Fixed3D;
            gvVipList.RowHeadersVisible = false;   
            
            gvVipList.Columns.AddRange(new DataGridViewColumn[]{ card_id,card_no,vip_name,type_name,social_id,mobile,residual_amt});
            // With auto-generation off, binding fills only these seven columns, matched by
            // DataPropertyName; any other table columns are not shown.
            gvVipList.AutoGenerateColumns = false;
            gvVipList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gvVipList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            gvVipList.BackgroundColor = this.BackColor;
        } 


        private void FrmVipSelect_Load(object sender, EventArgs e)
        {
            // The columns and AutoGenerateColumns = false must be in place before DataSource is
            // assigned; otherwise the grid would create a column for each table column.
            SetGridViewColumns();
            bindingVipList.DataSource = dt;
            gvVipList.DataSource = bindingVipList;
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectVipAndReturn();
        }

        private void gvVipList_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled here; Esc reaches btnCancel because the designer makes it the
            // form's CancelButton.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    SelectVipAndReturn();
                    break;
            }
        }

        private void gvVipList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // An index of -1 means the column header or row header was hit, so double-clicks there
            // select nothing.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                SelectVipAndReturn();
            }
        }
        private void SelectVipAndReturn()
        {
             
            // An empty grid still closes the dialog with OK but leaves CardNo as an empty string,
            // so the caller has to check for that.
            if (gvVipList.RowCount > 0)
            {
                _cardNo = gvVipList.CurrentRow.Cells["card_id"].Value.ToString().Trim();
            }
            else
            {
                _cardNo = "";
            }
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
