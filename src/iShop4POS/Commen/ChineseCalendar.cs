/*
 * Converts a Gregorian date to lunar year, month and day with ChineseLunisolarCalendar. The month
 * is mapped from the calendar's sequential numbering back to its named month.
 */
using System;
using System.Globalization;

namespace iShop4POS.Commen
{
    /// <summary>
    /// 农历日期（会员生日按农历比较）；闰月按月序号之后的同名月算
    /// </summary>
    public class ChineseCalendar
    {
        /// <summary>
        /// One static calendar instance is shared by all objects.
        /// </summary>
        private static readonly ChineseLunisolarCalendar _calendar = new ChineseLunisolarCalendar();

        public int ChineseYear { get; private set; }
        public int ChineseMonth { get; private set; }
        public int ChineseDay { get; private set; }

        public ChineseCalendar(DateTime date)
        {
            ChineseYear = _calendar.GetYear(date);
            int month = _calendar.GetMonth(date);
            // GetLeapMonth returns 0 in a year without a leap month. If it returns 7 (a leap month
            // after the sixth), sequence 7 maps to 6 and sequence 8 maps to 7.
            int leapMonth = _calendar.GetLeapMonth(ChineseYear);
            // 有闰月的年份，闰月及其后的月序号比月份大 1
            ChineseMonth = (leapMonth > 0 && month >= leapMonth) ? month - 1 : month;
            ChineseDay = _calendar.GetDayOfMonth(date);
        }
    }
}
