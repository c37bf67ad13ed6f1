/*
 * Loads RetailGlobal after login from several sources in a fixed order. Local ini settings under
 * [pos], [app_env] and [vip] come first, then function and PLU keys from the local database, and
 * finally headquarters parameters also read through RetailGlobal.Bll. Most ini values are flags
 * where only an exact "1" counts as true, or numbers parsed with a fallback. The customer display
 * and, when a port is set, the IC card reader are opened along the way. Headquarters parameters
 * are applied last and only for ids that are present, so anything not sent keeps the value
 * RetailGlobal already held.
 */
using System;
using System.Collections.Generic;
using iShop4POS.Device;

namespace iShop4POS
{
    /// <summary>
    /// 登录后初始化 RetailGlobal：ini 文件中设置界面保存的参数、item.db 中的功能键和 PLU 键、打印机和客显、总部下发的参数
    /// </summary>
    public static partial class Gfunc
    {
        /// <summary>
        /// 初始化系统变量。ini 键和默认值与设置界面（FrmSetupEx）读写的一致
        /// </summary>
        public static void InitSysVar()
        {
            // The ini path is read once, and every GetLocalSysParam call below uses it.
            string ini = RetailGlobal.InitFile;
            string strValue;

            #region [pos] 销售设置
            // 学习模式（设置界面保存为 "1" 或空）
            RetailGlobal.IsStudyFlag = GetLocalSysParam("pos", "study", "", ini) == "1";
            // Study mode is on only for an exact "1"; an empty, "0" or other value leaves it off.
            // The display flag starts from the same value.
            RetailGlobal.IsDispStudy = RetailGlobal.IsStudyFlag;
            // 不允许输入小数数量
            RetailGlobal.IsSaleNumFloat = GetLocalSysParam("pos", "int_quantity", "0", ini) == "1";
            // 不允许修改数量（称重、组合商品）
            RetailGlobal.IsScalQtyModify = GetLocalSysParam("pos", "not_allow_change_num", "0", ini) != "1";
            // 称重条码 EAN13 校验
            RetailGlobal.PluFreshEan13Chk = GetLocalSysParam("pos", "check_ean13", "0", ini) == "1";
            // 客显显示金额方式 "0"/"1"
            RetailGlobal.MoneyDispWay = GetLocalSysParam("pos", "money_descri", "0", ini) == "1" ? "1" : "0";
            // Defaults differ from key to key: a missing open_drawer gives "1", so the drawer
            // opens after payment by default. IsScalQtyModify above is the negation of its key and
            // stays true unless not_allow_change_num is exactly "1".
            RetailGlobal.IsOpenDrawerAfterPay = GetLocalSysParam("pos", "open_drawer", "1", ini) == "1";
            // 议价时选择计算方式
            RetailGlobal.PosPriceType = GetLocalSysParam("pos", "pos_pricetype", "0", ini) == "1" ? "1" : "0";
            // MoneyDispWay and PosPriceType above are normalised to "0" or "1" whatever text is
            // stored. The suspended-bill limit falls back to 20, the same as its ini default.
            RetailGlobal.HungBillMaxNo = SIString.TryInt(GetLocalSysParam("pos", "gd_maxnumber", "20", ini), 20);
            RetailGlobal.IsItemNotExistTip = GetLocalSysParam("pos", "item_nofound_prompt", "1", ini) == "1";
            RetailGlobal.IsSumItem = GetLocalSysParam("pos", "sum_item", "0", ini) == "1";
            RetailGlobal.IsDelItemType = GetLocalSysParam("pos", "pos_del_item_type", "0", ini) == "1";
            // 有挂单时不允许退出
            RetailGlobal.IsExitHangBill = GetLocalSysParam("pos", "pos_gd_exit", "0", ini) == "1";
            RetailGlobal.ChkStockQty = GetLocalSysParam("pos", "pos_chk_stock_qty", "0", ini) == "1";
            RetailGlobal.IsDisplayMinPrice = GetLocalSysParam("pos", "pos_display_minprice", "0", ini) == "1";
            RetailGlobal.IsNoAddWeight = GetLocalSysParam("pos", "pos_no_add_weight", "0", ini) == "1";
            // 称重数量换算（条码重量 ×2）
            RetailGlobal.IsQtyMultiply = GetLocalSysParam("pos", "pos_qty_to_kg", "0", ini) == "1";
            #endregion

            #region [pos] 安全策略
            // The screensave value that follows is in minutes and is multiplied by 60 to give
            // seconds. The default 5 gives 300, and the 60L makes the product a long.
            RetailGlobal.IsBillPrintLog = GetLocalSysParam("pos", "billprintlog", "1", ini) == "1";
            // 屏保时间：设置为分钟，timerIdle 每秒计一次
            RetailGlobal.ScreenTime = SIString.TryInt(GetLocalSysParam("pos", "screensave", "5", ini), 5) * 60L;
            #endregion

            #region [pos] 小票标题和表头
            // headerline is a count of blank header lines, 0 when missing. Title and footer texts
            // are kept exactly as stored, empty when missing.
            RetailGlobal.NumHeaderNL = SIString.TryInt(GetLocalSysParam("pos", "headerline", "0", ini), 0);
            RetailGlobal.Title = GetLocalSysParam("pos", "pos_prn_title", string.Empty, ini);
            RetailGlobal.PrtBigFont = GetLocalSysParam("pos", "pos_prn_title_big", string.Empty, ini) == "1";
            // 附加标题：文字和对齐方式（Gfunc.GetRealString / GetTextAlign 解析）
            RetailGlobal.TitleAlpha1 = GetLocalSysParam("pos", "pos_prn_title1", string.Empty, ini);
            // The four extra title texts are stored raw; their text and alignment are parsed later
            // when printing.
            RetailGlobal.TitleAlpha2 = GetLocalSysParam("pos", "pos_prn_title2", string.Empty, ini);
            RetailGlobal.TitleAlpha3 = GetLocalSysParam("pos", "pos_prn_title3", string.Empty, ini);
            RetailGlobal.TitleAlpha4 = GetLocalSysParam("pos", "pos_prn_title4", string.Empty, ini);
            RetailGlobal.PrintBranchNo = GetLocalSysParam("pos", "pos_prn_branchno", "0", ini) == "1";
            RetailGlobal.PrintBranchName = GetLocalSysParam("pos", "pos_prn_branchname", "1", ini) == "1";
            RetailGlobal.PrintStoreNo = GetLocalSysParam("pos", "pos_prn_storeno", "0", ini) == "1";
            RetailGlobal.PrintStoreName = GetLocalSysParam("pos", "pos_prn_storename", "1", ini) == "1";
            RetailGlobal.PrintSaleManNo = GetLocalSysParam("pos", "pos_prn_salemanno", "0", ini) == "1";
            RetailGlobal.PrintSaleManName = GetLocalSysParam("pos", "pos_prn_salemanname", "1", ini) == "1";
            RetailGlobal.PrintOperNo = GetLocalSysParam("pos", "pos_prn_operno", "1", ini) == "1";
            RetailGlobal.PrintOperName = GetLocalSysParam("pos", "pos_prn_opername", "0", ini) == "1";
            RetailGlobal.PrintSheetNo = GetLocalSysParam("pos", "pos_prn_sheetno", "1", ini) == "1";
            RetailGlobal.PrintTime = GetLocalSysParam("pos", "pos_prn_time", "1", ini) == "1";
            RetailGlobal.PrintTimeSecond = GetLocalSysParam("pos", "pos_prn_timesecond", "0", ini) == "1";
            #endregion

            #region [pos] 小票明细
            // 1 名称；2 副编码；3 编码；4 全编码
            RetailGlobal.PrtItemName = GetLocalSysParam("pos", "pos_prn_itemname", "1", ini);
            // PrtItemName above keeps the raw code string rather than a number, so any stored text
            // reaches the printing code unchanged.
            RetailGlobal.PrtCnLineFlag = GetLocalSysParam("pos", "pos_prn_cnline", "0", ini) == "1";
            RetailGlobal.PrtGifItemFlag = GetLocalSysParam("pos", "pos_prn_gifeflag", "0", ini) == "1";
            RetailGlobal.PrtItemNoZBM = GetLocalSysParam("pos", "pos_prn_zbm", "0", ini) == "1";
            RetailGlobal.PrtSource = GetLocalSysParam("pos", "pos_prn_source", "1", ini) == "1";
            RetailGlobal.PrtRowDicount = GetLocalSysParam("pos", "pos_prn_discount", "0", ini) == "1";
            RetailGlobal.PrtPromoteFlag = GetLocalSysParam("pos", "pos_prn_promotionflag", "0", ini) == "1";
            RetailGlobal.IsPrintMemo = GetLocalSysParam("pos", "pos_prn_memo", "0", ini) == "1";
            #endregion

            #region [pos] 小票表尾和付款找零
            RetailGlobal.Footer = GetLocalSysParam("pos", "pos_prn_footer1", string.Empty, ini);
            RetailGlobal.Footer2 = GetLocalSysParam("pos", "pos_prn_footer2", string.Empty, ini);
            RetailGlobal.Footer3 = GetLocalSysParam("pos", "pos_prn_footer3", string.Empty, ini);
            RetailGlobal.Footer4 = GetLocalSysParam("pos", "pos_prn_footer4", string.Empty, ini);
            RetailGlobal.Footer5 = GetLocalSysParam("pos", "pos_prn_footer5", string.Empty, ini);
            RetailGlobal.Footer6 = GetLocalSysParam("pos", "pos_prn_footer6", string.Empty, ini);
            RetailGlobal.PrtNoSpec = GetLocalSysParam("pos", "pos_prn_sum_source", "0", ini) == "1";
            RetailGlobal.PrtAllAmt = GetLocalSysParam("pos", "pos_prn_sum_amt", "1", ini) == "1";
            RetailGlobal.PosPrtChange = GetLocalSysParam("pos", "pos_prn_change", "0", ini) == "1";
            RetailGlobal.IsPrtDis = GetLocalSysParam("pos", "pos_prn_dis_amt", "1", ini) == "1";
            RetailGlobal.PosPrtChg = GetLocalSysParam("pos", "pos_prn_chg", "0", ini) == "1";
            RetailGlobal.OtherPayZh = GetLocalSysParam("pos", "pos_prn_other_zl", "0", ini) == "1";
            // emptyline is a count of trailing blank lines, 6 when missing or unparsable.
            RetailGlobal.NumPrinterNL = SIString.TryInt(GetLocalSysParam("pos", "emptyline", "6", ini), 6);
            RetailGlobal.PrtSISS = GetLocalSysParam("pos", "pos_prn_siss", "1", ini) == "1";
            #endregion

            #region [pos] 小票打印宽度
            // 纸宽保存为数字，或为设置界面的两个预设文字
            strValue = GetLocalSysParam("pos", "xp_prt_len", "40个字符(大于70mm)", ini).Trim();
            // The two preset texts map to fixed widths, and anything else is parsed as a number.
            // For example "32个字符(58mm)" gives 32, "48" gives 48, and unparsable text gives 40.
            switch (strValue)
            {
                case "40个字符(大于70mm)":
                    RetailGlobal.PrtLen = 40;
                    break;
                case "32个字符(58mm)":
                    RetailGlobal.PrtLen = 32;
                    break;
                default:
                    RetailGlobal.PrtLen = SIString.TryInt(strValue, 40);
                    break;
            }
            // The column widths below are character counts for the receipt layout, each with its
            // own fallback, e.g. an item name width of 18 and a quantity width of 6.
            RetailGlobal.ItemLen = SIString.TryInt(GetLocalSysParam("pos", "xp_item_len", "18", ini), 18);
            RetailGlobal.QtyLen = SIString.TryInt(GetLocalSysParam("pos", "xp_qty_len", "6", ini), 6);
            RetailGlobal.PrcLen = SIString.TryInt(GetLocalSysParam("pos", "xp_prc_len", "8", ini), 8);
            RetailGlobal.CntLen = SIString.TryInt(GetLocalSysParam("pos", "xp_cnt_len", "8", ini), 8);
            RetailGlobal.InfoLen = SIString.TryInt(GetLocalSysParam("pos", "xp_info_len", "10", ini), 10);
            RetailGlobal.PayWayLen = SIString.TryInt(GetLocalSysParam("pos", "xp_payway_len", "20", ini), 20);
            RetailGlobal.PayLen = SIString.TryInt(GetLocalSysParam("pos", "xp_pay_len", "10", ini), 10);
            RetailGlobal.IsPrintAtOnce = GetLocalSysParam("pos", "pos_prn_atonce", "0", ini) == "1";
            RetailGlobal.IsPrtHangBill = GetLocalSysParam("pos", "pos_prn_gd", "1", ini) == "1";
            RetailGlobal.IsPrtAfterPay = GetLocalSysParam("pos", "pos_prn_after_pay", "1", ini) == "1";
            RetailGlobal.BillPrtNum = SIString.TryInt(GetLocalSysParam("pos", "pos_prn_num", "1", ini), 1);
            // The ini default is "2", but TryInt's fallback is 1. A missing key therefore gives 2
            // decimal places, while a present but unparsable value gives 1.
            RetailGlobal.QytDecDigts = SIString.TryInt(GetLocalSysParam("pos", "print_qty_dec_digit", "2", ini), 1);
            #endregion

            #region [pos] 小票打印机、客显（钱箱由 Gfunc.OpenCash 按 drawer/drawer_ord 打开）
            RetailGlobal.PrinterName = GetLocalSysParam("pos", "PrinterName", "NONE", ini);
            RetailGlobal.PrinterPort = GetLocalSysParam("pos", "PrinterPort", "NONE", ini);
            // Closed first so the display is reopened with the ini name and port. "NONE" is passed
            // to Open as stored.
            RetailGlobal.PosDisplay.Close();
            RetailGlobal.PosDisplay.Open(GetLocalSysParam("pos", "custdisp_name", "NONE", ini),
                GetLocalSysParam("pos", "custdisp_port", "NONE", ini));
            #endregion

            #region [app_env] 电子秤条码
            strValue = GetLocalSysParam("app_env", "pos_plu_freshno", "22", ini);
            // A key that is present but blank also falls back to "22", not only a missing key.
            RetailGlobal.PluFreshNo = strValue != "" ? strValue : "22";
            // 金额小数位数
            RetailGlobal.PluFreshAmt = SIString.TryDec(GetLocalSysParam("app_env", "pos_plu_freshamt", "2", ini), 2);
            // 重量精确度（小数位数）：条码数量乘以 10 的负 n 次方
            int weightDigits = SIString.TryInt(GetLocalSysParam("app_env", "pos_plu_freshqty", "2", ini), 2);
            // Dividing 1 by 10 once per digit gives the weight factor. With 3 digits it goes 1 →
            // 0.1 → 0.01 → 0.001, so barcode weight 1250 becomes 1.25. Zero or negative digits
            // leave the factor at 1.
            decimal weightDec = 1;
            for (int i = 0; i < weightDigits; i++)
            {
                weightDec /= 10;
            }
            RetailGlobal.WeightDec = weightDec;
            // 条码格式 "标志/重量长度"，标志 1 为条码带重量
            strValue = GetLocalSysParam("app_env", "pos_plu_id_format", "0", ini);
            // The first character must be "1" and the value at least two characters long. "1/5"
            // gives true, while "1" alone or the default "0" gives false.
            RetailGlobal.IsPluBarWght = strValue.Length >= 2 && strValue.Substring(0, 1) == "1";
            #endregion

            #region item.db 功能键、PLU 键
            // Keys are read from the local database after the ini settings; the false argument is
            // passed to GetFuncKeys as is.
            RetailGlobal.FunKeys = RetailGlobal.Bll.GetFuncKeys(false);
            RetailGlobal.PluKeys = RetailGlobal.Bll.GetPluKey();
            #endregion

            #region [vip] IC 卡读卡器
            RetailGlobal.VipIcCardType = GetLocalSysParam("vip", "vip_viptype", "NONE", ini);
            string rwPort = GetLocalSysParam("vip", "vip_com", "NONE", ini);
            // Reset before the port check, so an empty or "NONE" port leaves no reader from a
            // previous call.
            RetailGlobal.CardReadWirter = null;
            if (rwPort != "" && rwPort != "NONE")
            {
                IReadWriter rw = new RW_X86_MW_RF35LT_M1();
                // The baud rate comes from vip_baud, with 9600 as both default and fallback. The
                // reader type is fixed here regardless of vip_viptype.
                rw.Init(rwPort, SIString.TryInt(GetLocalSysParam("vip", "vip_baud", "9600", ini), 9600), "");
                RetailGlobal.CardReadWirter = rw;
            }
            // 装了读卡器才收 IC 储值卡
            RetailGlobal.VipSavCardType = RetailGlobal.CardReadWirter != null ? "IC卡" : "NONE";
            #endregion

            #region item.db 总部下发的参数（t_sys_system、t_sys_branch_option）：id 为大写，没有下发的保持原值
            // 两表都有的 id 取门店参数
            Dictionary<string, string> parm = RetailGlobal.Bll.GetSysParameters();
            // Store parameters are written over system ones with the indexer, so an id found in
            // both tables ends up with the store value. Lookups below use upper-case ids, so the
            // dictionary's keys must be in that case to match.
            foreach (KeyValuePair<string, string> item in RetailGlobal.Bll.GetSaleParameters(RetailGlobal.BranchNo))
            {
                parm[item.Key] = item.Value;
            }
            // 销售
            if (parm.TryGetValue("ISSALEZEROPRICE", out strValue)) RetailGlobal.IsSaleZeroPrice = strValue == "1";
            // Each flag below is set only when its id is present, and then true only for an exact
            // "1". An absent id keeps the earlier value, whether that is RetailGlobal's initial
            // value or one left by an earlier call.
            if (parm.TryGetValue("ISNEGPRCALERT", out strValue)) RetailGlobal.IsNegPrcAlert = strValue == "1";
            if (parm.TryGetValue("ISNONSTOCKALERT", out strValue)) RetailGlobal.IsNonStockAlert = strValue == "1";
            if (parm.TryGetValue("NONSTOCK_SALE", out strValue)) RetailGlobal.IsNonStockSale = strValue == "1";
            // The current MaxSaleQty is cast to int to serve as the fallback, so unparsable text
            // keeps the old limit with any fraction dropped, and parsed values are always whole
            // numbers.
            if (parm.TryGetValue("MAXSALEQTY", out strValue)) RetailGlobal.MaxSaleQty = SIString.TryInt(strValue, (int)RetailGlobal.MaxSaleQty);
            if (parm.TryGetValue("ISPROMPTWHENDIFF", out strValue)) RetailGlobal.IsPromptWhenDiff = strValue == "1";
            if (parm.TryGetValue("ISGIFTNUMMODIFY", out strValue)) RetailGlobal.IsGiftNumModify = strValue == "1";
            if (parm.TryGetValue("ISNEGOTIATEPRCBILL", out strValue)) RetailGlobal.IsNegotiatePrcBill = strValue == "1";
            if (parm.TryGetValue("ISAUTOCOMBSALE", out strValue)) RetailGlobal.IsAutoCombSale = strValue == "1";
            if (parm.TryGetValue("SALEMANMORE", out strValue)) RetailGlobal.SaleManMore = strValue == "1";
            if (parm.TryGetValue("SALESCTRLDB", out strValue)) RetailGlobal.SalesCtrlDB = strValue == "1";
            if (parm.TryGetValue("ISNOOTHERLOGIN", out strValue)) RetailGlobal.IsNoOtherLogin = strValue == "1";
            // 折扣、促销
            if (parm.TryGetValue("POSDCTMAX", out strValue)) RetailGlobal.PosDctMax = SIString.TryDec(strValue, RetailGlobal.PosDctMax);
            // Decimal parameters such as POSDCTMAX fall back to the value RetailGlobal already
            // holds when the text does not parse.
            if (parm.TryGetValue("DCTITEMBILL", out strValue)) RetailGlobal.DctItemBill = strValue == "1";
            if (parm.TryGetValue("ISDCTSPECPRC", out strValue)) RetailGlobal.IsDctSpecPrc = strValue == "1";
            if (parm.TryGetValue("ISDCTZBPRC", out strValue)) RetailGlobal.IsDctZbPrc = strValue == "1";
            if (parm.TryGetValue("ISMANUALDCTPRC", out strValue)) RetailGlobal.IsManualDctPrc = strValue == "1";
            if (parm.TryGetValue("ISPROMOTIONBYSOURCE", out strValue)) RetailGlobal.IsPromotionBySource = strValue == "1";
            if (parm.TryGetValue("ISSPEPRICEJOINFULL", out strValue)) RetailGlobal.IsSpePriceJoinFull = strValue == "1";
            // 付款
            if (parm.TryGetValue("ISPAYALL", out strValue)) RetailGlobal.IsPayAll = strValue == "1";
            // The change limit uses the same rule: text that does not parse keeps the current
            // GivChgMaxAmt.
            if (parm.TryGetValue("GIVCHGMAXAMT", out strValue)) RetailGlobal.GivChgMaxAmt = SIString.TryDec(strValue, RetailGlobal.GivChgMaxAmt);
            if (parm.TryGetValue("ISRECORDGIVCHG", out strValue)) RetailGlobal.IsRecordGivChg = strValue == "1";
            if (parm.TryGetValue("ISSHPPAYCHG", out strValue)) RetailGlobal.IsShpPayChg = strValue == "1";
            // 购物券付款后在总部标记为已用
            if (parm.TryGetValue("ISCERTUSE", out strValue)) RetailGlobal.IsCertUse = strValue == "1";
            // 退货
            if (parm.TryGetValue("RETINSALES", out strValue)) RetailGlobal.RetInSales = strValue == "1";
            // Return flags follow the exact "1" rule, while POSRETVIP below is a string copied
            // without any check.
            if (parm.TryGetValue("ISRIOPENWINDOW", out strValue)) RetailGlobal.IsRiOpenWindow = strValue == "1";
            if (parm.TryGetValue("ISRETURNWASH", out strValue)) RetailGlobal.IsReturnWash = strValue == "1";
            // String parameters are copied as sent, with no trimming or normalising.
            if (parm.TryGetValue("POSRETVIP", out strValue)) RetailGlobal.PosRetVip = strValue;
            // 会员
            if (parm.TryGetValue("VIP_ACC_TYPE", out strValue)) RetailGlobal.VipdctType = strValue;
            // The VIP price type and the prefix and postfix values below are stored raw. The
            // card-number prefix and postfix can be empty strings when sent that way.
            if (parm.TryGetValue("VIPPRICETYPE", out strValue)) RetailGlobal.VipPriceType = strValue;
            if (parm.TryGetValue("VIPDCTITEM", out strValue)) RetailGlobal.VipDctItem = strValue == "1";
            if (parm.TryGetValue("VIPJFZERO", out strValue)) RetailGlobal.VipJfZero = strValue == "1";
            if (parm.TryGetValue("VIPMUSTUSE", out strValue)) RetailGlobal.VipMustUse = strValue == "1";
            if (parm.TryGetValue("VIPNOPREFIX", out strValue)) RetailGlobal.VipNoPrefix = strValue;
            if (parm.TryGetValue("VIPNOPOSTFIX", out strValue)) RetailGlobal.VipNoPostfix = strValue;
            if (parm.TryGetValue("ISVIPNEEDPWD", out strValue)) RetailGlobal.IsVipNeedPwd = strValue == "1";
            if (parm.TryGetValue("ISVIPSAVPOSNEEDPWD", out strValue)) RetailGlobal.IsVipSavPosNeedPwd = strValue == "1";
            if (parm.TryGetValue("ISVIPMULTITYPE", out strValue)) RetailGlobal.IsVipMultiType = strValue == "1";
            if (parm.TryGetValue("ISVIPSMALLPAY", out strValue)) RetailGlobal.IsVipSmallPay = strValue == "1";
            if (parm.TryGetValue("ISVIPNOINVISIBLE", out strValue)) RetailGlobal.IsVipNoInvisible = strValue == "1";
            // 打印
            if (parm.TryGetValue("ISPRTCOMPLEXITEM", out strValue)) RetailGlobal.IsPrtComplexItem = strValue == "1";
            // Printing flags follow the same exact "1" rule; SECLIMIT below is a decimal falling
            // back to its current value.
            if (parm.TryGetValue("ISADVANCEPRINTTITLE", out strValue)) RetailGlobal.IsAdvancePrintTitle = strValue == "1";
            if (parm.TryGetValue("ISCARDPRTTWICH", out strValue)) RetailGlobal.IsCardPrtTwich = strValue == "1";
            if (parm.TryGetValue("PRTSEC", out strValue)) RetailGlobal.PrtSec = strValue == "1";
            if (parm.TryGetValue("SECLIMIT", out strValue)) RetailGlobal.SecLimit = SIString.TryDec(strValue, RetailGlobal.SecLimit);
            if (parm.TryGetValue("PRTVIPNO", out strValue)) RetailGlobal.PrtVipNo = strValue == "1";
            if (parm.TryGetValue("PRTVIPNAME", out strValue)) RetailGlobal.PrtVipName = strValue == "1";
            if (parm.TryGetValue("PRTVIPUSENUM", out strValue)) RetailGlobal.PrtVipUseNum = strValue == "1";
            if (parm.TryGetValue("PRTVIPVALIADDATE", out strValue)) RetailGlobal.PrtVipValiadDate = strValue == "1";
            if (parm.TryGetValue("PRTVIPADDRESS", out strValue)) RetailGlobal.PrtVipAddress = strValue == "1";
            if (parm.TryGetValue("PRTVIPTEL", out strValue)) RetailGlobal.PrtVipTel = strValue == "1";
            if (parm.TryGetValue("PRTVIPCONSUMEPOINTS", out strValue)) RetailGlobal.PrtVipConsumePoints = strValue == "1";
            if (parm.TryGetValue("PRTVIPCURPOINTS", out strValue)) RetailGlobal.PrtVipCurPoints = strValue == "1";
            if (parm.TryGetValue("PRTVIPSAVNO", out strValue)) RetailGlobal.PrtVipSavNo = strValue == "1";
            if (parm.TryGetValue("PRTVIPSAVNAME", out strValue)) RetailGlobal.PrtVipSavName = strValue == "1";
            if (parm.TryGetValue("PRTVIPSAVBRANCH", out strValue)) RetailGlobal.PrtVipSavBranch = strValue == "1";
            if (parm.TryGetValue("PRTVIPSAVCOUNT", out strValue)) RetailGlobal.PrtVipSavCount = strValue == "1";
            // 签到班次：早 M、中 A、晚 N、全日 R
            if (parm.TryGetValue("ISSHIFTCTRL", out strValue)) RetailGlobal.IsShiftCtrl = strValue == "1";
            // Shift times that fail to parse keep the current value. Each pair defines one shift
            // window, read as sent.
            if (parm.TryGetValue("SHIFTSTARTTIMEM", out strValue)) RetailGlobal.ShiftStartTimeM = SIString.TryDateTime(strValue, RetailGlobal.ShiftStartTimeM);
            if (parm.TryGetValue("SHIFTENDTIMEM", out strValue)) RetailGlobal.ShiftEndTimeM = SIString.TryDateTime(strValue, RetailGlobal.ShiftEndTimeM);
            if (parm.TryGetValue("SHIFTSTARTTIMEA", out strValue)) RetailGlobal.ShiftStartTimeA = SIString.TryDateTime(strValue, RetailGlobal.ShiftStartTimeA);
            if (parm.TryGetValue("SHIFTENDTIMEA", out strValue)) RetailGlobal.ShiftEndTimeA = SIString.TryDateTime(strValue, RetailGlobal.ShiftEndTimeA);
            if (parm.TryGetValue("SHIFTSTARTTIMEN", out strValue)) RetailGlobal.ShiftStartTimeN = SIString.TryDateTime(strValue, RetailGlobal.ShiftStartTimeN);
            if (parm.TryGetValue("SHIFTENDTIMEN", out strValue)) RetailGlobal.ShiftEndTimeN = SIString.TryDateTime(strValue, RetailGlobal.ShiftEndTimeN);
            if (parm.TryGetValue("SHIFTSTARTTIMER", out strValue)) RetailGlobal.ShiftStartTimeR = SIString.TryDateTime(strValue, RetailGlobal.ShiftStartTimeR);
            if (parm.TryGetValue("SHIFTENDTIMER", out strValue)) RetailGlobal.ShiftEndTimeR = SIString.TryDateTime(strValue, RetailGlobal.ShiftEndTimeR);
            // 小数位数：总部下发位数，界面用 "N" 加位数的格式
            if (parm.TryGetValue("POS_PRICE_DEC", out strValue)) RetailGlobal.PosSalePrcPoint = "N" + SIString.TryInt(strValue, 2);
            // Unlike the other numeric parameters, unparsable text falls back to a fixed 2, not
            // the old format. "3" gives "N3", while "x" gives "N2" whatever the previous format
            // was.
            if (parm.TryGetValue("POSSALENUMPOINT", out strValue)) RetailGlobal.PosSaleNumPoint = "N" + SIString.TryInt(strValue, 2);
            if (parm.TryGetValue("POSSALEAMTPOINT", out strValue)) RetailGlobal.PosSaleAmtPoint = "N" + SIString.TryInt(strValue, 2);
            #endregion
        }
    }
}
