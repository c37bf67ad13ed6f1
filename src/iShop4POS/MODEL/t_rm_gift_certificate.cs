/*
 * Serializable record of a gift certificate with five properties, each a plain get and set over a
 * private field. The string fields start as empty strings and gift_money starts at 0, so a new
 * instance has no null strings.
 */
using System;
namespace iShop4POS.MODEL
{
    /// <summary>
    /// 实体类t_rm_gift_certificate
    /// </summary>
    [Serializable]
    public class t_rm_gift_certificate
    {
        #region Model
        private string _giftcert_no = string.Empty;
        private string _gift_cls = string.Empty;
        private string _gift_cls_name = string.Empty;
        private decimal _gift_money;
        private string _status = string.Empty;
        /// <summary>
        /// Setters store whatever they are given, including null, so the empty-string defaults hold
        /// only until a property is assigned.
        /// </summary>
        public string giftcert_no
        {
            set { _giftcert_no = value; }
            get { return _giftcert_no; }
        }
        public string gift_cls
        {
            set { _gift_cls = value; }
            get { return _gift_cls; }
        }
        public string gift_cls_name
        {
            set { _gift_cls_name = value; }
            get { return _gift_cls_name; }
        }
        public decimal gift_money
        {
            set { _gift_money = value; }
            get { return _gift_money; }
        }
        public string status
        {
            set { _status = value; }
            get { return _status; }
        }
        #endregion Model

    }
}
