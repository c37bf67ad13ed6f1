// PosService 返回的会员、优惠券数据类型
namespace iShop4POS.WebServicePosInfo {
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pos-sync.example/")]
    public partial class t_rm_vip_info {
        
        /// <summary>
        /// Each private field here only backs the public property of the same stem. XmlSerializer
        /// reads and writes the public properties, not these fields, so the XML element names are
        /// card_id, card_no and so on, in the type's namespace. Renaming a property changes the
        /// element the proxy expects in the service reply.
        /// </summary>
        private string card_idField;
        
        private string card_noField;
        
        private string card_typeField;
        
        private string type_nameField;
        
        private string vip_nameField;
        
        private string sale_wayField;
        
        private string price_typeField;
        
        private string saving_flagField;
        
        /// <summary>
        /// discount, acc_num and dec_num are decimals. If the reply leaves one out, it stays at 0
        /// and looks the same as a sent zero. XmlSerializer parses decimals in invariant form, so a
        /// value such as 12.5 must use a dot.
        /// </summary>
        private decimal discountField;
        
        private decimal acc_numField;
        
        private decimal dec_numField;
        
        /// <summary>
        /// use_num maps to xs:int. If it is missing, it stays 0. A reply value with a fraction,
        /// such as 1.5, makes deserialization of the whole object fail instead of being rounded.
        /// </summary>
        private int use_numField;
        
        /// <summary>
        /// XmlSerializer carries a char as its numeric UTF-16 code, not as text. A card_status of
        /// '1' travels as 49. If the element is missing, the property stays '\0'.
        /// </summary>
        private char card_statusField;
        
        /// <summary>
        /// birthday is a non-nullable DateTime. When the reply omits it, the property stays at
        /// DateTime.MinValue, so this value alone cannot show whether a birthday was sent.
        /// </summary>
        private System.DateTime birthdayField;
        
        private string bth_flagField;
        
        private System.Nullable<System.DateTime> vip_end_dateField;
        
        /// <summary>
        /// The accessors only store and return the field, with no trimming, defaulting or checks,
        /// so values arrive exactly as deserialized. A string element that is absent leaves null,
        /// while an empty element gives an empty string.
        /// </summary>
        public string card_id {
            get {
                return this.card_idField;
            }
            set {
                this.card_idField = value;
            }
        }
        
        public string card_no {
            get {
                return this.card_noField;
            }
            set {
                this.card_noField = value;
            }
        }
        
        public string card_type {
            get {
                return this.card_typeField;
            }
            set {
                this.card_typeField = value;
            }
        }
        
        public string type_name {
            get {
                return this.type_nameField;
            }
            set {
                this.type_nameField = value;
            }
        }
        
        public string vip_name {
            get {
                return this.vip_nameField;
            }
            set {
                this.vip_nameField = value;
            }
        }
        
        public string sale_way {
            get {
                return this.sale_wayField;
            }
            set {
                this.sale_wayField = value;
            }
        }
        
        public string price_type {
            get {
                return this.price_typeField;
            }
            set {
                this.price_typeField = value;
            }
        }
        
        public string saving_flag {
            get {
                return this.saving_flagField;
            }
            set {
                this.saving_flagField = value;
            }
        }
        
        public decimal discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public decimal acc_num {
            get {
                return this.acc_numField;
            }
            set {
                this.acc_numField = value;
            }
        }
        
        public decimal dec_num {
            get {
                return this.dec_numField;
            }
            set {
                this.dec_numField = value;
            }
        }
        
        public int use_num {
            get {
                return this.use_numField;
            }
            set {
                this.use_numField = value;
            }
        }
        
        public char card_status {
            get {
                return this.card_statusField;
            }
            set {
                this.card_statusField = value;
            }
        }
        
        public System.DateTime birthday {
            get {
                return this.birthdayField;
            }
            set {
                this.birthdayField = value;
            }
        }
        
        public string bth_flag {
            get {
                return this.bth_flagField;
            }
            set {
                this.bth_flagField = value;
            }
        }
        
        /// <summary>
        /// Unlike birthday, vip_end_date is nullable and marked IsNullable=true. A null value is
        /// written as an element with xsi:nil="true" rather than left out. Such an element reads
        /// back as null, not as DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> vip_end_date {
            get {
                return this.vip_end_dateField;
            }
            set {
                this.vip_end_dateField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pos-sync.example/")]
    public partial class t_rm_gift_certificate {
        
        /// <summary>
        /// The layout matches t_rm_vip_info: private fields behind pass-through properties, with
        /// element names taken from the properties. Strings left out of the reply stay null, and
        /// gift_money stays 0, so a certificate with no amount and one with a zero amount cannot be
        /// told apart here.
        /// </summary>
        private string giftcert_noField;
        
        private string gift_clsField;
        
        private string gift_cls_nameField;
        
        private decimal gift_moneyField;
        
        private string statusField;
        
        public string giftcert_no {
            get {
                return this.giftcert_noField;
            }
            set {
                this.giftcert_noField = value;
            }
        }
        
        public string gift_cls {
            get {
                return this.gift_clsField;
            }
            set {
                this.gift_clsField = value;
            }
        }
        
        public string gift_cls_name {
            get {
                return this.gift_cls_nameField;
            }
            set {
                this.gift_cls_nameField = value;
            }
        }
        
        public decimal gift_money {
            get {
                return this.gift_moneyField;
            }
            set {
                this.gift_moneyField = value;
            }
        }
        
        /// <summary>
        /// status is kept as a plain string, so any check on it must compare the text exactly as
        /// the service sent it. Leading or trailing spaces are not removed.
        /// </summary>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}
