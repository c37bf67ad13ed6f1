/*
 * Plain data holder for a customer order: customer number, name, phone, address, order amount,
 * order date and memo, with no validation or behaviour.
 */
using System;
namespace iShop4POS.MODEL
{
    public class t_rm_cusorder
    {
        /// <summary>
        /// 整单客户接单
        /// </summary>
        public t_rm_cusorder()
        { }
        #region Model
        public string CusNo { get; set; }
        public string CusName { get; set; }
        public string CusTel { get; set; }
        public string CusAddr { get; set; }
        public decimal CusOrdAmt { get; set; }
        public DateTime OrdDate { get; set; }
        public string Memo { get; set; }
        #endregion Model

    }
}
