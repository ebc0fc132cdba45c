/*
 * Runs the data-access classes directly against the Assets database and checks their results
 * through separate SqlConnections opened with the TestDb credentials. Each test first makes sure
 * the server is up. Connect and Scalar give the checks their own connection, independent of the
 * classes under test, and Connect's password argument lets one test log in wrongly. The tests
 * cover installation and login, lookup and category edits, users, connection use while a reader is
 * open or across threads, bulk import, error reporting and backup with restore.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using Nodes.Asset.Dal;
using Nodes.Asset.DataAccess;
using Xunit;

namespace Nodes.Asset.Tests
{
    /// <summary>
    /// The data-access classes against the Assets database that InstallDB's installer made on the SQL Server stand-in.
    /// </summary>
    public class DataAccessTests
    {
        public DataAccessTests()
        {
            TestDb.EnsureStarted();
        }

        private static SqlConnection Connect(string database, string password)
        {
            // Connect returns the connection already open, and the caller must dispose it.
            SqlConnection conn = new SqlConnection("server=" + TestDb.Server + ";database=" + database + ";uid=" + TestDb.User + ";pwd=" + password);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row, or null when there are no rows.
        /// The connection is disposed before the value is used.
        /// </summary>
        private static object Scalar(string sql)
        {
            using (SqlConnection conn = Connect("Assets", TestDb.Password))
                return new SqlCommand(sql, conn).ExecuteScalar();
        }

        [Fact]
        public void InstallerCreatedTheDatabaseWithItsAdmin()
        {
            using (SqlConnection conn = Connect("master", TestDb.Password))
                Assert.Equal("Assets", new SqlCommand("select name from master..sysdatabases where name='Assets'", conn).ExecuteScalar());
            MembershipProvider membership = new MembershipProvider();
            // The right password yields one row and a wrong one yields none.
            Assert.Equal(1, membership.ValidateUser("admin", "123456").Rows.Count);
            Assert.Equal(0, membership.ValidateUser("admin", "654321").Rows.Count);
        }

        [Fact]
        public void LookupIsAddedRenamedAndDeletedAndADuplicateCodeIsRefused()
        {
            CQGSDal dal = new CQGSDal();
            Assert.Equal(1, dal.AddCQGS("DA01", "国有"));
            // The same code in lower case is refused with 0, so duplicate codes are detected
            // without regard to case.
            Assert.Equal(0, dal.AddCQGS("da01", "集体"));
            Assert.Equal(1, dal.updateCQGS("DA01", "集体"));
            Assert.Equal("集体", dal.getCqgs().Select("产权归属编号='DA01'")[0]["产权归属名称"]);
            Assert.Equal(1, dal.DeleteCQGS("DA01"));
            Assert.True(new InsertDB().SelectRepeat("DA01", "CQGS", "产权归属编号"));
        }

        [Fact]
        public void CreatedUserGetsItsCodeAndReadsBackTyped()
        {
            MembershipProvider membership = new MembershipProvider();
            string cod = membership.CreateUser("da_user", "abc", "123", "a@b.c", "D01", "科员", "财务部", "张三");
            // CreateUser returns the new user's Cod as a string. It is compared by integer value
            // with the stored column.
            Assert.Equal(Convert.ToInt32(Scalar("select Cod from Users where Nam='da_user'")), int.Parse(cod));
            Nodes.Asset.Model.UserObj user = membership.GetUserInfo("da_user");
            Assert.Equal(cod, user.UserCode);
            Assert.Equal("财务部", user.DepName);
            // ModifiedDate is returned as text and must parse to today's date, so it is set when
            // the user is created.
            Assert.Equal(DateTime.Today, DateTime.Parse(user.ModifiedDate).Date);
        }

        [Fact]
        public void ACallWhileAReaderIsOpenOrOnAnotherThreadGetsItsOwnConnection()
        {
            Database db = DatabaseFactory.CreateDatabase();
            // A SqlConnection serves only one open reader at a time. The calls below must
            // therefore use other connections while this reader is still open, and the reader must
            // still read afterwards.
            using (SqlDataReader reader = db.ExecuteReader(db.GetSqlStringCommand("select Nam from Users where Nam='admin'")))
            {
                Assert.Equal(1, new MembershipProvider().ValidateUser("admin", "123456").Rows.Count);
                Assert.Equal("admin", new MembershipProvider().GetUserInfo("admin").UserName);
                Assert.True(reader.Read());
                Assert.Equal("admin", reader.GetString(0));
            }
            Exception failure = null;
            // An assertion failing on the other thread would not fail the test, so exceptions are
            // stored in failure and checked after Join. Both threads run the 40 lookups at the
            // same time.
            ThreadStart work = delegate
            {
                try
                {
                    for (int i = 0; i < 40; i++)
                        Assert.Equal("admin", new MembershipProvider().GetUserInfo("admin").UserName);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            };
            Thread other = new Thread(work);
            other.Start();
            work();
            other.Join();
            Assert.Null(failure);
        }

        [Fact]
        public void AUserWithoutPhoneOrEmailIsCreated()
        {
            // Null phone and email are accepted, and the phone reads back as an empty string.
            string cod = new MembershipProvider().CreateUser("da_nophone", "abc", null, null, "D01", "科员", "财务部", "李四");
            Assert.NotNull(cod);
            Assert.Equal(string.Empty, new MembershipProvider().GetUserInfo("da_nophone").Phone);
        }

        [Fact]
        public void RenamingACategoryCountsBothStatementsAndAssetsGoInOneBatch()
        {
            Categories categories = new Categories();
            categories.AddCategory("", "机器", "DA9");
            DataTable assets = new CreateDBTable().CreateAssetsNewTable();
            foreach (string code in new[] { "DA-A1", "DA-A2" })
            {
                DataRow row = assets.NewRow();
                row["资产编号"] = code;
                row["资产类别"] = "DA9";
                row["类别名称"] = "机器";
                assets.Rows.Add(row);
            }
            Assert.Equal(2, new AssetsNew().InsertZCKP(assets));
            // Three is the sum of the two statements' counts: one category row plus the two assets
            // carrying the old category name.
            Assert.Equal(3, categories.UpdateCategory("DA9", "设备"));
            Assert.Equal("设备", new AssetsNew().IsRepeatAsset("DA-A2").Rows[0]["类别名称"]);
        }

        [Fact]
        public void AnAssetIsDeletedAndItsAddressReadByItsOwnNumber()
        {
            DataTable assets = new CreateDBTable().CreateAssetsNewTable();
            DataRow row = assets.NewRow();
            // The number contains a single quote, so each lookup must pass it intact. An asset
            // added without an address reads back as an empty string.
            row["资产编号"] = "DA-O'Brien";
            assets.Rows.Add(row);
            new AssetsNew().InsertZCKP(assets);
            Assert.Equal("", new Print().GetAssetaddress("DA-O'Brien"));
            Assert.Equal(1, new AssetsNew().DeleteAssets("DA-O'Brien"));
            Assert.Equal(0, new AssetsNew().IsRepeatAsset("DA-O'Brien").Rows.Count);
        }

        [Fact]
        public void BulkImportLeavesCodesThatAreAlreadyThere()
        {
            DataTable usage = new DataTable();
            usage.Columns.Add("使用情况编号");
            usage.Columns.Add("使用情况名称");
            usage.Rows.Add("DA-U1", "在用");
            // The second import repeats DA-U1 with a new name and adds DA-U2. DA-U1 keeps its
            // first name, leaving two rows.
            new InsertDB().InsertSYQK(usage);
            usage.Rows[0][1] = "闲置";
            usage.Rows.Add("DA-U2", "封存");
            new InsertDB().InsertSYQK(usage);
            Assert.Equal("在用", Scalar("select 使用情况名称 from Usage where 使用情况编号='DA-U1'"));
            Assert.Equal(2, Convert.ToInt32(Scalar("select count(*) from Usage where 使用情况编号 like 'DA-U%'")));
        }

        [Fact]
        public void WrongLoginAndBadStatementRaiseSqlException()
        {
            // A wrong password fails at Open. A statement on an unknown table fails with a message
            // that names that table.
            Assert.Throws<SqlException>(() => Connect("Assets", "wrong"));
            SqlException ex = Assert.Throws<SqlException>(() => Scalar("select * from NoSuchTable"));
            Assert.Contains("NoSuchTable", ex.Message);
        }

        [Fact]
        public void BackupWritesAFileThatRestoreBringsBack()
        {
            // A new GUID in the file name keeps each run's backup separate in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), "da-backup-" + Guid.NewGuid().ToString("N") + ".bak");
            new CQGSDal().AddCQGS("DA-B1", "备份前");
            using (SqlConnection conn = Connect("master", TestDb.Password))
            {
                SqlCommand backup = new SqlCommand("backup database Assets to disk=@path", conn);
                backup.Parameters.AddWithValue("@path", path);
                backup.ExecuteNonQuery();
            }
            Assert.True(File.Exists(path));
            // The row is deleted after the backup, so only the restore can bring it back.
            new CQGSDal().DeleteCQGS("DA-B1");
            using (SqlConnection conn = Connect("master", TestDb.Password))
            {
                SqlCommand restore = new SqlCommand("use master restore database Assets from disk=@path", conn);
                restore.Parameters.AddWithValue("@path", path);
                restore.ExecuteNonQuery();
            }
            // Clearing the pools stops Scalar from reusing a connection that was opened before the
            // database was restored.
            SqlConnection.ClearAllPools();
            Assert.Equal("备份前", Scalar("select 产权归属名称 from CQGS where 产权归属编号='DA-B1'"));
        }
    }
}
