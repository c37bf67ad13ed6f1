// DownloadService 代理的异步完成事件类型与校验值类型
namespace iShop4POS.WebServiceDownload {
    
    
    /// <summary>
    /// Handlers of this type receive the sender and a GetCheckValueCompletedEventArgs that carries
    /// the error, the cancel flag, the user state and the result of one finished call.
    /// </summary>
    public delegate void GetCheckValueCompletedEventHandler(object sender, GetCheckValueCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCheckValueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Result reads only element 0 of this array; the array reference is stored as passed.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// internal, so only code in this assembly can create it; exception, cancelled and
        /// userState go to AsyncCompletedEventArgs, which exposes them as Error, Cancelled and
        /// UserState.
        /// </summary>
        internal GetCheckValueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public t_sys_chk_value Result {
            get {
                // Throws InvalidOperationException if the call was cancelled and a
                // TargetInvocationException wrapping Error if it failed, so results is read only
                // after a successful call; each read of Result repeats this check.
                this.RaiseExceptionIfNecessary();
                // The cast targets the t_sys_chk_value of this namespace, not
                // iShop4POS.MODEL.t_sys_chk_value; the two share member names but are separate
                // types, so moving a value into the model means copying chkCount and chkAvg.
                return ((t_sys_chk_value)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Same layout as the GetCheckValue pair, for the event whose result is a bool.
    /// </summary>
    public delegate void UpdateItemFlagCompletedEventHandler(object sender, UpdateItemFlagCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateItemFlagCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateItemFlagCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxes element 0 to bool: a null element throws NullReferenceException and a
                // boxed value of another type throws InvalidCastException, both after the error
                // check above has passed.
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// UserState returns whatever state object was given to the base constructor, which lets a
    /// handler of this type tell overlapping calls apart.
    /// </summary>
    public delegate void GetZipPosInfoCompletedEventHandler(object sender, GetZipPosInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipPosInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipPosInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A cast to string never throws on null, so Result can be null without any
                // exception once the error check passes.
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipCashierInfoCompletedEventHandler(object sender, GetZipCashierInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipCashierInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// As with the other event args, the array is kept but not read until Result is accessed,
        /// so a handler that only checks Error never touches it.
        /// </summary>
        private object[] results;
        
        internal GetZipCashierInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                // Reading Result on a failed call throws the wrapped exception instead of
                // returning a string; handlers can test Error first to avoid the throw.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// This pair follows the same layout, with a string Result taken from element 0.
    /// </summary>
    public delegate void GetZipBranchInfoCompletedEventHandler(object sender, GetZipBranchInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipBranchInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipBranchInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                // Cancelled is checked on every read, so a call marked cancelled never yields a
                // string here, even if results holds one.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipSysParamCompletedEventHandler(object sender, GetZipSysParamCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipSysParamCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// The base constructor stores exception, cancelled and userState for reading; this class
        /// adds only the results array.
        /// </summary>
        internal GetZipSysParamCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 is cast straight to string; any further parsing of that text is left
                // to the handler.
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipBaseCodeCompletedEventHandler(object sender, GetZipBaseCodeCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipBaseCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// No copy of the array is taken, so any later change to it by its creator would show
        /// through Result.
        /// </summary>
        internal GetZipBaseCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            // Result is a property evaluated on each access, not a cached field, so reading it in
            // a loop repeats the check and the cast each time.
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// The sender argument of this delegate is the object that raised the event, not the event-args
    /// object.
    /// </summary>
    public delegate void GetZipItemClsCompletedEventHandler(object sender, GetZipItemClsCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipItemClsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipItemClsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipItemInfoCompletedEventHandler(object sender, GetZipItemInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipItemInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipItemInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Error, Cancelled and UserState come from AsyncCompletedEventArgs; Result is the only
        /// member this class adds.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipItemBarCodeCompletedEventHandler(object sender, GetZipItemBarCodeCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipItemBarCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipItemBarCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            // A cancelled call throws here even if a reply string was already stored in results.
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipItemCombCompletedEventHandler(object sender, GetZipItemCombCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipItemCombCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipItemCombCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Whatever text or null element 0 holds is returned as is.
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipBranchPriceCompletedEventHandler(object sender, GetZipBranchPriceCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipBranchPriceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipBranchPriceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                // The InnerException of the TargetInvocationException carries the original error,
                // so a handler that catches around Result finds the cause there.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// The capital M in PayMent appears in both the delegate and the event-args type name, and the
    /// two must stay in step because the delegate references the type.
    /// </summary>
    public delegate void GetZipPayMentInfoCompletedEventHandler(object sender, GetZipPayMentInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipPayMentInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipPayMentInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipPromotionInfoCompletedEventHandler(object sender, GetZipPromotionInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipPromotionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipPromotionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                // A read that does not throw means the call ended without error or cancellation,
                // because the check runs before the cast.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipVipTypeInfoCompletedEventHandler(object sender, GetZipVipTypeInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipVipTypeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipVipTypeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Result is a string here, while the GetZipVipInfo pair below returns a DataTable, so
        /// handlers for the two are not interchangeable.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipVipInfoCompletedEventHandler(object sender, GetZipVipInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipVipInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipVipInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 is cast to DataTable; a null element gives a null table, and a value
                // of another type throws InvalidCastException.
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    public delegate void GetZipMailMsgInfoCompletedEventHandler(object sender, GetZipMailMsgInfoCompletedEventArgs e);
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipMailMsgInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipMailMsgInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Result is a plain string, not a t_sys_mailmsg_info; any conversion into that model
        /// happens outside this class.
        /// </summary>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pos-sync.example/")]
    public partial class t_sys_chk_value {
        
        /// <summary>
        /// XmlType binds this class to the service's XML namespace, and XmlSerializer fills it
        /// through the public properties by element name, so renaming chkCount or chkAvg would
        /// leave that value at its default of 0.
        /// </summary>
        private int chkCountField;
        
        private decimal chkAvgField;
        
        /// <summary>
        /// Stays 0 when the reply leaves out the element, which cannot be told apart from a real
        /// count of zero.
        /// </summary>
        public int chkCount {
            get {
                return this.chkCountField;
            }
            set {
                this.chkCountField = value;
            }
        }
        
        /// <summary>
        /// chkAvg is a decimal read from XML text in the invariant format, so the average keeps its
        /// exact digits whatever the local regional settings.
        /// </summary>
        public decimal chkAvg {
            get {
                return this.chkAvgField;
            }
            set {
                this.chkAvgField = value;
            }
        }
    }
}
