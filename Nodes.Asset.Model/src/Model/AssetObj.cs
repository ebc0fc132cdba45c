/*
 * Holds one asset record as a flat set of properties, each a plain get/set pair over its own
 * backing field, with no validation, conversion or arithmetic between fields. ChangedAssetObj and
 * CleanedAssetObj derive from it and add their own date and reason. The protected fields are
 * therefore shared with those subclasses, while the private ones can only be reached through their
 * properties. Callers fill an instance by setting properties in any order. Nothing is computed on
 * read, so every money and rate value is exactly what was last assigned.
 */
using System;

namespace Nodes.Asset.Model
{
    /// <summary>
    /// 资产对象类
    /// </summary>
    public class AssetObj
    {
        #region Private members
        /// <summary>
        /// String fields that start as string.Empty let readers call string methods on a fresh
        /// instance without a null check. The setters still accept null, which takes that guarantee
        /// away.
        /// </summary>
        protected string _addStyle = string.Empty;
        protected string _buyDate = string.Empty;
        /// <summary>
        /// Has no initializer, so Id reads null on a new instance until a caller assigns it.
        /// </summary>
        protected string _id;
        protected string _depart = string.Empty;
        protected string _depositPlace = string.Empty;
        /// <summary>
        /// Unlike its string neighbours this starts as null, so DeprecStyle returns null on a new
        /// object while DeprecStyleCod returns 0. The text and the number are separate fields, and
        /// nothing keeps them matching.
        /// </summary>
        protected string _deprecStyle;
        /// <summary>
        /// Private rather than protected, like _usePeriod, _netValue and _modifiedDate, so
        /// subclasses reach it only through its property.
        /// </summary>
        private int _deprecStyleCod = 0;
        protected string _detailConf = string.Empty;
        protected string _deviceStatus = string.Empty;
        protected string _gBNO = string.Empty; //国标码
        protected string _mainCat = string.Empty;
        protected string _manufact = string.Empty;
        protected string _nam = string.Empty;
        /// <summary>
        /// These and the valuation fields below all start at 0M, so a zero cannot be told apart
        /// from a value that was never set.
        /// </summary>
        protected decimal _num1 = 0M;
        protected decimal _num2 = 0M;
        protected decimal _num3 = 0M;
        protected decimal _oriValue = 0M;
        /// <summary>
        /// Null until assigned. The property stores and returns the array reference itself, so
        /// changing the bytes of an array read from Pic also changes this object's picture.
        /// </summary>
        protected byte[] _pic;
        protected decimal _price = 0M;
        protected decimal _qty;
        /// <summary>
        /// Both DateTime fields default to DateTime.MinValue rather than null. A caller that must
        /// know whether a date was set has to compare against that value.
        /// </summary>
        protected DateTime _recDate;
        protected decimal _remainRate = 0M;
        protected decimal _remainValue = 0M;
        protected string _remark = string.Empty;
        protected string _spec = string.Empty;
        protected string _subCat = string.Empty;
        protected string _supplier = string.Empty;
        protected string _text1 = string.Empty;
        protected string _text2 = string.Empty;
        protected string _text3 = string.Empty;
        protected string _text4 = string.Empty;
        protected string _text5 = string.Empty;
        protected string _text6 = string.Empty;
        protected string _unit = string.Empty;
        private decimal _usePeriod = 0M;
        protected string _users = string.Empty;
        /// <summary>
        /// Kept apart from _num3 even though both properties carry the same summary. Writing one
        /// does not update the other.
        /// </summary>
        private decimal _netValue = 0M;
        private System.DateTime _modifiedDate;
        #endregion

        /// <summary>
        /// 资产编号
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 附加方式
        /// </summary>
        public string AddStyle
        {
            get { return _addStyle; }
            set { _addStyle = value; }
        }

        /// <summary>
        /// 购置日期
        /// </summary>
        public string BuyDate
        {
            // Stored as free text while RecDate and ModifiedDate are DateTime. Nothing parses or
            // checks its format, so ordering or comparing by this value works on strings unless
            // the caller converts it.
            get { return _buyDate; }
            set { _buyDate = value; }
        }

        /// <summary>
        /// 使用部门
        /// </summary>
        public string Depart
        {
            get { return _depart; }
            set { _depart = value; }
        }


        /// <summary>
        /// 使用地点
        /// </summary>
        public string DepositPlace
        {
            get { return _depositPlace; }
            set { _depositPlace = value; }
        }

        /// <summary>
        /// 折旧方式
        /// </summary>
        public string DeprecStyle
        {
            get { return _deprecStyle; }
            set { _deprecStyle = value; }
        }

        /// <summary>
        /// 折旧方式编号
        /// </summary>
        public int DeprecStyleCod
        {
            get { return _deprecStyleCod; }
            set { _deprecStyleCod = value; }
        }

        /// <summary>
        /// 详细配置
        /// </summary>
        public string DetailConf
        {
            get { return _detailConf; }
            set { _detailConf = value; }
        }

        /// <summary>
        /// 设备状态
        /// </summary>
        public string DeviceStatus
        {
            get { return _deviceStatus; }
            set { _deviceStatus = value; }
        }

        /// <summary>
        /// 国标码
        /// </summary>
        public string GBNO
        {
            get { return _gBNO; }
            set { _gBNO = value; }
        }

        /// <summary>
        /// Declared mid-class beside its property, private, and independent of _mainCat. Subclasses
        /// must go through MainCatCod.
        /// </summary>
        private string _mainCatCod = string.Empty;
        public string MainCatCod
        {
            get { return _mainCatCod; }
            set { _mainCatCod = value; }
        }

        /// <summary>
        /// 资产大类
        /// </summary>
        public string MainCat
        {
            get { return _mainCat; }
            set { _mainCat = value; }
        }

        /// <summary>
        /// 制造商
        /// </summary>
        public string Manufact
        {
            get { return _manufact; }
            set { _manufact = value; }
        }

        /// <summary>
        /// 资产名称
        /// </summary>
        public string Nam
        {
            get { return _nam; }
            set { _nam = value; }
        }

        /// <summary>
        /// 残值
        /// </summary>
        public decimal num1
        {
            // num1, num2 and num3 are plain stores with no link to OriValue, RemainRate or
            // RemainValue. Any relation between them is kept only by whoever sets them.
            get { return _num1; }
            set { _num1 = value; }
        }

        /// <summary>
        /// 年折旧率
        /// </summary>
        public decimal num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }
        /// <summary>
        /// 剩余净值
        /// </summary>
        public decimal num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }

        /// <summary>
        /// 资产原值
        /// </summary>
        public decimal OriValue
        {
            // Not derived from Price and Qty. A caller that changes either of them must set
            // OriValue itself if the three are meant to agree.
            get { return _oriValue; }
            set { _oriValue = value; }
        }

        /// <summary>
        /// 资产图片
        /// </summary>
        public byte[] Pic
        {
            get { return _pic; }
            set { _pic = value; }
        }

        /// <summary>
        /// 设备单价
        /// </summary>
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// 资产数量
        /// </summary>
        public decimal Qty
        {
            // Decimal, so fractional quantities are accepted, and there is no check against zero
            // or negative values.
            get { return _qty; }
            set { _qty = value; }
        }

        /// <summary>
        /// 登记日期
        /// </summary>
        public DateTime RecDate
        {
            get { return _recDate; }
            set { _recDate = value; }
        }

        /// <summary>
        /// 剩余比率
        /// </summary>
        public decimal RemainRate
        {
            get { return _remainRate; }
            set { _remainRate = value; }
        }

        /// <summary>
        /// 剩余价值
        /// </summary>
        public decimal RemainValue
        {
            get { return _remainValue; }
            set { _remainValue = value; }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string Spec
        {
            get { return _spec; }
            set { _spec = value; }
        }

        /// <summary>
        /// 资产小类
        /// </summary>
        public string SubCat
        {
            get { return _subCat; }
            set { _subCat = value; }
        }

        /// <summary>
        /// 供应商
        /// </summary>
        public string Supplier
        {
            get { return _supplier; }
            set { _supplier = value; }
        }

        /// <summary>
        /// 国内代码         国内代码是国内的编码，全世界则是不一样的编码，但都是大同小异的。修改应留意!
        /// </summary>
        public string text1
        {
            // The six text slots are independent strings defaulting to string.Empty. None of them
            // is filled from another or from Supplier.
            get { return _text1; }
            set { _text1 = value; }
        }

        /// <summary>
        /// 厂牌
        /// </summary>
        public string text2
        {
            get { return _text2; }
            set { _text2 = value; }
        }

        /// <summary>
        /// 国防资产代码   厂家以国家国防法出的代码，不公开
        /// </summary>
        public string text3
        {
            get { return _text3; }
            set { _text3 = value; }
        }

        /// <summary>
        /// 供应商ID       供应商名字+代码
        /// </summary>
        public string text4
        {
            get { return _text4; }
            set { _text4 = value; }
        }

        /// <summary>
        /// 验收单号
        /// </summary>
        public string text5
        {
            get { return _text5; }
            set { _text5 = value; }
        }

        /// <summary>
        /// 供应商名字
        /// </summary>
        public string text6
        {
            get { return _text6; }
            set { _text6 = value; }
        }

        /// <summary>
        /// 使用月限
        /// </summary>
        public decimal UsePeriod
        {
            // Decimal like the money fields, so a fractional period is stored as given, with no
            // rounding or range check.
            get { return _usePeriod; }
            set { _usePeriod = value; }
        }

        /// <summary>
        /// 财产计量单位
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        /// <summary>
        /// 资产使用人员
        /// </summary>
        public string Users
        {
            get { return _users; }
            set { _users = value; }
        }

        /// <summary>
        /// Holds its own string, separate from _subCat. Setting SmallCat leaves SubCat unchanged.
        /// </summary>
        private string _smallCat = string.Empty;
        /// <summary>
        /// 小类编码
        /// </summary>
        public string SmallCat
        {
            get { return _smallCat; }
            set { _smallCat = value; }
        } 

        /// <summary>
        /// 剩余净值
        /// </summary>
        public decimal NetValue
        {
            get { return _netValue; }
            set { _netValue = value; }
        }

        private string _operator = string.Empty;
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        /// <summary>
        /// 资产修改时间
        /// </summary>
        public DateTime ModifiedDate
        {
            // Not stamped when other properties change; it stays DateTime.MinValue until a caller
            // sets it.
            get { return _modifiedDate; }
            set { _modifiedDate = value; }
        }
    }
   
}
