/*
 * Builds empty, schema-only DataTables for the asset module: each public method creates a new
 * table, adds a fixed list of columns in a fixed order and returns it with no rows, keys or
 * constraints. Every column is typed as string, so any parsing of dates or numbers is left to
 * whoever fills or reads the table. The methods share no state and need no call order; each call
 * returns an independent table that the caller owns.
 */
using System.Data;         

namespace Nodes.Asset.Dal
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls, and two calls to the same
    /// method give two separate tables that can be filled without affecting each other.
    /// </summary>
    public class CreateDBTable
    {
        /// <summary>
        /// Returns a two-column table: ordinal 0 is "技术状态编号" and ordinal 1 is "技术状态名称". Code that
        /// reads rows by index depends on this order.
        /// </summary>
        public System.Data.DataTable CreateTechnStatusTable()
        {

            DataTable objTable = new DataTable();

            // A DataColumn can belong to only one table, so each column is a new instance; reusing
            // the variable is harmless because Add has already attached the previous column.
            DataColumn objColumn_1 = new DataColumn("技术状态编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("技术状态名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Same two-column shape as the other lookup tables: "经济用途编号" at ordinal 0 and "经济用途名称" at
        /// ordinal 1.
        /// </summary>
        public System.Data.DataTable CreateEcoPPSTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("经济用途编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("经济用途名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Four columns, in order "部门编号", "所属部门编号", "部门名称" and "部门简称", so a row's name sits at
        /// ordinal 2, not 1 as in the two-column tables.
        /// </summary>
        public System.Data.DataTable CreateDepartmentsTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("部门编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            // Names within one table must differ even ignoring case, because Columns.Add throws
            // DuplicateNameException otherwise; adding a column that reuses an existing name here
            // would fail at run time.
            objColumn_1 = new DataColumn("所属部门编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("部门名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("部门简称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Two columns: "使用情况编号" at ordinal 0 and "使用情况名称" at ordinal 1.
        /// </summary>
        public System.Data.DataTable CreateUsageTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("使用情况编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("使用情况名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Two columns: "产权归属编号" at ordinal 0 and "产权归属名称" at ordinal 1.
        /// </summary>
        public System.Data.DataTable CreateCQGYTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("产权归属编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("产权归属名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Uses short Latin names "Cod" and "Nam" instead of the naming style of the other tables.
        /// </summary>
        public System.Data.DataTable CreateMainWayTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("Cod", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("Nam", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Spells the first column "cod" in lower case, unlike "Cod" in CreateMainWayTable.
        /// DataTable column lookup by name falls back to a case-insensitive match when there is no
        /// exact one, so row["Cod"] still finds this column.
        /// </summary>
        public System.Data.DataTable CreateMainResultTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("cod", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("Nam", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }


        /// <summary>
        /// Builds the widest table here: 44 string columns, from "资产编号" at ordinal 0 to "新组织架构" at
        /// ordinal 43. Values whose names mention dates (日期) or counts are stored as text too, so
        /// callers convert them themselves.
        /// </summary>
        public System.Data.DataTable CreateAssetsNewTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("资产编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("资产卡片", typeof(string));
            objTable.Columns.Add(objColumn_1);

            // Typed as string like the rest, so any date format the caller puts in is kept as
            // given and is not checked by the table.
            objColumn_1 = new DataColumn("入帐日期", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("使用单位", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("单位简称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("所在地点", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("SAP成本中心", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("资产名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("资产数量", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("资产类别", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("类别名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("资产原值", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("累计折旧", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("资产净值", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("减值准备", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("计量单位", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("规格型号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("设计能力", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("能力单位", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("出厂日期", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("出厂编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("生产厂家", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("生产国别", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("交付使用日期", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("经济用途", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("使用情况", typeof(string));
            objTable.Columns.Add(objColumn_1);

            // Has the same name as the second column of CreateUsageTable's table, so code that
            // copies values between the two by column name finds a match.
            objColumn_1 = new DataColumn("使用情况名称", typeof(string));
            objTable.Columns.Add(objColumn_1);


            objColumn_1 = new DataColumn("产权归属", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("工程项目", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("资产来源", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("技术状态", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("历史成本", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("是否计提折旧", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("折旧方法", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("折旧年限", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("净残值率", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("折旧提足日期", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("已使用月数", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("备注", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("部别属性", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("车牌号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("生产装置标准名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("事件标志", typeof(string));
            objTable.Columns.Add(objColumn_1);

            // The last column added; it ends up at ordinal 43, and any column added after it would
            // take ordinal 44 and leave the earlier ordinals unchanged.
            objColumn_1 = new DataColumn("新组织架构", typeof(string));
            objTable.Columns.Add(objColumn_1);
            
            return objTable;
        }

        /// <summary>
        /// Two columns: "来源编号" at ordinal 0 and "来源名称" at ordinal 1.
        /// </summary>
        public System.Data.DataTable CreateAssetSourceTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("来源编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("来源名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Three columns in order "类别编号", "所属类别编号" and "类别名称". "类别名称" also appears in the asset
        /// table at ordinal 10, which does not clash because names only need to be unique within
        /// one table.
        /// </summary>
        public System.Data.DataTable CreateCategoriesTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("类别编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("所属类别编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("类别名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Two columns: "部别属性编号" at ordinal 0 and "部别属性名称" at ordinal 1.
        /// </summary>
        public System.Data.DataTable CreateDepAttrbtTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("部别属性编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("部别属性名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Two columns: "成本中心编号" at ordinal 0 and "成本中心名称" at ordinal 1.
        /// </summary>
        public System.Data.DataTable CreateCostCenterTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("成本中心编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("成本中心名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Three columns in order "组织架构编号", "所属组织架构编号" and "组织架构名称", with the same code, 所属-code
        /// and name layout as the category and production-unit tables.
        /// </summary>
        public System.Data.DataTable CreateOrgStructTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("组织架构编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("所属组织架构编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("组织架构名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }

        /// <summary>
        /// Three columns in order "生产装置编号", "所属生产装置编号" and "生产装置名称". Like every method here it
        /// returns a table with no primary key, so duplicate codes are not rejected when rows are
        /// added.
        /// </summary>
        public System.Data.DataTable CreateProDeviceTable()
        {

            DataTable objTable = new DataTable();

            DataColumn objColumn_1 = new DataColumn("生产装置编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("所属生产装置编号", typeof(string));
            objTable.Columns.Add(objColumn_1);

            objColumn_1 = new DataColumn("生产装置名称", typeof(string));
            objTable.Columns.Add(objColumn_1);

            return objTable;
        }
    }
}
