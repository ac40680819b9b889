<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.GHRWJHLook" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看客户任务计划</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Panel ID="Panel1" runat="server" Title="客户任务计划">
        <Items>
            <ext:Panel ID="PList" runat="server">
                <Items>
                    <ext:TextField ID="ZT" runat="server" FieldLabel="主题" Width="500" Disabled="true" />
                    <ext:ComboBox ID="FZR" runat="server" FieldLabel="负责人" DisplayField="Name" ValueField="LoginAccount" Disabled="true">
                        <Store>
                            <ext:Store ID="SFZR" runat="server">
                                <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:HtmlEditor ID="NR" runat="server" FieldLabel="内容" />
                </Items>
            </ext:Panel>
            <ext:TabPanel ID="TabPanel2" runat="server">
                <Items>
                    <ext:Panel ID="Panel2" runat="server" Title="客户任务进度">
                        <Items>
                            <ext:GridPanel ID="GJD" runat="server">
                                <Store>
                                    <ext:Store ID="Store2" runat="server">
                                        <Reader><ext:JsonReader><Fields>
                                            <ext:RecordField Name="KH" /><ext:RecordField Name="FZR" /><ext:RecordField Name="Statues" /><ext:RecordField Name="JD" />
                                        </Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                                <ColumnModel>
                                    <Columns>
                                        <ext:RowNumbererColumn Width="30" />
                                        <ext:Column Header="客户" DataIndex="KH" Width="160" />
                                        <ext:Column Header="执行人" DataIndex="FZR" Width="80" />
                                        <ext:Column Header="状态" DataIndex="Statues" Width="70" />
                                        <ext:Column Header="进度" DataIndex="JD" Width="300" />
                                    </Columns>
                                </ColumnModel>
                                <View><ext:GridView ID="GridView1" runat="server" /></View>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel3" runat="server" Title="转移任务">
                        <Items>
                            <ext:GridPanel ID="GridPanel4" runat="server">
                                <Store>
                                    <ext:Store ID="Store5" runat="server">
                                        <Reader><ext:JsonReader><Fields>
                                            <ext:RecordField Name="KH" /><ext:RecordField Name="ZYUser" /><ext:RecordField Name="ZYTo" /><ext:RecordField Name="Statues" /><ext:RecordField Name="JD" />
                                        </Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                                <ColumnModel>
                                    <Columns>
                                        <ext:RowNumbererColumn Width="30" />
                                        <ext:Column Header="客户" DataIndex="KH" Width="160" />
                                        <ext:Column Header="转移人" DataIndex="ZYUser" Width="80" />
                                        <ext:Column Header="接收人" DataIndex="ZYTo" Width="80" />
                                        <ext:Column Header="状态" DataIndex="Statues" Width="70" />
                                        <ext:Column Header="进度" DataIndex="JD" Width="240" />
                                    </Columns>
                                </ColumnModel>
                                <View><ext:GridView ID="GridView2" runat="server" /></View>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:TabPanel>
        </Items>
    </ext:Panel>
    </form>
</body>
</html>
