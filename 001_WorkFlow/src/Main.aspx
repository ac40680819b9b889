<%@ Page Language="C#" Inherits="WorkFlow.Main" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>办公自动化系统</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Toolbar ID="Toolbar1" runat="server">
        <Items>
            <ext:Image ID="Image1" runat="server" ImageUrl="~/FlowPage/images/htishi.gif" />
            <ext:LinkButton ID="LinkButton1" runat="server" Text="待办流程:0">
                <DirectEvents><Click OnEvent="Look_Click" /></DirectEvents>
            </ext:LinkButton>
            <ext:Image ID="Image2" runat="server" ImageUrl="~/FlowPage/images/htishi.gif" />
            <ext:LinkButton ID="LinkButton2" runat="server" Text="沟通信息:0">
                <DirectEvents><Click OnEvent="LookGT_Click" /></DirectEvents>
            </ext:LinkButton>
            <ext:Image ID="Image3" runat="server" ImageUrl="~/FlowPage/images/htishi.gif" />
            <ext:LinkButton ID="LinkButton3" runat="server" Text="客户任务:0">
                <DirectEvents><Click OnEvent="LookKHRW_Click" /></DirectEvents>
            </ext:LinkButton>
            <ext:Image ID="Image4" runat="server" ImageUrl="~/FlowPage/images/htishi.gif" />
            <ext:LinkButton ID="LinkButton4" runat="server" Text="转移客户任务:0">
                <DirectEvents><Click OnEvent="LookKHRWZY_Click" /></DirectEvents>
            </ext:LinkButton>
            <ext:Image ID="Image5" runat="server" ImageUrl="~/FlowPage/images/htishi.gif" />
            <ext:LinkButton ID="LinkButton5" runat="server" Text="客户纪念日:0">
                <DirectEvents><Click OnEvent="LookKHJNR_Click" /></DirectEvents>
            </ext:LinkButton>
            <ext:ToolbarFill />
            <ext:TextField ID="txtInfo" runat="server" EmptyText="请输入留言" Width="240" />
            <ext:Button ID="Button1" runat="server" Text="留言">
                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
            </ext:Button>
            <ext:Button ID="btLogout" runat="server" Text="注销">
                <DirectEvents><Click OnEvent="Logout_Click"><Confirmation ConfirmRequest="true" Message="确定要注销吗？" /></Click></DirectEvents>
            </ext:Button>
        </Items>
    </ext:Toolbar>
    <ext:Desktop ID="MyDesktop" runat="server" />
    <ext:DesktopWindow ID="Window1" runat="server" Title="新建流程" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window2" runat="server" Title="流程设计" Width="960" Height="560" Hidden="true">
        <AutoLoad Url="~/FlowPage/WorkFlowList.aspx" />
    </ext:DesktopWindow>
    <ext:DesktopWindow ID="Window3" runat="server" Title="我的流程" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window4" runat="server" Title="待办流程" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window5" runat="server" Title="系统设置" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window6" runat="server" Title="客户管理" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window7" runat="server" Title="客户任务" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window8" runat="server" Title="转移客户任务" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window10" runat="server" Title="销售管理" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window11" runat="server" Title="产品管理" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="Window12" runat="server" Title="供应商管理" Width="960" Height="560" Hidden="true" />
    <ext:DesktopWindow ID="DesktopWindow1" runat="server" Title="沟通信息" Width="760" Height="400" Hidden="true">
        <Items>
            <ext:GridPanel ID="GPaperTitle" runat="server">
                <Store>
                    <ext:Store ID="Store1" runat="server">
                        <Reader>
                            <ext:JsonReader IDProperty="User_WorkFlow_Order_ID">
                                <Fields>
                                    <ext:RecordField Name="User_WorkFlow_Order_ID" />
                                    <ext:RecordField Name="User_WorkFlow_View_TitleInfo" />
                                    <ext:RecordField Name="UserInfoName" />
                                    <ext:RecordField Name="Notes" />
                                    <ext:RecordField Name="CreateDate" />
                                </Fields>
                            </ext:JsonReader>
                        </Reader>
                    </ext:Store>
                </Store>
                <ColumnModel>
                    <Columns>
                        <ext:RowNumbererColumn />
                        <ext:Column Header="流程标题" DataIndex="User_WorkFlow_View_TitleInfo" Width="200" />
                        <ext:Column Header="发送人" DataIndex="UserInfoName" Width="80" />
                        <ext:Column Header="沟通内容" DataIndex="Notes" Width="260" />
                        <ext:Column Header="发送时间" DataIndex="CreateDate" Width="140" />
                    </Columns>
                </ColumnModel>
                <View><ext:GridView ID="GridView1" runat="server" ForceFit="true" /></View>
            </ext:GridPanel>
        </Items>
    </ext:DesktopWindow>
    <ext:DesktopWindow ID="Window9" runat="server" Title="客户纪念日" Width="860" Height="400" Hidden="true">
        <Items>
            <ext:GridPanel ID="GridPanel1" runat="server">
                <Store>
                    <ext:Store ID="Store2" runat="server">
                        <Reader>
                            <ext:JsonReader IDProperty="Id">
                                <Fields>
                                    <ext:RecordField Name="Id" />
                                    <ext:RecordField Name="ZT" />
                                    <ext:RecordField Name="KH" />
                                    <ext:RecordField Name="LXR" />
                                    <ext:RecordField Name="JNRLX" />
                                    <ext:RecordField Name="JNR" />
                                    <ext:RecordField Name="TXRQ" />
                                    <ext:RecordField Name="FZR" />
                                    <ext:RecordField Name="BZ" />
                                    <ext:RecordField Name="KHId" />
                                    <ext:RecordField Name="LXRId" />
                                </Fields>
                            </ext:JsonReader>
                        </Reader>
                    </ext:Store>
                </Store>
                <ColumnModel>
                    <Columns>
                        <ext:RowNumbererColumn />
                        <ext:Column Header="主题" DataIndex="ZT" Width="140" />
                        <ext:Column Header="客户" DataIndex="KH" Width="140" />
                        <ext:Column Header="联系人" DataIndex="LXR" Width="80" />
                        <ext:Column Header="纪念日类型" DataIndex="JNRLX" Width="90" />
                        <ext:Column Header="纪念日" DataIndex="JNR" Width="90" />
                        <ext:Column Header="提醒日期" DataIndex="TXRQ" Width="90" />
                        <ext:Column Header="负责人" DataIndex="FZR" Width="80" />
                        <ext:Column Header="备注" DataIndex="BZ" Width="160" />
                        <ext:CommandColumn>
                            <Commands><ext:GridCommand CommandName="Look" Text="查看" /></Commands>
                        </ext:CommandColumn>
                    </Columns>
                </ColumnModel>
                <Listeners><Command Handler="window.open('CRMManger/LookJNR.aspx?Id='+record.id);" /></Listeners>
                <View><ext:GridView ID="GridView2" runat="server" ForceFit="true" /></View>
            </ext:GridPanel>
        </Items>
    </ext:DesktopWindow>
    <ext:TaskManager ID="TaskManager1" runat="server">
        <Tasks>
            <ext:Task ID="Task1" Interval="60000">
                <DirectEvents><Update OnEvent="RefreshTime" /></DirectEvents>
            </ext:Task>
        </Tasks>
    </ext:TaskManager>
    </form>
</body>
</html>
