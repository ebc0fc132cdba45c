/*
 * Holds one organisation's contact, banking and tax details as ten strings. An instance can be
 * built empty and then filled through the setters, or built in one step with the ten-argument
 * constructor. After either path, each property simply reads and writes its own field.
 */
namespace Nodes.Asset.Model
{
    /// <summary>
    /// CompanyInfoObj 的摘要说明
    /// </summary>
    public class CompanyInfoObj
    {
        /// <summary>
        /// No field has an initializer, so after the parameterless constructor every property
        /// returns null. This differs from the model classes that default their strings to
        /// string.Empty.
        /// </summary>
        private string companyname;
        private string address;
        private string postCode;
        private string legalRepresentative;
        private string representation;
        private string phone;
        private string fax;
        private string openingbank;
        private string accountNumber;
        private string taxCode;
        /// <summary>
        /// 构建函数1
        /// </summary>
        public CompanyInfoObj()
        {
        }
        /// <summary>
        /// 构建函数2
        /// </summary>
        /// <param name="companyname">单位名称</param>
        /// <param name="address">单位地址</param>
        /// <param name="postCode">邮政编码</param>
        /// <param name="legalRepresentative">法人代表</param>
        /// <param name="representation">委托代表</param>
        /// <param name="phone">固定电话</param>
        /// <param name="fax">传真</param>
        /// <param name="openingbank">开户银行</param>
        /// <param name="accountNumber">账号</param>
        /// <param name="taxCode">税号</param>
        public CompanyInfoObj(string companyname, string address, string postCode, string legalRepresentative, string representation, string phone, string fax, string openingbank, string accountNumber, string taxCode)
        {
            // this. is needed because each parameter has the same name as its field; without it
            // the parameter would be assigned to itself and the field would stay null. Arguments
            // are taken by position and are all strings, so passing two in the wrong order still
            // compiles and silently stores them in the wrong fields.
            this.companyname = companyname;
            this.address = address;
            this.postCode = postCode;
            this.legalRepresentative = legalRepresentative;
            this.representation = representation;
            this.phone = phone;
            this.fax = fax;
            this.openingbank = openingbank;
            this.accountNumber = accountNumber;
            this.taxCode = taxCode;
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string Companyname
        {
            get { return companyname; }
            set { companyname = value; }
        }
        /// <summary>
        /// 单位地址
        /// </summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string PostCode
        {
            // The postal code, phone, fax, account number and tax code are kept as strings, so
            // leading zeros and separators are preserved. No format or length check is made on any
            // of them.
            get { return postCode; }
            set { postCode = value; }
        }
        /// <summary>
        /// 法人代表
        /// </summary>
        public string LegalRepresentative
        {
            get { return legalRepresentative; }
            set { legalRepresentative = value; }
        }
        /// <summary>
        /// 委托代表
        /// </summary>
        public string Representation
        {
            get { return representation; }
            set { representation = value; }
        }
        /// <summary>
        /// 固定电话
        /// </summary>
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
        /// <summary>
        /// 开户银行
        /// </summary>
        public string Openingbank
        {
            get { return openingbank; }
            set { openingbank = value; }
        }
        /// <summary>
        /// 账号
        /// </summary>
        public string AccountNumber
        {
            get { return accountNumber; }
            set { accountNumber = value; }
        }
        /// <summary>
        /// 税号
        /// </summary>
        public string TaxCode
        {
            get { return taxCode; }
            set { taxCode = value; }
        }
    }
}
