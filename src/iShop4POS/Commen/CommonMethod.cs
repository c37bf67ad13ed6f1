/*
 * Static helpers for the point-of-sale client: a numeric check, two routines that turn a
 * membership card row into a t_rm_vip_info object, removal of the configured card number prefix
 * and suffix, and today's lunar month and day. GetVipInfo gets its DataTable from
 * RetailGlobal.ServerBll, while GetVipInfoByRow searches a table the caller already holds. Both
 * copy the same columns from the first matching row and return null when nothing matches.
 * GetCardNo reads its prefix and suffix from RetailGlobal, and the class keeps no state of its
 * own.
 */
using System;
using System.Data;
using iShop4POS.BLL;
using iShop4POS.MODEL;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Management;

namespace iShop4POS.Commen
{
    /// <summary>
    /// Has no fields and only static members, so no instance or setup is needed beyond RetailGlobal
    /// being filled for the members that read it.
    /// </summary>
    public class CommonMethod
    {
        /// <summary>
        /// 检查输入值是否是数字
        /// </summary>
        /// <param name="digitValue">测试的值</param>
        /// <returns></returns>
        public static bool IsDigit(string digitValue)
        {
            // Starts true and turns false only if conversion throws, so "12.5" gives true while
            // "abc", "" or a value beyond the decimal range gives false.
            bool retFlag = true;

            try
            {
                // Parsing follows the current culture's number format, and a null string converts
                // to 0, so null is reported as a number.
                Convert.ToDecimal(digitValue);
            }
            catch
            {
                retFlag = false;
            }

            return retFlag;
        }

        /// <summary>
        /// 根据会员卡ID，获取会员卡信息
        /// </summary>
        /// <param name="card_id"></param>
        /// <param name="isSave">是否保存数据到本地</param>
        /// <param name="vipDctType">会员折扣类型 全折/积分/全折+积分</param>
        /// <returns></returns>
        public static t_rm_vip_info GetVipInfo(String card_id, bool isSave, string vipDctType)
        {
            t_rm_vip_info vipInfo = null;

            // isSave and vipDctType are passed through unchanged, and their effect is decided
            // inside ServerBll.
            DataTable dtVip = RetailGlobal.ServerBll.GetSingleVipCard(card_id, isSave, vipDctType);
            // A null or empty table makes the method return null instead of throwing.
            if (dtVip != null && dtVip.Rows.Count > 0)
            {
                vipInfo = new t_rm_vip_info();

                // Only the first row is read, even when several come back, and column names need
                // not match property names; card_no fills card_flowno.
                vipInfo.card_id = dtVip.Rows[0]["card_id"].ToString();
                vipInfo.card_flowno = dtVip.Rows[0]["card_no"].ToString();
                vipInfo.card_type = dtVip.Rows[0]["card_type"].ToString();
                vipInfo.type_name = dtVip.Rows[0]["type_name"].ToString();
                vipInfo.sale_way = dtVip.Rows[0]["sale_way"].ToString();
                vipInfo.price_type = dtVip.Rows[0]["price_type"].ToString();
                vipInfo.saving_flag = dtVip.Rows[0]["saving_flag"].ToString();
                // The value is turned into text before conversion, so a DBNull becomes an empty
                // string and the conversion throws a FormatException.
                vipInfo.discount = Convert.ToDecimal(dtVip.Rows[0]["discount"].ToString());
                vipInfo.acc_num = Convert.ToDecimal(dtVip.Rows[0]["acc_num"].ToString());
                vipInfo.dec_num = Convert.ToDecimal(dtVip.Rows[0]["dec_num"].ToString());
                // Converting a DBNull straight to Int32 throws an InvalidCastException, so use_num
                // and consum_count must hold values.
                vipInfo.use_num = Convert.ToInt32(dtVip.Rows[0]["use_num"]);
                vipInfo.consum_count = Convert.ToInt32(dtVip.Rows[0]["consum_count"]);
                vipInfo.vip_name = dtVip.Rows[0]["vip_name"].ToString();
                vipInfo.card_status = Convert.ToChar(dtVip.Rows[0]["card_status"]);
                // Birthday and end date are set only when the column text is non-empty, otherwise
                // the property keeps the value it had on creation.
                if (!string.IsNullOrEmpty(dtVip.Rows[0]["birthday"].ToString()))
                {
                    vipInfo.birthday = Convert.ToDateTime(dtVip.Rows[0]["birthday"]);
                }
                if (!string.IsNullOrEmpty(dtVip.Rows[0]["vip_end_date"].ToString()))
                {
                    vipInfo.vip_end_date = Convert.ToDateTime(dtVip.Rows[0]["vip_end_date"]);
                }

                vipInfo.bth_flag = dtVip.Rows[0]["bth_flag"].ToString();

                // The remaining balance stays as text and is not converted to a number here.
                vipInfo.residual_amt = dtVip.Rows[0]["residual_amt"].ToString();
                vipInfo.vip_tel = dtVip.Rows[0]["vip_tel"].ToString();
                vipInfo.mobile = dtVip.Rows[0]["mobile"].ToString();
                vipInfo.HomePlace = dtVip.Rows[0]["homeplace"].ToString();
                vipInfo.RegPlace = dtVip.Rows[0]["reg_place"].ToString();
                vipInfo.LivePlace = dtVip.Rows[0]["live_place"].ToString();
                vipInfo.Company = dtVip.Rows[0]["company"].ToString();
                // The card password is trimmed of surrounding whitespace before it is stored.
                vipInfo.card_pass = SIString.TryStr(dtVip.Rows[0]["card_pass"]).Trim();
            }

            return vipInfo;
        }

        /// <summary>
        /// 根据会员卡ID，获取会员卡信息
        /// </summary>
        /// <param name="card_id"></param>
        /// <returns></returns>
        public static t_rm_vip_info GetVipInfoByRow(String card_id, DataTable dt)
        {
            t_rm_vip_info vipInfo = null;

            // A null or empty card_id returns null without touching dt.
            if (!string.IsNullOrEmpty(card_id))
            {
                // Single quotes are doubled so an id such as O'Neil becomes card_id='O''Neil' in
                // the filter and matches literally.
                DataRow[] dtVip = dt.Select(string.Format(" card_id='{0}' ", card_id.Replace("'", "''")));
                if (dtVip != null && dtVip.Length > 0)
                {
                    vipInfo = new t_rm_vip_info();

                    // The mapping repeats GetVipInfo column for column, so a column change must be
                    // made in both places.
                    vipInfo.card_id = dtVip[0]["card_id"].ToString();
                    vipInfo.card_flowno = dtVip[0]["card_no"].ToString();
                    vipInfo.card_type = dtVip[0]["card_type"].ToString();
                    vipInfo.type_name = dtVip[0]["type_name"].ToString();
                    vipInfo.sale_way = dtVip[0]["sale_way"].ToString();
                    vipInfo.price_type = dtVip[0]["price_type"].ToString();
                    vipInfo.saving_flag = dtVip[0]["saving_flag"].ToString();
                    vipInfo.discount = Convert.ToDecimal(dtVip[0]["discount"].ToString());
                    vipInfo.acc_num = Convert.ToDecimal(dtVip[0]["acc_num"].ToString());
                    vipInfo.dec_num = Convert.ToDecimal(dtVip[0]["dec_num"].ToString());
                    vipInfo.use_num = Convert.ToInt32(dtVip[0]["use_num"]);
                    vipInfo.consum_count = Convert.ToInt32(dtVip[0]["consum_count"]);
                    vipInfo.vip_name = dtVip[0]["vip_name"].ToString();
                    vipInfo.card_status = Convert.ToChar(dtVip[0]["card_status"]);
                    if (!string.IsNullOrEmpty(dtVip[0]["birthday"].ToString()))
                    {
                        vipInfo.birthday = Convert.ToDateTime(dtVip[0]["birthday"]);
                    }
                    if (!string.IsNullOrEmpty(dtVip[0]["vip_end_date"].ToString()))
                    {
                        vipInfo.vip_end_date = Convert.ToDateTime(dtVip[0]["vip_end_date"]);
                    }

                    vipInfo.bth_flag = dtVip[0]["bth_flag"].ToString();

                    vipInfo.residual_amt = dtVip[0]["residual_amt"].ToString();
                    vipInfo.vip_tel = dtVip[0]["vip_tel"].ToString();
                    vipInfo.mobile = dtVip[0]["mobile"].ToString();
                    vipInfo.HomePlace = dtVip[0]["homeplace"].ToString();
                    vipInfo.RegPlace = dtVip[0]["reg_place"].ToString();
                    vipInfo.LivePlace = dtVip[0]["live_place"].ToString();
                    vipInfo.Company = dtVip[0]["company"].ToString();
                    vipInfo.card_pass = SIString.TryStr(dtVip[0]["card_pass"]).Trim();
                }
            }

            return vipInfo;
        }


        /// <summary>
        /// 根据会员卡号，获取前后缀去掉的卡号
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public static string GetCardNo(string cardNo)
        {
            // Null and empty input come back unchanged.
            if (string.IsNullOrEmpty(cardNo))
            {
                return cardNo;
            }

            //卡号前缀消去
            if (cardNo.StartsWith(RetailGlobal.VipNoPrefix) && RetailGlobal.VipNoPrefix.Length > 0)
            {
                // Only one leading copy is removed; with prefix "VIP", "VIPVIP12" becomes "VIP12".
                cardNo = cardNo.Substring(RetailGlobal.VipNoPrefix.Length);
            }

            //卡号后缀消去
            if (cardNo.EndsWith(RetailGlobal.VipNoPostfix) && RetailGlobal.VipNoPostfix.Length > 0)
            {
                // The suffix test runs on the already trimmed text; with prefix "VIP" and suffix
                // "#", "VIP1234#" gives "1234#" and then "1234".
                cardNo = cardNo.Substring(0, cardNo.Length - RetailGlobal.VipNoPostfix.Length);
            }

            return cardNo;
        }

        /// <summary>
        /// 取农历日期
        /// </summary>
        /// <returns></returns>
        public static DateTime GetLaunDay()
        {
            DateTime LaunDay = DateTime.Now;
            // The lunar month and day come from the project's ChineseCalendar built for the
            // current moment.
            ChineseCalendar clander = new ChineseCalendar(DateTime.Now);
            string month = clander.ChineseMonth.ToString();
            // Month and day are zero-padded so the string reads as yyyy-MM-dd, e.g. month 3, day 7
            // gives "2000-03-07".
            if (clander.ChineseMonth < 10)
                month = string.Format("0{0}", clander.ChineseMonth);

            // The day is padded the same way as the month.
            string day = clander.ChineseDay.ToString();
            if (clander.ChineseDay < 10)
                day = string.Format("0{0}", clander.ChineseDay);
            // The lunar month and day are packed into a Gregorian DateTime, so the result is only a
            // carrier for those two numbers, not a real calendar date. The carrier year is the leap
            // year 2000, so lunar 2-29 has a Gregorian form. Lunar 2-30 has none and gives
            // DateTime.MaxValue, whose 12-31 is no lunar birthday.
            if (!DateTime.TryParse(string.Format("2000-{0}-{1}", month, day), out LaunDay))
                LaunDay = DateTime.MaxValue;
            // Callers get either the packed lunar month and day or DateTime.MaxValue.
            return LaunDay;
        }
    }
}
