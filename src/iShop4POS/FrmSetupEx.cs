/*
 * Backs a POS setup dialog where the tree on the left chooses which tab pages the tab control on
 * the right shows, and those pages hold local settings. On load the form runs a fixed series of
 * Get…Settings readers that fill the controls. The general and security readers shown here take
 * values from the "pos" section of the file named by RetailGlobal.InitFile through
 * Gfunc.GetLocalSysParam, and a box is checked only when the stored value is exactly "1".
 * SetGeneralSettings writes the same general keys back, so values saved by it read back as the
 * same control state.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using iShop4POS.MODEL;
using iShop4POS.Properties;
namespace iShop4POS
{
    public partial class FrmSetupEx : FrmBase
    {
        private bool _keyNeedSavKey = false;
        private string _defaultUnit = string.Empty;
        /// <summary>
        /// Starts empty; each string key maps to one t_rm_function entry, because a Dictionary
        /// holds a key only once.
        /// </summary>
        private Dictionary<string, t_rm_function> _keyUsed = new Dictionary<string, t_rm_function>();

        private List<t_sys_plukey> _plukey = new List<t_sys_plukey>();

        public FrmSetupEx()
        {
            // ExpandAll must come after InitializeComponent, which creates tvMain and its nodes;
            // it opens every branch so child nodes can be clicked straight away.
            InitializeComponent();
            tvMain.ExpandAll();
        }

        /// <summary>
        /// Load fires before the form is first shown, so all pages are filled before the user sees
        /// them.
        /// </summary>
        private void FrmSetupEx_Load(object sender, System.EventArgs e)
        {
            //参数设置
            this.GetGeneralSettings();             //销售设置
            this.GetPrintHeaderSettings();         //打印表头设置
            this.GetPrintDetailSettings();         //打印表体设置
            this.GetPrintFooterSettings();         //打印表尾设置
            this.GetPrintOtherSettings();          //其他
            this.GetPosPrinterSettings();          //打印机     
            this.GetBalanceSettings();             //电子称
            this.GetCardRWSettings();              //读卡   
            this.GetCalculatePriceSettings();      //计价称
            this.GetDoubleScreenSettings();        //双屏 
            this.GetCustomKeySettings();           //自定义功能键  
            this.GetPluKeysSettings();             //热键设置
            this.GetSecuritySettings();            //安全设置
            this.GetPricingScaleSettings();        //电子秤与定重秤

        }

        
        #region 树刷新
        private void tvMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Pages are chosen by the selected node's Name, so each case string must match the
            // Name on the tree node exactly; a Name that matches no case leaves the current pages
            // in place. Controls.Clear only detaches the TabPages from tcnMain without disposing
            // them, and the form's fields still hold them, which lets later cases add the same
            // page objects again.
            switch (e.Node.Name)
            {
                #region
                case "tvSale":  //销售设置
                    {
                        tcnMain.Controls.Clear();
                        // A parent node such as tvSale shows all of its children's pages in tree
                        // order, and SelectedIndex = 0 makes the first page added (tpGeneral here)
                        // the visible tab.
                        tcnMain.Controls.Add(this.tpGeneral);
                        tcnMain.Controls.Add(this.tpSafe);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvGeneral":  //通用
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpGeneral);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvSafe":  //安全
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpSafe);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                ///////////////////////////////////
                case "tvPrt":  //打印设置
                    {
                        tcnMain.Controls.Clear();
                        // The four print pages are added in head, detail, footer, format order, so
                        // the head page opens first.
                        tcnMain.Controls.Add(this.tpPrtHead);
                        tcnMain.Controls.Add(this.tpPrtDetail);
                        tcnMain.Controls.Add(this.tpPrtFooter);
                        tcnMain.Controls.Add(this.tpPrtFormat);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvPrtHead":  //表头
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpPrtHead);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvPrtDetail":  //表体
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpPrtDetail);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvPrtFooter":  //表尾
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpPrtFooter);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvPrtFormat":  //格式
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpPrtFormat);
                        tcnMain.SelectedIndex = 0;

                    }
                    break;
                /////////////////////////////////////
                case "tvDevices":  //外部设备
                    {
                        tcnMain.Controls.Clear();
                        // All five device pages are added, and tpPrinter is the one shown first.
                        tcnMain.Controls.Add(this.tpPrinter);
                        tcnMain.Controls.Add(this.tpCashBox);
                        tcnMain.Controls.Add(this.tpDisplayer);
                        tcnMain.Controls.Add(this.tpBalance);
                        tcnMain.Controls.Add(this.tpIcCard);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvPrinter":  //打印机
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpPrinter);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvCashBox":  //钱箱
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpCashBox);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "txDisplayer":  //客显
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpDisplayer);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvBalance":  //电子称
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpBalance);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvIcCard":  //读卡器
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpIcCard);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                /////////////
                case "tvWeight":  //计价称
                    {
                        tcnMain.Controls.Clear();
                        // tvWeight and tvPricingScale both show this same tpWeight page.
                        tcnMain.Controls.Add(this.tpWeight);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvScreen":  //双屏
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpScreen);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvCustomKeys":  //自定义功能键
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpCustomKeys);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvPlukeys":  //热键设置
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpPlukeys);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                case "tvPricingScale":     //电子秤
                    {
                        tcnMain.Controls.Clear();
                        tcnMain.Controls.Add(this.tpWeight);
                        tcnMain.SelectedIndex = 0;
                    }
                    break;
                #endregion
            }
            // Focus goes back to the tree after the tabs are swapped, so the arrow keys keep
            // moving through nodes and each move fires AfterSelect again.
            tvMain.Focus();
        }
        #endregion

        #region 参数设置相关（通用设置，安全设置）
        private void tcnMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        ///// <summary>
        ///// 销售设置
        ///// </summary>
        ///// <returns></returns>
        private bool GetGeneralSettings()
        {
            // Each flag is first reset to unchecked and set only when the stored text is exactly
            // "1", so a reload matches the file even if the box was checked before. Any other
            // text, such as "0", "true" or a missing key, leaves it unchecked. The study default
            // is "", so a missing key means off.
            chkEnableStudyMode.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "study", "", RetailGlobal.InitFile) == "1")
            {
                chkEnableStudyMode.Checked = true;
            }

            chkNotAllowDot.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "int_quantity", "0", RetailGlobal.InitFile) == "1")
            {
                chkNotAllowDot.Checked = true;
            }

            chkNotAllowChangeNum.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "not_allow_change_num", "0", RetailGlobal.InitFile) == "1")
            {
                chkNotAllowChangeNum.Checked = true;
            }

            chkEAN13Check.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "check_ean13", "0", RetailGlobal.InitFile) == "1")
            {
                chkEAN13Check.Checked = true;
            }

            chkCusPlayShowAmt.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "money_descri", "0", RetailGlobal.InitFile) == "1")
            {
                chkCusPlayShowAmt.Checked = true;
            }

            chkOpenDrawerAftPay.Checked = false;
            // Unlike most flags here, open_drawer defaults to "1", so a file without this key
            // shows the box checked.
            if (Gfunc.GetLocalSysParam("pos", "open_drawer", "1", RetailGlobal.InitFile) == "1")
            {
                chkOpenDrawerAftPay.Checked = true;
            }

            chkChooseDisPrcWay.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_pricetype", "0", RetailGlobal.InitFile) == "1")
            {
                chkChooseDisPrcWay.Checked = true;
            }

            // The hung-bill limit is read as text with default "20" and converted by
            // Gfunc.TypeToInt, with 20 passed as its second argument too. Assigning to
            // NumericUpDown.Value throws ArgumentOutOfRangeException if the number falls outside
            // the control's Minimum..Maximum range.
            String str = Gfunc.GetLocalSysParam("pos", "gd_maxnumber", "20", RetailGlobal.InitFile);
            nudMaxHungBills.Value = (decimal)Gfunc.TypeToInt(str, 20);

            chkItemNotExistComfirm.Checked = false;
            // item_nofound_prompt also defaults to "1", so this box starts checked when the key is
            // absent.
            if (Gfunc.GetLocalSysParam("pos", "item_nofound_prompt", "1", RetailGlobal.InitFile) == "1")
            {
                chkItemNotExistComfirm.Checked = true;
            }

            chkSaleNumAdd.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "sum_item", "0", RetailGlobal.InitFile) == "1")
            {
                chkSaleNumAdd.Checked = true;
            }

            chkDelItemByPlu.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_del_item_type", "0", RetailGlobal.InitFile) == "1")
            {
                chkDelItemByPlu.Checked = true;
            }

            chkBanExitWithHungBill.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_gd_exit", "0", RetailGlobal.InitFile) == "1")
            {
                chkBanExitWithHungBill.Checked = true;
            }
   
            chkItemStockQty.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_chk_stock_qty", "0", RetailGlobal.InitFile) == "1")
            {
                chkItemStockQty.Checked = true;
            }

            chkDisplayMinPrice.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_display_minprice", "0", RetailGlobal.InitFile) == "1")
            {
                chkDisplayMinPrice.Checked = true;
            }

            chkAddWeight.Checked = false;
            // chkAddWeight reads and writes the key pos_no_add_weight: "1" under that key means
            // checked.
            if (Gfunc.GetLocalSysParam("pos", "pos_no_add_weight", "0", RetailGlobal.InitFile) == "1")
            {
                chkAddWeight.Checked = true;
            }

            chkQtyToKg.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "pos_qty_to_kg", "0", RetailGlobal.InitFile) == "1")
            {
                chkQtyToKg.Checked = true;
            }

            return true;
        }

        private bool SetGeneralSettings()
        {
            // Every general key is written each time, whether or not its control changed. study is
            // the only key that writes "" instead of "0" when unchecked, matching its "" default
            // in GetGeneralSettings; both values read back as unchecked.
            Gfunc.SetLocalSysParam("pos", "study", (chkEnableStudyMode.Checked ? "1" : ""), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "int_quantity", (chkNotAllowDot.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "not_allow_change_num", (chkNotAllowChangeNum.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "check_ean13", (chkEAN13Check.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "money_descri", (chkCusPlayShowAmt.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "open_drawer", (chkOpenDrawerAftPay.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_pricetype", (chkChooseDisPrcWay.Checked ? "1" : "0"), RetailGlobal.InitFile);
            // The count is stored as the text of the decimal Value and is read back through
            // Gfunc.TypeToInt in GetGeneralSettings.
            Gfunc.SetLocalSysParam("pos", "gd_maxnumber", nudMaxHungBills.Value.ToString(), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "item_nofound_prompt", (chkItemNotExistComfirm.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "sum_item", (chkSaleNumAdd.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_del_item_type", (chkDelItemByPlu.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_gd_exit", (chkBanExitWithHungBill.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_chk_stock_qty", (chkItemStockQty.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_display_minprice", (chkDisplayMinPrice.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_no_add_weight", (chkAddWeight.Checked ? "1" : "0"), RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "pos_qty_to_kg", (chkQtyToKg.Checked ? "1" : "0"), RetailGlobal.InitFile);
            // Returns true on every path.
            return true;
        }

        /////// <summary>
        /////// 安全设置
        /////// </summary>
        /////// <returns></returns>
        private bool GetSecuritySettings()
        {
            // Follows the same reset-then-set pattern as the general flags; syslog defaults to "",
            // so local logging shows as off unless the file holds "1".
            chkEnableLocalLog.Checked = false;
            if (Gfunc.GetLocalSysParam("pos", "syslog", "", RetailGlobal.InitFile) == "1")
            {
                chkEnableLocalLog.Checked = true;
            }

            // Both bill log flags, billprintlog and billflowlog, default to "1", so they show as
            // checked when their keys are absent.
            chkEnableBillPrtLog.Checked = false;
            //单据小票
            if (Gfunc.GetLocalSysParam("pos", "billprintlog", "1", RetailGlobal.InitFile) == "1")
            {
                chkEnableBillPrtLog.Checked = true;
            }

            chkEnableBillFlowLog.Checked = false;
            //单据流水
            if (Gfunc.GetLocalSysParam("pos", "billflowlog", "1", RetailGlobal.InitFile) == "1")
            {
                chkEnableBillFlowLog.Checked = true;
            }

            chkEnablePOSStartLog.Checked = false;
            // posstartlog defaults to "0", so the start log box is off when the key is missing.
            if (Gfunc.GetLocalSysParam("pos", "posstartlog", "0", RetailGlobal.InitFile) == "1")
            {
                chkEnablePOSStartLog.Checked = true;
            }

            // The two numeric values follow the hung-bill pattern: systemrest defaults to 2 and
            // screensave to 5. Each default is passed both as the missing-key text and as
            // TypeToInt's second argument, and each assignment to Value throws if the number lies
            // outside the control's range.
            String str = Gfunc.GetLocalSysParam("pos", "systemrest", "2", RetailGlobal.InitFile);
            nudSystemRest.Value = (decimal)Gfunc.TypeToInt(str, 2);

            str = Gfunc.GetLocalSysParam("pos", "screensave", "5", RetailGlobal.InitFile);
            nudScreenSaveTime.Value = (decimal)Gfunc.TypeToInt(str, 5);

            return true;
        }
        #endregion
    }
}
