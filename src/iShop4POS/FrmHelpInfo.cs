/*
 * Builds the help dialog's text when the form loads. A fixed table of the F1–F12 keys goes into
 * the top label. The configured function keys in RetailGlobal.FunKeys are then split into a sales
 * block and a settlement block, with each entry padded to a fixed width and four entries per row.
 * Pressing F4 or clicking btnMixSize closes the dialog with DialogResult.OK, while btnOK closes it
 * with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using iShop4POS.MODEL;

namespace iShop4POS
{
    public partial class FrmHelpInfo : Form
    {
        public FrmHelpInfo()
        {
            InitializeComponent();

            // KeyPreview lets FrmHelpInfo_KeyDown see F4 even while a child control such as a
            // button has focus.
            this.KeyPreview = true;
            //图标处理
            this.Icon = iShop4POS.Properties.Resources.Main64;
        }

        private void FrmHelpInfo_Load(object sender, EventArgs e)
        {
            lblVersionID.Text = "版本ID:" + Gfunc.GetVersion();
            string sbHelp = string.Empty;
            string sbFunc = string.Empty;
            string sbFunc2 = string.Empty;

            sbHelp += "<F1>: 功能键提示      \t<F2>: 复制上一行       \t<F3>: 更改仓库\r\n";
            sbHelp += "<F4>: 会员查询        \t<F5>: 商品查询         \t<F6>: 库存查询[本地]\r\n";
            sbHelp += "<F7>: 库存查询[跨店]  \t<F8>: 交班对账         \t<F9>: 密码修改\r\n";
            sbHelp += "<F10>: 系统公告       \t<F11>: 收银员锁屏      \t<F12>: 系统设置";

            lblHelpInfo.Text = sbHelp;


            int i = 0;
            int j = 0;

            sbFunc = "[销售快捷键]\r\n\r\n";
            sbFunc2 = "[结算快捷键]\r\n\r\n";

            // Function keys are fetched only when none are cached yet.
            if (RetailGlobal.FunKeys == null) RetailGlobal.Bll.GetFuncKeys(false);
            t_rm_function tmp;
            foreach (KeyValuePair<string, t_rm_function> KS in RetailGlobal.FunKeys)
            {
                tmp = KS.Value;
                // These ids are never listed; hkd and usd also appear in the settlement test
                // below, but this skip runs first.
                if ( tmp.func_id.Equals("wgt") || tmp.func_id.Equals("cha") || tmp.func_id.Equals("wsh") || tmp.func_id.Equals("cut")
                    || tmp.func_id.Equals("hkd") || tmp.func_id.Equals("usd") || tmp.func_id.Equals("mem") || tmp.func_id.Equals("nti")) continue;
                string hlpstr = string.Empty;
                // These ids go to the settlement block, counted by j, and every other id goes to
                // the sales block, counted by i.
                if (tmp.func_id.Equals("cdt") || tmp.func_id.Equals("cek") || tmp.func_id.Equals("csc") || tmp.func_id.Equals("rmb")
                    || tmp.func_id.Equals("fkf") || tmp.func_id.Equals("gwq") || tmp.func_id.Equals("hkd") || tmp.func_id.Equals("opd")
                    || tmp.func_id.Equals("usd") || tmp.func_id.Equals("sco"))
                {
                    j++;

                    // Names longer than 8 characters are cut to their first 8.
                    if (tmp.func_name.Length > 8)
                    {
                        hlpstr = tmp.pos_key + " " + tmp.func_name.Substring(0,8);
                    }
                    else
                    {
                        hlpstr = tmp.pos_key + " " + tmp.func_name;
                    }
                    // Pads to 14 bytes in the default encoding rather than 14 characters, so wide
                    // characters get fewer spaces; e.g. "F2 " plus two Chinese characters at two
                    // bytes each is 5 chars and 7 bytes, so 14-7+5=12 adds 7 spaces.
                    hlpstr = hlpstr.PadRight(14 - System.Text.Encoding.Default.GetByteCount(hlpstr) + hlpstr.Length, ' ');
                    // Counter 1, 5, 9… starts a row with a four-space indent, and 4, 8… ends it
                    // with a blank line, giving four entries per row.
                    if (j % 4 == 1)
                    {
                        sbFunc2 += "    " + hlpstr + " \t";
                    }
                    else
                    {
                        sbFunc2 += hlpstr + " \t";
                    }
                    if (j % 4 == 0)
                    {
                        sbFunc2 += "\r\n\r\n";
                    }
                }
                else
                {
                    i++;
                    if (tmp.func_name.Length > 8)
                    {
                        hlpstr = tmp.pos_key + " " + tmp.func_name.Substring(0,8);
                    }
                    else
                    {
                        hlpstr = tmp.pos_key + " " + tmp.func_name;
                    }
                    hlpstr = hlpstr.PadRight(14 - System.Text.Encoding.Default.GetByteCount(hlpstr) + hlpstr.Length, ' ');                    
                    if (i % 4 == 1)
                    {
                        sbFunc += "    " + hlpstr + " \t";
                    }
                    else
                    {
                        sbFunc += hlpstr + " \t";
                    }
                    if (i % 4 == 0)
                    {
                        sbFunc += "\r\n\r\n";
                    }
                }
            }
            // The sales block comes first, then the settlement block, separated by an extra line
            // break.
            lblHelpFunc.Text = sbFunc + "\r\n" + sbFunc2;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMixSize_Click(object sender, EventArgs e)
        {
            // The designer sets btnMixSize's DialogResult to OK, so the caller sees OK here,
            // unlike btnOK, which returns Cancel.
            Close();
        }

        private void FrmHelpInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // F4 matches the "(F4)" shown on btnMixSize and gives the same OK result.
            if (e.KeyCode == Keys.F4)
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

    }
}
