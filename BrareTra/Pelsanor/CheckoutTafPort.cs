namespace BrareTra.Pelsanor {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CheckoutTafPortBinding", Namespace="http://ws.gw.mt.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(gatewayBaseCommand))]
    public partial class CheckoutTafService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback scanTafOperationCompleted;
        
        private System.Threading.SendOrPostCallback undoScanTAFOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public CheckoutTafService() {
            this.Url = global::BrareTra.Properties.Settings.Default.BrareTra_Pelsanor_CheckoutTafService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event scanTafCompletedEventHandler scanTafCompleted;
        
        /// <remarks/>
        public event undoScanTAFCompletedEventHandler undoScanTAFCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.gw.mt.com/", ResponseNamespace="http://ws.gw.mt.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public scanTafResponseReturn scanTaf([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] scanTafCheckoutTafRequestCmd checkoutTafRequestCmd) {
            object[] results = this.Invoke("scanTaf", new object[] {
                        checkoutTafRequestCmd});
            return ((scanTafResponseReturn)(results[0]));
        }
        
        /// <remarks/>
        public void scanTafAsync(scanTafCheckoutTafRequestCmd checkoutTafRequestCmd) {
            this.scanTafAsync(checkoutTafRequestCmd, null);
        }
        
        /// <remarks/>
        public void scanTafAsync(scanTafCheckoutTafRequestCmd checkoutTafRequestCmd, object userState) {
            if ((this.scanTafOperationCompleted == null)) {
                this.scanTafOperationCompleted = new System.Threading.SendOrPostCallback(this.OnscanTafOperationCompleted);
            }
            this.InvokeAsync("scanTaf", new object[] {
                        checkoutTafRequestCmd}, this.scanTafOperationCompleted, userState);
        }
        
        private void OnscanTafOperationCompleted(object arg) {
            if ((this.scanTafCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.scanTafCompleted(this, new scanTafCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://ws.gw.mt.com/", ResponseNamespace="http://ws.gw.mt.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool undoScanTAF([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] undoScanTAFCheckoutTafRequestCmd checkoutTafRequestCmd) {
            object[] results = this.Invoke("undoScanTAF", new object[] {
                        checkoutTafRequestCmd});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void undoScanTAFAsync(undoScanTAFCheckoutTafRequestCmd checkoutTafRequestCmd) {
            this.undoScanTAFAsync(checkoutTafRequestCmd, null);
        }
        
        /// <remarks/>
        public void undoScanTAFAsync(undoScanTAFCheckoutTafRequestCmd checkoutTafRequestCmd, object userState) {
            if ((this.undoScanTAFOperationCompleted == null)) {
                this.undoScanTAFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnundoScanTAFOperationCompleted);
            }
            this.InvokeAsync("undoScanTAF", new object[] {
                        checkoutTafRequestCmd}, this.undoScanTAFOperationCompleted, userState);
        }
        
        private void OnundoScanTAFOperationCompleted(object arg) {
            if ((this.undoScanTAFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.undoScanTAFCompleted(this, new undoScanTAFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gw.mt.com/")]
    public abstract partial class gatewayBaseCommand {
        
        private string modeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gw.mt.com/")]
    public partial class scanTafCheckoutTafRequestCmd : gatewayBaseCommand {
        
        private int receiptIDField;
        
        private bool receiptIDFieldSpecified;
        
        private short departmentIDField;
        
        private bool departmentIDFieldSpecified;
        
        private short scaleIDField;
        
        private bool scaleIDFieldSpecified;
        
        private string receiptDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ReceiptID {
            get {
                return this.receiptIDField;
            }
            set {
                this.receiptIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptIDSpecified {
            get {
                return this.receiptIDFieldSpecified;
            }
            set {
                this.receiptIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short DepartmentID {
            get {
                return this.departmentIDField;
            }
            set {
                this.departmentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepartmentIDSpecified {
            get {
                return this.departmentIDFieldSpecified;
            }
            set {
                this.departmentIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short ScaleID {
            get {
                return this.scaleIDField;
            }
            set {
                this.scaleIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleIDSpecified {
            get {
                return this.scaleIDFieldSpecified;
            }
            set {
                this.scaleIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReceiptDate {
            get {
                return this.receiptDateField;
            }
            set {
                this.receiptDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gw.mt.com/")]
    public partial class scanTafResponseReturn {
        
        private CheckoutTAFTypeEnumeration checkoutTAFTypeField;
        
        private bool checkoutTAFTypeFieldSpecified;
        
        private int receiptIDField;
        
        private bool receiptIDFieldSpecified;
        
        private short departmentIDField;
        
        private bool departmentIDFieldSpecified;
        
        private short scaleIDField;
        
        private bool scaleIDFieldSpecified;
        
        private string receiptDateField;
        
        private scanTafResponseReturnArticleData[] articleDataField;
        
        private string bestBeforeDateField;
        
        private string prepackDateField;
        
        private string lotReferenceField;
        
        private scanTafResponseReturnLotMasks[] lotMasksField;
        
        private string checkoutDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CheckoutTAFTypeEnumeration CheckoutTAFType {
            get {
                return this.checkoutTAFTypeField;
            }
            set {
                this.checkoutTAFTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckoutTAFTypeSpecified {
            get {
                return this.checkoutTAFTypeFieldSpecified;
            }
            set {
                this.checkoutTAFTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ReceiptID {
            get {
                return this.receiptIDField;
            }
            set {
                this.receiptIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptIDSpecified {
            get {
                return this.receiptIDFieldSpecified;
            }
            set {
                this.receiptIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short DepartmentID {
            get {
                return this.departmentIDField;
            }
            set {
                this.departmentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepartmentIDSpecified {
            get {
                return this.departmentIDFieldSpecified;
            }
            set {
                this.departmentIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short ScaleID {
            get {
                return this.scaleIDField;
            }
            set {
                this.scaleIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleIDSpecified {
            get {
                return this.scaleIDFieldSpecified;
            }
            set {
                this.scaleIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReceiptDate {
            get {
                return this.receiptDateField;
            }
            set {
                this.receiptDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ArticleData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public scanTafResponseReturnArticleData[] ArticleData {
            get {
                return this.articleDataField;
            }
            set {
                this.articleDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BestBeforeDate {
            get {
                return this.bestBeforeDateField;
            }
            set {
                this.bestBeforeDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PrepackDate {
            get {
                return this.prepackDateField;
            }
            set {
                this.prepackDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LotReference {
            get {
                return this.lotReferenceField;
            }
            set {
                this.lotReferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LotMasks", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public scanTafResponseReturnLotMasks[] LotMasks {
            get {
                return this.lotMasksField;
            }
            set {
                this.lotMasksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CheckoutDate {
            get {
                return this.checkoutDateField;
            }
            set {
                this.checkoutDateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gw.mt.com/")]
    public partial class scanTafResponseReturnArticleData {
        
        private string uANField;
        
        private string nameField;
        
        private CheckoutTAFPLUTypeEnumeration pLUTypeField;
        
        private bool pLUTypeFieldSpecified;
        
        private int articleWeightField;
        
        private bool articleWeightFieldSpecified;
        
        private int noOfItemsField;
        
        private bool noOfItemsFieldSpecified;
        
        private int basePriceField;
        
        private bool basePriceFieldSpecified;
        
        private int amountField;
        
        private bool amountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UAN {
            get {
                return this.uANField;
            }
            set {
                this.uANField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CheckoutTAFPLUTypeEnumeration PLUType {
            get {
                return this.pLUTypeField;
            }
            set {
                this.pLUTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PLUTypeSpecified {
            get {
                return this.pLUTypeFieldSpecified;
            }
            set {
                this.pLUTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ArticleWeight {
            get {
                return this.articleWeightField;
            }
            set {
                this.articleWeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArticleWeightSpecified {
            get {
                return this.articleWeightFieldSpecified;
            }
            set {
                this.articleWeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NoOfItems {
            get {
                return this.noOfItemsField;
            }
            set {
                this.noOfItemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NoOfItemsSpecified {
            get {
                return this.noOfItemsFieldSpecified;
            }
            set {
                this.noOfItemsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int BasePrice {
            get {
                return this.basePriceField;
            }
            set {
                this.basePriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BasePriceSpecified {
            get {
                return this.basePriceFieldSpecified;
            }
            set {
                this.basePriceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountSpecified {
            get {
                return this.amountFieldSpecified;
            }
            set {
                this.amountFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gw.mt.com/")]
    public partial class scanTafResponseReturnLotMasks {
        
        private short maskIndexField;
        
        private bool maskIndexFieldSpecified;
        
        private string maskValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short MaskIndex {
            get {
                return this.maskIndexField;
            }
            set {
                this.maskIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaskIndexSpecified {
            get {
                return this.maskIndexFieldSpecified;
            }
            set {
                this.maskIndexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MaskValue {
            get {
                return this.maskValueField;
            }
            set {
                this.maskValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ws.gw.mt.com/")]
    public partial class undoScanTAFCheckoutTafRequestCmd : gatewayBaseCommand {
        
        private int receiptIDField;
        
        private bool receiptIDFieldSpecified;
        
        private short departmentIDField;
        
        private bool departmentIDFieldSpecified;
        
        private short scaleIDField;
        
        private bool scaleIDFieldSpecified;
        
        private string receiptDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ReceiptID {
            get {
                return this.receiptIDField;
            }
            set {
                this.receiptIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptIDSpecified {
            get {
                return this.receiptIDFieldSpecified;
            }
            set {
                this.receiptIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short DepartmentID {
            get {
                return this.departmentIDField;
            }
            set {
                this.departmentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepartmentIDSpecified {
            get {
                return this.departmentIDFieldSpecified;
            }
            set {
                this.departmentIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public short ScaleID {
            get {
                return this.scaleIDField;
            }
            set {
                this.scaleIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScaleIDSpecified {
            get {
                return this.scaleIDFieldSpecified;
            }
            set {
                this.scaleIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReceiptDate {
            get {
                return this.receiptDateField;
            }
            set {
                this.receiptDateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gw.mt.com/")]
    public enum CheckoutTAFTypeEnumeration {
        
        /// <remarks/>
        TICKET,
        
        /// <remarks/>
        ETIQUETTE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ws.gw.mt.com/")]
    public enum CheckoutTAFPLUTypeEnumeration {
        
        /// <remarks/>
        WEIGHT,
        
        /// <remarks/>
        PIECE,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void scanTafCompletedEventHandler(object sender, scanTafCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class scanTafCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal scanTafCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public scanTafResponseReturn Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((scanTafResponseReturn)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void undoScanTAFCompletedEventHandler(object sender, undoScanTAFCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class undoScanTAFCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal undoScanTAFCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
}
