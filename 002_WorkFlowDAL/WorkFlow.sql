-- WorkFlow database (SQL Server; create the database with collation Chinese_PRC_CI_AS). System and workflow tables, procedures, seed.
CREATE TABLE Department (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NULL
)
GO
CREATE TABLE Postion (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NULL
)
GO
CREATE TABLE Employee (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Number nvarchar(50) NULL,
    XM nvarchar(50) NULL,
    GH nvarchar(50) NULL,
    BM int NULL,
    ZW int NULL,
    SFZH nvarchar(50) NULL,
    CSRQ nvarchar(50) NULL,
    NL nvarchar(10) NULL,
    XB nvarchar(10) NULL,
    JG nvarchar(100) NULL,
    MZ nvarchar(50) NULL,
    LXDH nvarchar(50) NULL,
    XL nvarchar(50) NULL,
    BYYX nvarchar(100) NULL,
    JJLXD nvarchar(50) NULL,
    JJLXDH nvarchar(50) NULL,
    BZ nvarchar(max) NULL,
    ZP nvarchar(200) NULL,
    FJ nvarchar(200) NULL,
    SYQHTBH nvarchar(50) NULL,
    SYQHTQD nvarchar(10) NULL,
    SYQQSRQ nvarchar(50) NULL,
    SYQJSRQ nvarchar(50) NULL,
    LDHTBH nvarchar(50) NULL,
    LDHTQD nvarchar(10) NULL,
    LDRZRQ nvarchar(50) NULL,
    LDHTYXQ nvarchar(50) NULL,
    LDSFZZ nvarchar(10) NULL,
    LDLZRQ nvarchar(50) NULL,
    SBQJRQ nvarchar(50) NULL,
    SBBZ nvarchar(500) NULL
)
GO
CREATE TABLE UserInfo (
    Id int IDENTITY(1,1) PRIMARY KEY,
    LoginAccount nvarchar(50) NULL,
    Name nvarchar(50) NULL,
    DepartmentId int NULL,
    Postion int NULL,
    PSW varchar(32) NULL DEFAULT '698d51a19d8a121ce581499d7b701668',
    state nvarchar(10) NULL DEFAULT N'是'
)
GO
CREATE TABLE Menu (
    Id int IDENTITY(1,1) PRIMARY KEY,
    MenuName nvarchar(50) NULL,
    MenuPath nvarchar(200) NULL,
    IconInfo nvarchar(50) NULL,
    WindowId nvarchar(50) NULL
)
GO
CREATE TABLE LY (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Info nvarchar(max) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE WorkFlowViewXML (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(100) NULL,
    MS nvarchar(500) NULL,
    ViewXML nvarchar(max) NULL,
    StatuesInfo nvarchar(20) NULL DEFAULT N'启用'
)
GO
CREATE TABLE WorkFlowViewList (
    Id int IDENTITY(1,1) PRIMARY KEY,
    WorkFlowViewXMLId int NULL,
    LJXId nvarchar(50) NULL,
    Name nvarchar(100) NULL,
    DepartmentId int NULL,
    Other nvarchar(50) NULL,
    TheOrder int NULL,
    LJXValues nvarchar(200) NULL
)
GO
CREATE TABLE WorkFlowViewList_LJXValue (
    Id int IDENTITY(1,1) PRIMARY KEY,
    WorkFlowViewXMLId int NULL,
    LJXId nvarchar(50) NULL,
    LJXValues nvarchar(200) NULL
)
GO
CREATE TABLE WorkFlowGroup (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NULL
)
GO
CREATE TABLE WorkFlowGroup_Info (
    Id int IDENTITY(1,1) PRIMARY KEY,
    WorkFlowGroupId int NULL,
    WorkFlowViewXMLId int NULL
)
GO
CREATE TABLE WorkFlowQZGroup (
    Id int IDENTITY(1,1) PRIMARY KEY,
    WorkFlowViewXMLId int NULL,
    UserId int NULL,
    WorkFlowViewListId int NULL,
    BQ nvarchar(10) NULL DEFAULT N'否'
)
GO
CREATE TABLE WorkFlow_TheFrom (
    Id int IDENTITY(1,1) PRIMARY KEY,
    WorkFlowViewXMLId int NULL,
    TheFrom nvarchar(max) NULL
)
GO
CREATE TABLE Doc (
    Id int IDENTITY(1,1) PRIMARY KEY,
    DocID nvarchar(50) NULL,
    DocTitle nvarchar(200) NULL,
    DocType nvarchar(10) NULL,
    DocContent image NULL,
    WorkFlowViewXMLId int NULL
)
GO
CREATE TABLE User_WorkFlow_View (
    Id int IDENTITY(1,1) PRIMARY KEY,
    User_WorkFlow_Order_ID varchar(50) NULL,
    WorkFlowInfo image NULL,
    WorkFlowViewXMLId int NULL,
    TitleInfo nvarchar(200) NULL,
    Notes nvarchar(max) NULL,
    FileUploadInfo nvarchar(max) NULL,
    State nvarchar(10) NULL,
    UserId nvarchar(50) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE User_WorkFlow_View_Log (
    Id int IDENTITY(1,1) PRIMARY KEY,
    User_WorkFlow_Order_ID varchar(50) NULL,
    WorkFlowViewXMLId int NULL,
    SPUserId nvarchar(50) NULL,
    TheOrder int NULL,
    Other nvarchar(50) NULL,
    BQ nvarchar(10) NULL,
    States int NULL DEFAULT 0,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE User_WorkFlow_View_SPLog (
    Id int IDENTITY(1,1) PRIMARY KEY,
    User_WorkFlow_Order_ID varchar(50) NULL,
    UserId nvarchar(50) NULL,
    SpNote nvarchar(max) NULL,
    UpLoadFiles nvarchar(max) NULL,
    HS nvarchar(50) NULL,
    SpDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE User_WorkFlow_UserGT (
    Id int IDENTITY(1,1) PRIMARY KEY,
    User_WorkFlow_Order_ID varchar(50) NULL,
    UserId nvarchar(50) NULL,
    CreateUserId nvarchar(50) NULL,
    Notes nvarchar(max) NULL,
    States int NULL DEFAULT 0,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE PROCEDURE SP_GetNextID
    @TableName nvarchar(128),
    @ColumnName nvarchar(128)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sql nvarchar(1000)
    SET @sql = N'SELECT ISNULL(MAX(CAST(RIGHT(' + QUOTENAME(@ColumnName) + N', PATINDEX(''%[^0-9]%'', REVERSE(' + QUOTENAME(@ColumnName) + N') + ''x'') - 1) AS bigint)), 0) + 1 FROM ' + QUOTENAME(@TableName)
    EXEC sp_executesql @sql
END
GO
CREATE PROCEDURE SP_GetNextID_Customer_KHRWJH
    @TableName nvarchar(128),
    @ColumnName nvarchar(128)
AS
BEGIN
    SET NOCOUNT ON
    EXEC SP_GetNextID @TableName, @ColumnName
END
GO
INSERT INTO Department(Name) VALUES(N'管理部')
INSERT INTO Postion(Name) VALUES(N'系统管理员')
GO
INSERT INTO Employee(Number, XM, GH, BM, ZW, SFZH, CSRQ, NL, XB, JG, MZ, LXDH, XL, BYYX, JJLXD, JJLXDH, BZ, ZP, FJ, SYQHTBH, SYQHTQD, SYQQSRQ, SYQJSRQ, LDHTBH, LDHTQD, LDRZRQ, LDHTYXQ, LDSFZZ, LDLZRQ, SBQJRQ, SBBZ)
SELECT 'admin', N'管理员', 'admin', d.Id, p.Id, '', '', '', N'男', '', '', '', '', '', '', '', '', '', '', '', N'未签', '', '', '', N'未签', '', '', N'在职', '', '', ''
FROM Department d, Postion p WHERE d.Name = N'管理部' AND p.Name = N'系统管理员'
GO
INSERT INTO UserInfo(LoginAccount, Name, DepartmentId, Postion, PSW, state)
SELECT 'admin', N'管理员', d.Id, p.Id, '698d51a19d8a121ce581499d7b701668', N'是'
FROM Department d, Postion p WHERE d.Name = N'管理部' AND p.Name = N'系统管理员'
GO
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'新建流程', '~/FlowPage/Index.aspx', 'xjlc', 'Window1')
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'我的流程', '~/FlowPage/MyWorkFlowPage/MyWorkFlowList.aspx', 'wdlc', 'Window3')
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'待办流程', '~/FlowPage/WorkFlow_SPPage/WorkFlow_SPList.aspx', 'dblc', 'Window4')
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'系统设置', '~/SystemPage/SystemOperation.aspx', 'xtsz', 'Window5')
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'客户管理', '~/CRMManger/TheCustomer.aspx', 'khgl', 'Window6')
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'客户任务', '~/CRMManger/RW.aspx', 'khrw', 'Window7')
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'转移客户任务', '~/CRMManger/RW.aspx?type=zy', 'zykhrw', 'Window8')
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'销售管理', '~/XSManagement/Index.aspx', 'xsgl', 'Window10')
INSERT INTO Menu(MenuName, MenuPath, IconInfo, WindowId) VALUES(N'产品管理', '~/CPManager/Index.aspx', 'cpgl', 'Window11')
GO

-- CRM, sales and products
CREATE TABLE Customer (
    Id int IDENTITY(1,1) PRIMARY KEY,
    KHMC nvarchar(100) NULL,
    KHBH nvarchar(50) NULL,
    WZ nvarchar(200) NULL,
    SJDW nvarchar(50) NULL,
    YGRS nvarchar(50) NULL,
    KHLY nvarchar(50) NULL,
    KHJB nvarchar(50) NULL,
    KHZT nvarchar(50) NULL,
    HY nvarchar(50) NULL,
    GSXZ nvarchar(50) NULL,
    LX nvarchar(50) NULL,
    FZR nvarchar(50) NULL,
    RDKH nvarchar(50) NULL,
    RD nvarchar(50) NULL,
    RDFL nvarchar(50) NULL,
    RDSM nvarchar(500) NULL,
    WW nvarchar(100) NULL,
    SYLXR nvarchar(50) NULL,
    SJ nvarchar(50) NULL,
    DH nvarchar(50) NULL,
    QQ nvarchar(50) NULL,
    CZ nvarchar(50) NULL,
    QTDH nvarchar(50) NULL,
    Email nvarchar(100) NULL,
    GJ nvarchar(50) NULL,
    SF nvarchar(50) NULL,
    CS nvarchar(50) NULL,
    DZ nvarchar(200) NULL,
    YX nvarchar(100) NULL,
    ZFFS nvarchar(50) NULL,
    KHYH nvarchar(100) NULL,
    BZ nvarchar(max) NULL,
    YYE nvarchar(50) NULL,
    KHCP nvarchar(50) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE Customer_LXR (
    Id int IDENTITY(1,1) PRIMARY KEY,
    XM nvarchar(50) NULL,
    CH nvarchar(10) NULL,
    YWM nvarchar(50) NULL,
    ZWBM nvarchar(100) NULL,
    KHMC nvarchar(50) NULL,
    BGDH nvarchar(50) NULL,
    SJ nvarchar(50) NULL,
    CZ nvarchar(50) NULL,
    Email nvarchar(100) NULL,
    KHLY nvarchar(50) NULL,
    SYLXR nvarchar(10) NULL,
    FZR nvarchar(50) NULL,
    JTDH nvarchar(50) NULL,
    QQ nvarchar(50) NULL,
    MS nvarchar(max) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE FL (
    Id int IDENTITY(1,1) PRIMARY KEY,
    FLName nvarchar(100) NULL,
    FLType nvarchar(50) NULL
)
GO
CREATE TABLE CustomerJNR (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ZT nvarchar(200) NULL,
    FZR nvarchar(50) NULL,
    KH nvarchar(50) NULL,
    LXR nvarchar(50) NULL,
    JNRLX nvarchar(50) NULL,
    RLLX nvarchar(20) NULL,
    JNR nvarchar(50) NULL,
    BZ nvarchar(max) NULL,
    TXRQ datetime NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE Customer_GX (
    Id int IDENTITY(1,1) PRIMARY KEY,
    CustomerId nvarchar(50) NULL,
    GXR nvarchar(50) NULL,
    CreateUser nvarchar(50) NULL,
    Type nvarchar(50) NULL
)
GO
CREATE TABLE Customer_KHRWJH (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Rows nvarchar(50) NULL,
    BH nvarchar(50) NULL,
    ZT nvarchar(200) NULL,
    NR nvarchar(max) NULL,
    FZR nvarchar(50) NULL,
    CreateUser nvarchar(50) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE Customer_KHRWJH_KH (
    Id int IDENTITY(1,1) PRIMARY KEY,
    KH nvarchar(50) NULL,
    Rows nvarchar(50) NULL,
    Statues nvarchar(20) NULL,
    JD nvarchar(max) NULL
)
GO
CREATE TABLE Customer_KHRWJH_KH_ZY (
    Id int IDENTITY(1,1) PRIMARY KEY,
    KH nvarchar(50) NULL,
    Rows nvarchar(50) NULL,
    Statues nvarchar(20) NULL,
    JD nvarchar(max) NULL,
    ZYTo nvarchar(50) NULL,
    ZYUser nvarchar(50) NULL
)
GO
CREATE TABLE GJ (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NULL
)
GO
CREATE TABLE GJ_SF (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NULL,
    GJId nvarchar(50) NULL
)
GO
CREATE TABLE GJ_SF_SQ (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NULL,
    GJ_SFId nvarchar(50) NULL
)
GO
CREATE TABLE Customer_LXJL (
    Id int IDENTITY(1,1) PRIMARY KEY,
    KH nvarchar(50) NULL,
    LXR nvarchar(50) NULL,
    ZT nvarchar(200) NULL,
    LXLX nvarchar(50) NULL,
    LXSJ datetime NULL,
    FZR nvarchar(50) NULL,
    XSJD nvarchar(50) NULL,
    KHZT nvarchar(50) NULL,
    XCHFRQ datetime NULL,
    XSJH nvarchar(200) NULL,
    NR nvarchar(max) NULL,
    CreateUser nvarchar(50) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE Customer_GH (
    Id int IDENTITY(1,1) PRIMARY KEY,
    GHZT nvarchar(200) NULL,
    GHRQ datetime NULL,
    KH nvarchar(50) NULL,
    LXR nvarchar(50) NULL,
    ZXR nvarchar(50) NULL,
    GHLX nvarchar(50) NULL,
    GHNR nvarchar(max) NULL,
    KHFK nvarchar(max) NULL,
    MSXX nvarchar(max) NULL,
    CreateUser nvarchar(50) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE XSJH (
    Id int IDENTITY(1,1) PRIMARY KEY,
    XSJHMC nvarchar(200) NULL,
    KHMC nvarchar(50) NULL,
    LXR nvarchar(50) NULL,
    YJCJRQ datetime NULL,
    LX nvarchar(50) NULL,
    XYB nvarchar(200) NULL,
    KHLY nvarchar(50) NULL,
    XSJD nvarchar(50) NULL,
    FZR nvarchar(50) NULL,
    KNX nvarchar(50) NULL,
    JE nvarchar(50) NULL,
    YXHD nvarchar(200) NULL,
    JDMS nvarchar(max) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
CREATE TABLE CPFL (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(100) NULL
)
GO
CREATE TABLE CPDW (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(50) NULL
)
GO
CREATE TABLE GYS (
    Id int IDENTITY(1,1) PRIMARY KEY,
    GYSMC nvarchar(100) NULL
)
GO
CREATE TABLE CP (
    Id int IDENTITY(1,1) PRIMARY KEY,
    CPFL nvarchar(50) NULL,
    CPMC nvarchar(100) NULL,
    CPBM nvarchar(50) NULL,
    XH nvarchar(100) NULL,
    DW nvarchar(50) NULL,
    AQKCL nvarchar(50) NULL,
    GYSMC nvarchar(50) NULL,
    ZL nvarchar(50) NULL,
    DJ nvarchar(50) NULL,
    JYCJJ nvarchar(50) NULL,
    CBJ nvarchar(50) NULL,
    MS nvarchar(max) NULL,
    CreateDate datetime NULL DEFAULT getdate()
)
GO
INSERT INTO GJ(Name) VALUES(N'中国')
INSERT INTO GJ(Name) VALUES(N'美国')
INSERT INTO GJ_SF(Name,GJId) VALUES(N'北京市','1')
INSERT INTO GJ_SF(Name,GJId) VALUES(N'上海市','1')
INSERT INTO GJ_SF(Name,GJId) VALUES(N'广东省','1')
INSERT INTO GJ_SF(Name,GJId) VALUES(N'江苏省','1')
INSERT INTO GJ_SF(Name,GJId) VALUES(N'浙江省','1')
INSERT INTO GJ_SF(Name,GJId) VALUES(N'加利福尼亚州','2')
INSERT INTO GJ_SF(Name,GJId) VALUES(N'纽约州','2')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'北京市','1')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'上海市','2')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'广州市','3')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'深圳市','3')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'南京市','4')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'苏州市','4')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'杭州市','5')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'宁波市','5')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'洛杉矶','6')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'旧金山','6')
INSERT INTO GJ_SF_SQ(Name,GJ_SFId) VALUES(N'纽约','7')
INSERT INTO CPFL(Name) VALUES(N'办公设备')
INSERT INTO CPFL(Name) VALUES(N'电子产品')
INSERT INTO CPFL(Name) VALUES(N'软件服务')
INSERT INTO GYS(GYSMC) VALUES(N'北京华信科技有限公司')
INSERT INTO GYS(GYSMC) VALUES(N'上海同达贸易有限公司')
INSERT INTO GYS(GYSMC) VALUES(N'深圳新源电子有限公司')
GO
