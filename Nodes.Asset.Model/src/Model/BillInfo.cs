/*
 * Defines two plain data holders. BillInfo is a bill header with an id, a person, two dates, a
 * total and remark and operator text. AssetNewObj is a serializable asset record whose members are
 * almost all strings, including the quantity, value and rate figures. Neither class computes
 * anything: every property reads and writes its own field. Relations between values, such as a
 * total matching the items on a bill, are left to callers. A new instance is mostly null, apart
 * from fields that have explicit defaults.
 */
using System;
using Nodes.Asset.Model;

namespace Nodes.Asset.Model
{
    #region BillInfo 订单信息,包括领用、维修、退资产对象类

    /// <summary>
    /// BillInfo 的摘要说明
    /// </summary>
    public class BillInfo
    {
        /// <summary>
        /// _id, _pduser and _assetTotal have no initializer and read as null on a new bill. _remark
        /// and _operator, declared at the end of the class, start as string.Empty.
        /// </summary>
        protected string _id;
        protected string _pduser;
        /// <summary>
        /// Both dates default to DateTime.MinValue. CreateDate is not filled in by the constructor,
        /// so a caller that wants a creation time must set it.
        /// </summary>
        protected DateTime _pdDate;
        private DateTime _createDate;
        protected string _assetTotal;

        /// <summary>
        /// The body is empty, so the field defaults are all a newly built bill has.
        /// </summary>
        public BillInfo()
        {
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// 总计数量
        /// </summary>
        public string AssetTotal
        {
            // The total is a string, so no numeric check or arithmetic happens here, and it is not
            // counted from any list of assets.
            get
            {
                return _assetTotal;
            }
            set
            {
                _assetTotal = value;
            }
        }

        /// <summary>
        /// 领用、维修、退资产时期
        /// </summary>
        public DateTime pdDate
        {
            get
            {
                return _pdDate;
            }
            set
            {
                _pdDate = value;
            }
        }

        /// <summary>
        /// 订单生成时期
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
            }
        }

        /// <summary>
        /// 订单备注
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }

        /// <summary>
        /// 订单生成人,填负责人
        /// </summary>
        public string Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                _operator = value;
            }
        }

        /// <summary>
        ///领用人
        /// </summary>
        public string pduser
        {
            get
            {
                return _pduser;
            }
            set
            {
                _pduser = value;
            }
        }
        /// <summary>
        /// Declared after the properties that use them, which C# allows. These initializers run
        /// before any constructor body.
        /// </summary>
        protected string _remark = string.Empty;
        private string _operator = string.Empty;
    }

    /// <summary>
    /// AssetNewObj
    /// </summary>
    [Serializable]
    public class AssetNewObj
    {
        /// <summary>
        /// Because of [Serializable], the private fields below, under their own names, are what
        /// attribute-honouring formatters write out. Renaming one changes the serialized form.
        /// </summary>
        public AssetNewObj()
        {
        }

        private string _资产编号;

        public string 资产编号
        {
            get { return _资产编号; }
            set { _资产编号 = value; }
        }

        private string _资产名称;

        public string 资产名称
        {
            get { return _资产名称; }
            set { _资产名称 = value; }
        }

        private string _资产类别;

        public string 资产类别
        {
            get { return _资产类别; }
            set { _资产类别 = value; }
        }
        /// <summary>
        /// Has its own field, apart from 资产类别, and setting one leaves the other untouched. The same
        /// holds for each other member ending in 名称 and the member before it.
        /// </summary>
        private string _类别名称;

        public string 类别名称
        {
            get { return _类别名称; }
            set { _类别名称 = value; }
        }

        private string _使用部门;

        public string 使用部门
        {
            get { return _使用部门; }
            set { _使用部门 = value; }
        }
        private string _部门名称;

        public string 部门名称
        {
            get { return _部门名称; }
            set { _部门名称 = value; }
        }
        private string _所在地点;

        public string 所在地点
        {
            get { return _所在地点; }
            set { _所在地点 = value; }
        }
        private string _地点名称;

        public string 地点名称
        {
            get { return _地点名称; }
            set { _地点名称 = value; }
        }

        private string _规格型号;

        public string 规格型号
        {
            get { return _规格型号; }
            set { _规格型号 = value; }
        }

        /// <summary>
        /// One of only three DateTime members, with 启用日期 and 操作时间. These default to
        /// DateTime.MinValue, whereas every string member starts as null.
        /// </summary>
        private DateTime _购置日期;

        public DateTime 购置日期
        {
            get { return _购置日期; }
            set { _购置日期 = value; }
        }

        private string _计量单位;

        public string 计量单位
        {
            get { return _计量单位; }
            set { _计量单位 = value; }
        }
        private string _计量单位名称;
        public string 计量单位名称
        {
            get { return _计量单位名称; }
            set { _计量单位名称 = value; }
        }

        /// <summary>
        /// 资产数量 and the figures that follow are strings too, so they hold whatever text is
        /// supplied, including empty or non-numeric text. Parsing them, or keeping them consistent
        /// with each other, is left to callers.
        /// </summary>
        private string _资产数量;

        public string 资产数量
        {
            get { return _资产数量; }
            set { _资产数量 = value; }
        }

        private string _资产原值;

        public string 资产原值
        {
            get { return _资产原值; }
            set { _资产原值 = value; }
        }

        private string _累计折旧;

        public string 累计折旧
        {
            get { return _累计折旧; }
            set { _累计折旧 = value; }
        }

        private string _资产净值;

        public string 资产净值
        {
            get { return _资产净值; }
            set { _资产净值 = value; }
        }

        private string _经济用途;

        public string 经济用途
        {
            get { return _经济用途; }
            set { _经济用途 = value; }
        }

        private string _使用情况;

        public string 使用情况
        {
            get { return _使用情况; }
            set { _使用情况 = value; }
        }
        private string _使用情况名称;

        public string 使用情况名称
        {
            get { return _使用情况名称; }
            set { _使用情况名称 = value; }
        }

        private string _产权归属;

        public string 产权归属
        {
            get { return _产权归属; }
            set { _产权归属 = value; }
        }

        private string _资产来源;

        public string 资产来源
        {
            get { return _资产来源; }
            set { _资产来源 = value; }
        }

        private string _技术状态;

        public string 技术状态
        {
            get { return _技术状态; }
            set { _技术状态 = value; }
        }

        private string _备注;

        public string 备注
        {
            get { return _备注; }
            set { _备注 = value; }
        }

        private string _卡片号;

        public string 卡片号
        {
            get { return _卡片号; }
            set { _卡片号 = value; }
        }

        private string _使用人员;

        public string 使用人员
        {
            get { return _使用人员; }
            set { _使用人员 = value; }
        }

        private DateTime _启用日期;

        public DateTime 启用日期
        {
            get { return _启用日期; }
            set { _启用日期 = value; }
        }
        private string _年折旧率;

        public string 年折旧率
        {
            get { return _年折旧率; }
            set { _年折旧率 = value; }
        }

        private string _剩余净值;

        public string 剩余净值
        {
            get { return _剩余净值; }
            set { _剩余净值 = value; }
        }
        private string _残值率;

        public string 残值率
        {
            get { return _残值率; }
            set { _残值率 = value; }
        }
        private string _残值;

        public string 残值
        {
            get { return _残值; }
            set { _残值 = value; }
        }

        private string _使用年限;

        public string 使用年限
        {
            get { return _使用年限; }
            set { _使用年限 = value; }
        }
        private string _操作人;

        public string 操作人
        {
            get { return _操作人; }
            set { _操作人 = value; }
        }
        private DateTime _操作时间;

        public DateTime 操作时间
        {
            get { return _操作时间; }
            set { _操作时间 = value; }
        }
        /// <summary>
        /// A string, not a bool, so it accepts any text. Which values count as yes or no is decided
        /// outside this class.
        /// </summary>
        private string _是否盘点;

        public string 是否盘点
        {
            get { return _是否盘点; }
            set { _是否盘点 = value; }
        }
    }
    #endregion
}
