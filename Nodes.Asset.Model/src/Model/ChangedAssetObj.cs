/*
 * Extends AssetObj with a change date and a reason string. All inherited asset properties behave
 * exactly as in the base class.
 */
using System;

namespace Nodes.Asset.Model
{
    /// <summary>
    /// ChangedAssetObj 资产变更对象类
    /// </summary>
    public class ChangedAssetObj:AssetObj
    {
        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        private DateTime _chgDate;

        /// <summary>
        /// 变更日期
        /// </summary>
        public DateTime ChgDate
        {
            get { return _chgDate; }
            set { _chgDate = value; }
        }
        private string _reason = string.Empty;
        /// <summary>
        /// 删除原因
        /// </summary>
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

    }
}
