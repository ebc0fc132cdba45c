/*
 * Each class here ties LookupManage to one lookup table by passing the caption stem, the table's
 * code and name column names, and four method groups from a DAL. The public parameterless
 * constructor creates the DAL and hands it to a private constructor, so one instance backs all
 * four delegates. A base call cannot declare a local of its own, which is why the extra
 * constructor is used.
 */
using Nodes.Asset.Dal;

namespace Nodes.Asset.Client.MDM
{
    //资产来源管理
    public class AssetSource : LookupManage
    {
        public AssetSource()
            : this(new AssetSourceDAL())
        {
        }

        /// <summary>
        /// The same two column names bind the asset source drop-down in QueryAssetsForm.
        /// </summary>
        private AssetSource(AssetSourceDAL dal)
            : base("资产来源", "来源编号", "来源名称", dal.GetAssetSource, dal.AddAssetSource, dal.updateAssetSource, dal.DeleteAssetSource)
        {
        }
    }

    //经济用途管理
    public class EcoPPSManage : LookupManage
    {
        public EcoPPSManage()
            : this(new EcoPPSDal())
        {
        }

        private EcoPPSManage(EcoPPSDal dal)
            : base("经济用途", "经济用途编号", "经济用途名称", dal.GetEcoPPS, dal.AddEcoPPS, dal.updateEcoPPS, dal.DeleteEcoPPS)
        {
        }
    }

    //维修结果管理
    public class MainResultManage : LookupManage
    {
        public MainResultManage()
            : this(new MainResultDal())
        {
        }

        /// <summary>
        /// These names must match the columns of the table GetMainResult returns, because
        /// LookupManage binds, filters and reads cells by them.
        /// </summary>
        private MainResultManage(MainResultDal dal)
            : base("维修结果", "cod", "Nam", dal.GetMainResult, dal.AddMainResult, dal.updateMainResult, dal.DeleteMainResult)
        {
        }
    }

    //维修方式管理
    public class MainWayManage : LookupManage
    {
        public MainWayManage()
            : this(new MainWayDal())
        {
        }

        /// <summary>
        /// The list comes from MaintenanceDal.GetWXFS while add, update and delete go through
        /// MainWayDal, so that list must hold Cod and Nam columns.
        /// </summary>
        private MainWayManage(MainWayDal dal)
            : base("维修方式", "Cod", "Nam", new MaintenanceDal().GetWXFS, dal.AddMainWay, dal.updateMainWay, dal.DeleteMainWay)
        {
        }
    }

    //技术状态管理
    public class TechnStatusManage : LookupManage
    {
        public TechnStatusManage()
            : this(new TechnStatusDal())
        {
        }

        private TechnStatusManage(TechnStatusDal dal)
            : base("技术状态", "技术状态编号", "技术状态名称", dal.getTechnStatus, dal.AddTechnStatus, dal.updateTechnStatus, dal.DeleteTechnStatus)
        {
        }
    }

    //使用情况管理
    public class UsageManage : LookupManage
    {
        public UsageManage()
            : this(new UsageDal())
        {
        }

        private UsageManage(UsageDal dal)
            : base("使用情况", "使用情况编号", "使用情况名称", dal.GetUsage, dal.AddUsage, dal.updateUsage, dal.DeleteUsage)
        {
        }
    }

    //成本中心管理（表 CostCenter 的列名为“成品中心…”）
    public class CostManage : LookupManage
    {
        public CostManage()
            : this(new CostCenterDal())
        {
        }

        private CostManage(CostCenterDal dal)
            : base("成本中心", "成品中心编号", "成品中心名称", dal.GetCost, dal.AddCostCenter, dal.updateCostCenter, dal.DeleteCostCenter)
        {
        }
    }

    //部别属性管理
    public class DepAttrbtManage : LookupManage
    {
        public DepAttrbtManage()
            : this(new DepAttrbtDal())
        {
        }

        private DepAttrbtManage(DepAttrbtDal dal)
            : base("部别属性", "部别属性编号", "部别属性名称", dal.getDepAttrbt, dal.AddDepAttrbt, dal.updateDepAttrbt, dal.DeleteDepAttrbt)
        {
        }
    }
}
