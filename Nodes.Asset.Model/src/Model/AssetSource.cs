namespace Nodes.Asset.Model
{
    /// <summary>
    /// For value object 来源对象
    /// </summary>
    class AssetSource
    {

        /// <summary>
        /// The class has no access modifier, so it is internal and not visible outside this
        /// assembly.
        /// </summary>
        private string _来源编号;
        /// <summary>
        /// 来源编号
        /// </summary>
        public string 来源编号
        {
            get { return _来源编号; }
            set { _来源编号 = value; }
        }

        private string _来源名称;
        /// <summary>
        /// 来源名称
        /// </summary>
        public string 来源名称
        {
            get { return _来源名称; }
            set { _来源名称 = value; }
        }

    }
}
