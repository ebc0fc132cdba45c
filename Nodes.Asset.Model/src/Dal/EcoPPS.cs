using System;
using Nodes.Asset.Model;

namespace Nodes.Asset.Dal
{
    /// <summary>
    /// For value object 经济用途对象
    /// </summary>
    [Serializable]
    public class EcoPPS
    {
        /// <summary>
        /// Marked Serializable with Chinese-named properties, so binding by name must match them
        /// exactly.
        /// </summary>
        private string _经济用途编号;
        /// <summary>
        /// 经济用途编号
        /// </summary>
        public string 经济用途编号
        {
            get { return _经济用途编号; }
            set { _经济用途编号 = value; }
        }
        private string _经济用途名称;
        /// <summary>
        /// 经济用途名称
        /// </summary>
        public string 经济用途名称
        {
            get { return _经济用途名称; }
            set { _经济用途名称 = value; }
        }
    }
}
