<%@ Page Language="C#" Inherits="WorkFlow.SystemPage.UserManger" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="PList" runat="server" Title="用户管理">
                <TopBar>
                    <ext:Toolbar ID="Toolbar1" runat="server">
                        <Items>
                            <ext:Button ID="Button5" runat="server" Text="设置权限">
                                <Listeners>
                                    <Click Handler="DirectMethod.Add();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="Button1" runat="server" Text="取消权限">
                                <Listeners>
                                    <Click Handler="if(confirm('确定要取消所选员工的权限吗？'))DirectMethod.Drop();" />
                                </Listeners>
                            </ext:Button>
                            <ext:Button ID="Button2" runat="server" Text="密码重置">
                                <Listeners>
                                    <Click Handler="DirectMethod.Reset();" />
                                </Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <Items>
                    <ext:GridPanel ID="GridPanel1" runat="server">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar2" runat="server">
                                <Items>
                                    <ext:TextField ID="txtXMSearch" runat="server" FieldLabel="姓名">
                                        <Listeners>
                                            <Change Handler="DirectMethod.XMSearch();" />
                                        </Listeners>
                                    </ext:TextField>
                                    <ext:ComboBox ID="cbBMSearch" runat="server" FieldLabel="部门" DisplayField="Name" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SBMSearch" runat="server">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="Id">
                                                        <Fields>
                                                            <ext:RecordField Name="Id" />
                                                            <ext:RecordField Name="Name" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <Listeners>
                                            <Select Handler="DirectMethod.BMSearch();" />
                                        </Listeners>
                                    </ext:ComboBox>
                                    <ext:ComboBox ID="cbZWSearch" runat="server" FieldLabel="职务" DisplayField="Name" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SZWSearch" runat="server">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="Id">
                                                        <Fields>
                                                            <ext:RecordField Name="Id" />
                                                            <ext:RecordField Name="Name" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <Listeners>
                                            <Select Handler="DirectMethod.ZWSearch();" />
                                        </Listeners>
                                    </ext:ComboBox>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Store>
                            <ext:Store ID="Store1" runat="server" OnRefreshData="Store1_RefreshData">
                                <Reader>
                                    <ext:JsonReader IDProperty="LoginAccount">
                                        <Fields>
                                            <ext:RecordField Name="LoginAccount" />
                                            <ext:RecordField Name="Name" />
                                            <ext:RecordField Name="XB" />
                                            <ext:RecordField Name="DepartmentName" />
                                            <ext:RecordField Name="PostionName" />
                                            <ext:RecordField Name="State" />
                                        </Fields>
                                    </ext:JsonReader>
                                </Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn Width="30" />
                                <ext:Column Header="账号" DataIndex="LoginAccount" Width="100" />
                                <ext:Column Header="姓名" DataIndex="Name" Width="100" />
                                <ext:Column Header="性别" DataIndex="XB" Width="50" />
                                <ext:Column Header="部门" DataIndex="DepartmentName" Width="120" />
                                <ext:Column Header="职务" DataIndex="PostionName" Width="120" />
                                <ext:Column Header="是否用户" DataIndex="State" Width="70" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" />
                        </SelectionModel>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolbar1" runat="server" PageSize="20" />
                        </BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
