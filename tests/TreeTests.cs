/*
 * Checks the tree forms and data classes for departments, categories, org structure and production
 * devices. Manage drives any of the four forms through adding, a refused duplicate name, renaming
 * and deleting, then returns the rows left. Select, Find and Press work the form's tree and styled
 * buttons. Query reads the database directly to check what the forms saved. Codes start with a
 * fixed two-letter prefix for each test.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Nodes.Asset.Client;
using Nodes.Asset.Dal;
using Nodes.Asset.DataAccess;
using Xunit;

namespace Nodes.Asset.Tests
{
    public class TreeTests
    {
        public TreeTests()
        {
            // The forms and Query both need the server and config.xml in place.
            TestDb.EnsureStarted();
        }

        [Fact]
        public void DepartFormAddsRenamesAndDeletesDepartments()
        {
            DataTable rows = Manage(new DepartForm(), "Departments", "部门编号", "所属部门编号", "部门名称", "TD");
            // The short name typed into txtUpdDesc is stored as the department's 部门简称.
            Assert.Equal("TD简", rows.Rows[0]["部门简称"]);
        }

        [Fact]
        public void CategoryFormRenamesTheCategoryOfAssetsToo()
        {
            // Creates an asset carrying category TC, so the rename of TC can be seen on the asset.
            Query("insert into AssetsNew (资产编号, 资产类别, 类别名称) values ('TC-A1', 'TC', 'TC总')");
            Manage(new CategoryForm(), "Categories", "类别编号", "所属类别编号", "类别名称", "TC");
            // Renaming category TC to TC二 through the form also rewrites the category name stored
            // on the asset.
            Assert.Equal("TC二", Query("select 类别名称 from AssetsNew where 资产编号 = 'TC-A1'").Rows[0][0]);
        }

        [Theory]
        [InlineData(typeof(OrgStructForm), "orgStruct", "组织架构编号", "所属组织架构编号", "组织架构名称", "TO")]
        [InlineData(typeof(ProDeviceForm), "proDevice", "生产装置编号", "所属生产装置编号", "生产装置名称", "TP")]
        public void OrgStructAndProDeviceFormsManageTheirTrees(Type form, string table, string code, string parent, string name, string p)
        {
            Manage((Form)Activator.CreateInstance(form), table, code, parent, name, p);
        }

        [Fact]
        public void PickersRefuseTheRootAndGiveCodeAndPath()
        {
            // AddDepart takes the code first and AddCategory takes it last, so the argument order
            // differs between the two.
            new Departments().AddDepart("TK", "", "选部门", "选");
            new Departments().AddDepart("TK01", "TK", "选部门一", "一");
            new Categories().AddCategory("", "选类别", "TL");
            new Categories().AddCategory("TL", "选类别一", "TL01");

            ChooseDepartForm dep = Ui.Open(new ChooseDepartForm());
            using (ModalHandler m = new ModalHandler())
            {
                // With nothing but the root available, OK must be refused with a message.
                Press(dep, "btnOK");
                Assert.Equal("请选择除根节点之外的分类。", m.Last);
            }
            // The refusal keeps the picker open.
            Assert.True(dep.Visible);
            dep.Close();

            dep = new ChooseDepartForm();
            Pick(dep, "TK01");
            Assert.Equal("TK01", dep.depcode);
            // The department path is built from short names, while the category path below uses
            // full names.
            Assert.Equal(@"选\一", dep.depname);
            ChooseCategoryForm cat = new ChooseCategoryForm();
            Pick(cat, "TL01");
            Assert.Equal("TL01", cat.catcode);
            Assert.Equal(@"选类别\选类别一", cat.CategoryName);
        }

        [Fact]
        public void PathsRepeatAndOutliveADeletedParentAndFirstLevelsAreTheTopCodes()
        {
            Departments deps = new Departments();
            // AddNode returns 1 for the one row it adds.
            Assert.Equal(1, deps.AddNode("TF", "", "顶部门", "顶"));
            deps.AddDepart("TF01", "TF", "子部门", "子");
            // The department's code is found from its parent, name and short name.
            Assert.Equal("TF", deps.GetDepartID("", "顶部门", "顶"));
            Categories cats = new Categories();
            cats.AddCategory("", "顶类别", "TF");
            cats.AddCategory("TF", "子类别", "TF01");
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(@"顶\子", deps.getAllPath("TF01"));
                Assert.Equal(@"顶类别\子类别", cats.getAllPath("TF01"));
            }
            OrgStructDal org = new OrgStructDal();
            org.AddorgStruct("", "顶组织", "TF");
            org.AddorgStruct("TF", "子组织", "TF01");
            ProDeviceDAL dev = new ProDeviceDAL();
            dev.AddProDevice("", "顶装置", "TF");
            dev.AddProDevice("TF", "子装置", "TF01");
            // Each table method matches only TF and not TF01, so each returns just the first
            // level.
            Assert.Single(cats.CategoriesTable().Select("类别编号 like 'TF%'"));
            Assert.Single(org.orgStructTable().Select("组织架构编号 like 'TF%'"));
            Assert.Single(dev.proDeviceTable().Select("生产装置编号 like 'TF%'"));
            deps.DeleteDepart("TF");
            cats.DeleteCategory("TF");
            // The child's path outlives its deleted parent, keeping an empty first segment.
            Assert.Equal(@"\子", deps.getAllPath("TF01"));
            Assert.Equal(@"\子类别", cats.getAllPath("TF01"));
        }

        /// <summary>
        /// Through the form: a top node p and its child p01; a sibling of p01 with its name refused; p renamed to
        /// p二 (简称 TD简 where the form has one); p01 deleted. Returns the rows left: p alone.
        /// </summary>
        private static DataTable Manage(Form f, string table, string code, string parent, string name, string p)
        {
            // Ordered by code, so row 0 is p and row 1 is p01.
            string rows = "select * from " + table + " where " + code + " like '" + p + "%' order by " + code;
            // Yes answers both the delete confirmation and the plain messages.
            using (ModalHandler m = new ModalHandler(DialogResult.Yes))
            {
                Ui.Open(f);
                Add(f, null, p, p + "总");
                Add(f, p, p + "01", p + "一");
                DataTable dt = Query(rows);
                Assert.Equal(2, dt.Rows.Count);
                Assert.Equal("", dt.Rows[0][parent]);
                Assert.Equal(p, dt.Rows[1][parent]);

                // p02 reuses p01's name under the same parent, so it is refused and the count
                // stays at 2.
                Add(f, p, p + "02", p + "一");
                Assert.StartsWith("同级已有", m.Last);
                Assert.Equal(2, Query(rows).Rows.Count);

                Select(f, p);
                Ui.Get<TextBox>(f, "txtUpdName").Text = p + "二";
                Ui.Get<TextBox>(f, "txtUpdDesc").Text = "TD简";
                Press(f, "btnUpdate");
                Select(f, p + "01");
                Press(f, "btnDelete");
                // The confirmation is the next-to-last text, because another message follows the
                // delete.
                Assert.StartsWith("确定要删除", m.Texts[m.Texts.Count - 2]);
                // Closed inside the handler, so any question raised on closing is answered too.
                f.Close();
            }
            DataTable left = Query(rows);
            Assert.Equal(1, left.Rows.Count);
            Assert.Equal(p + "二", left.Rows[0][name]);
            return left;
        }

        private static void Add(Form f, string parentCode, string code, string name)
        {
            Select(f, parentCode);
            Ui.Get<TextBox>(f, "txtAddCode").Text = code;
            Ui.Get<TextBox>(f, "txtAddName").Text = name;
            Press(f, "btnAdd");
        }

        private static void Pick(Form picker, string code)
        {
            using (ModalHandler m = new ModalHandler())
            {
                m.OnDialog = delegate(Form f)
                {
                    Select(f, code);
                    Press(f, "btnOK");
                };
                // ShowDialog runs a modal loop, and the handler's timer calls OnDialog inside it.
                // That call selects the node and presses OK, which returns OK here.
                Assert.Equal(DialogResult.OK, picker.ShowDialog());
            }
        }

        /// <summary>Selects the node with the code, or the root for null.</summary>
        private static void Select(Form f, string code)
        {
            TreeView tree = Ui.Get<TreeView>(f, "treeView1");
            // Find returns null for an unknown code, which leaves nothing selected.
            tree.SelectedNode = code == null ? tree.Nodes[0] : Find(tree.Nodes[0], code);
        }

        /// <summary>
        /// Depth-first search comparing each node's Tag with the code. Returns the first match, or
        /// null.
        /// </summary>
        private static TreeNode Find(TreeNode node, string code)
        {
            if (code.Equals(node.Tag))
                return node;
            foreach (TreeNode child in node.Nodes)
            {
                TreeNode found = Find(child, code);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static void Press(Form f, string button)
        {
            // These forms use ButtonWithStyle, not the standard Button.
            Ui.Get<ButtonWithStyle>(f, button).PerformClick();
        }

        private static DataTable Query(string sql)
        {
            // Uses the default database from config.xml, not the forms' own queries.
            Database db = DatabaseFactory.CreateDatabase();
            DataTable dt = new DataTable();
            db.LoadDataTable(db.GetSqlStringCommand(sql), dt);
            return dt;
        }
    }
}
