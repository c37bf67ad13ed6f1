/*
 * Serializable data holder that pairs an item number and name with a plu_key string and a memo;
 * each property reads and writes its backing field with no checks.
 */
using System;
namespace iShop4POS.MODEL
{
    [Serializable()]
    public class t_sys_plukey
    {
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _plu_key;
        public string plu_key
        {
            get { return _plu_key; }
            set { _plu_key = value; }
        }
        private string _memo;
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

  }
}
