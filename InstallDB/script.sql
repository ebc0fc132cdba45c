CREATE TABLE [dbo].[AssetsNew] (
    [资产编号] nvarchar(50) NULL,
    [资产卡片] nvarchar(50) NULL,
    [入帐日期] nvarchar(20) NULL,
    [使用单位] nvarchar(50) NULL,
    [单位简称] nvarchar(100) NULL,
    [所在地点] nvarchar(200) NULL,
    [SAP成本中心] nvarchar(50) NULL,
    [资产名称] nvarchar(200) NULL,
    [资产数量] nvarchar(20) NULL,
    [资产类别] nvarchar(50) NULL,
    [类别名称] nvarchar(100) NULL,
    [资产原值] nvarchar(50) NULL,
    [累计折旧] nvarchar(50) NULL,
    [资产净值] nvarchar(50) NULL,
    [减值准备] nvarchar(50) NULL,
    [计量单位] nvarchar(50) NULL,
    [规格型号] nvarchar(200) NULL,
    [设计能力] nvarchar(100) NULL,
    [能力单位] nvarchar(50) NULL,
    [出厂日期] nvarchar(20) NULL,
    [出厂编号] nvarchar(100) NULL,
    [生产厂家] nvarchar(200) NULL,
    [生产国别] nvarchar(100) NULL,
    [交付使用日期] nvarchar(20) NULL,
    [经济用途] nvarchar(50) NULL,
    [使用情况] nvarchar(50) NULL,
    [使用情况名称] nvarchar(100) NULL,
    [产权归属] nvarchar(50) NULL,
    [工程项目] nvarchar(200) NULL,
    [资产来源] nvarchar(50) NULL,
    [技术状态] nvarchar(50) NULL,
    [历史成本] nvarchar(50) NULL,
    [是否计提折旧] nvarchar(20) NULL,
    [折旧方法] nvarchar(50) NULL,
    [折旧年限] nvarchar(20) NULL,
    [净残值率] nvarchar(20) NULL,
    [折旧提足日期] nvarchar(20) NULL,
    [已使用月数] nvarchar(20) NULL,
    [备注] nvarchar(500) NULL,
    [部别属性] nvarchar(50) NULL,
    [车牌号] nvarchar(50) NULL,
    [生产装置标准名称] nvarchar(200) NULL,
    [事件标志] nvarchar(50) NULL,
    [新组织架构] nvarchar(200) NULL
)
GO
CREATE TABLE [dbo].[Users] (
    [Cod] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Nam] nvarchar(50) NOT NULL,
    [Pwd] nvarchar(50) NOT NULL,
    [RName] nvarchar(50) NULL,
    [Phone] nvarchar(50) NULL,
    [Email] nvarchar(100) NULL,
    [Depart] nvarchar(50) NULL,
    [Rank] nvarchar(50) NULL,
    [DepName] nvarchar(100) NULL,
    [ModifiedDate] datetime NULL,
    [ActivedDate] datetime NULL,
    [roles] int NULL DEFAULT (1)
)
GO
CREATE TABLE [dbo].[UsersInRoles] (
    [UserCode] nvarchar(50) NOT NULL,
    [RoleId] nvarchar(50) NOT NULL
)
GO
CREATE TABLE [dbo].[RolesInModules] (
    [RoleId] nvarchar(50) NOT NULL,
    [ModuleId] int NOT NULL
)
GO
CREATE TABLE [dbo].[Departments] (
    [部门编号] nvarchar(50) NOT NULL,
    [所属部门编号] nvarchar(50) NULL,
    [部门名称] nvarchar(100) NULL,
    [部门简称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[Categories] (
    [类别编号] nvarchar(50) NOT NULL,
    [所属类别编号] nvarchar(50) NULL,
    [类别名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[orgStruct] (
    [组织架构编号] nvarchar(50) NOT NULL,
    [所属组织架构编号] nvarchar(50) NULL,
    [组织架构名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[proDevice] (
    [生产装置编号] nvarchar(50) NOT NULL,
    [所属生产装置编号] nvarchar(50) NULL,
    [生产装置名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[AssetSource] (
    [来源编号] nvarchar(50) NOT NULL,
    [来源名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[EcoPPS] (
    [经济用途编号] nvarchar(50) NOT NULL,
    [经济用途名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[Usage] (
    [使用情况编号] nvarchar(50) NOT NULL,
    [使用情况名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[CQGS] (
    [产权归属编号] nvarchar(50) NOT NULL,
    [产权归属名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[TechnStatus] (
    [技术状态编号] nvarchar(50) NOT NULL,
    [技术状态名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[CostCenter] (
    [成品中心编号] nvarchar(50) NOT NULL,
    [成品中心名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[DepAttrbt] (
    [部别属性编号] nvarchar(50) NOT NULL,
    [部别属性名称] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[MainResult] (
    [cod] nvarchar(50) NOT NULL,
    [Nam] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[MainWay] (
    [Cod] nvarchar(50) NOT NULL,
    [Nam] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[DeviceStatus] (
    [Cod] nvarchar(50) NOT NULL,
    [Des] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[BFJL] (
    [资产编号] nvarchar(50) NULL,
    [报废时间] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[ChangeInfo] (
    [资产编号] nvarchar(50) NULL,
    [使用部门] nvarchar(100) NULL,
    [经济用途] nvarchar(50) NULL,
    [资产原值] nvarchar(50) NULL,
    [累计折旧] nvarchar(50) NULL,
    [资产净值] nvarchar(50) NULL,
    [变更时间] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[WXJL] (
    [资产编号] nvarchar(50) NULL,
    [维修方式] nvarchar(100) NULL,
    [维修实施单位] nvarchar(100) NULL,
    [维修人员] nvarchar(50) NULL,
    [维修结果] nvarchar(100) NULL,
    [维修费用] nvarchar(50) NULL,
    [更换部件] nvarchar(200) NULL,
    [部件单价] nvarchar(50) NULL,
    [维修时间] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[AssetsCustomItems] (
    [资产编号] nvarchar(50) NULL,
    [Text11] nvarchar(200) NULL
)
GO
CREATE TABLE [dbo].[Panying] (
    [盘点单号] nvarchar(50) NULL,
    [资产编号] nvarchar(50) NULL,
    [使用单位] nvarchar(50) NULL,
    [盘点时间] nvarchar(20) NULL
)
GO
CREATE TABLE [dbo].[PDJG] (
    [盘点单号] nvarchar(50) NULL,
    [资产编号] nvarchar(50) NULL,
    [使用单位] nvarchar(50) NULL,
    [盘点状态] nvarchar(50) NULL,
    [盘点时间] nvarchar(50) NULL,
    [创建人] nvarchar(50) NULL
)
GO
insert into Users (Nam, Pwd, RName, Phone, Email, Depart, Rank, DepName, ModifiedDate, roles)
values ('admin', '123456', '', '', '', '', '', '', '2017-01-01 00:00:00', 1)
GO
