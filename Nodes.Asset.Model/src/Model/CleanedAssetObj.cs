/*
 * Extends AssetObj with a date and a reason string, adding nothing beyond plain storage.
 */
using System;

namespace Nodes.Asset.Model
{
    /// <summary>
    /// CleanedAssetObj 报废资产对象类
    /// </summary>
    public class CleanedAssetObj:AssetObj
    {
        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        private DateTime _remDate;

        /// <summary>
        /// 处理日期
        /// </summary>
        public DateTime RemDate
        {
            get { return _remDate; }
            set { _remDate = value; }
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
