<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.LookJNR" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>查看客户纪念日</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Panel ID="PList" runat="server" Title="客户纪念日">
        <Items>
            <ext:Panel ID="Panel8" runat="server">
                <Items>
                    <ext:TextField ID="ZT" runat="server" FieldLabel="主题" />
                    <ext:ComboBox ID="FZR" runat="server" FieldLabel="负责人" DisplayField="Name" ValueField="LoginAccount">
                        <Store>
                            <ext:Store ID="SFZR" runat="server">
                                <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:ComboBox ID="KH" runat="server" FieldLabel="客户" DisplayField="KHMC" ValueField="Id">
                        <Store>
                            <ext:Store ID="SKH" runat="server">
                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:ComboBox ID="LXR" runat="server" FieldLabel="联系人" DisplayField="XM" ValueField="Id">
                        <Store>
                            <ext:Store ID="SLXR" runat="server">
                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="XM" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:ComboBox ID="JNRLX" runat="server" FieldLabel="纪念日类型" DisplayField="FLName" ValueField="Id">
                        <Store>
                            <ext:Store ID="SJNRLX" runat="server">
                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:RadioGroup ID="RLLX" runat="server" FieldLabel="日历类型">
                        <Items>
                            <ext:Radio ID="Radio1" runat="server" BoxLabel="公历" Checked="true" />
                            <ext:Radio ID="Radio2" runat="server" BoxLabel="农历" />
                        </Items>
                    </ext:RadioGroup>
                    <ext:ComboBox ID="Year" runat="server" FieldLabel="纪念日" />
                    <ext:ComboBox ID="Month" runat="server">
                        <Listeners><Select Handler="DirectMethod.ChangeMonth();" /></Listeners>
                    </ext:ComboBox>
                    <ext:ComboBox ID="Month1" runat="server" Hidden="true">
                        <Items>
                            <ext:ListItem Text="正月" Value="1" />
                            <ext:ListItem Text="二月" Value="2" />
                            <ext:ListItem Text="三月" Value="3" />
                            <ext:ListItem Text="四月" Value="4" />
                            <ext:ListItem Text="五月" Value="5" />
                            <ext:ListItem Text="六月" Value="6" />
                            <ext:ListItem Text="七月" Value="7" />
                            <ext:ListItem Text="八月" Value="8" />
                            <ext:ListItem Text="九月" Value="9" />
                            <ext:ListItem Text="十月" Value="10" />
                            <ext:ListItem Text="冬月" Value="11" />
                            <ext:ListItem Text="腊月" Value="12" />
                        </Items>
                    </ext:ComboBox>
                    <ext:Panel ID="Panel2" runat="server">
                        <Items><ext:ComboBox ID="Day" runat="server" /></Items>
                    </ext:Panel>
                    <ext:ComboBox ID="Day1" runat="server" Hidden="true">
                        <Items>
                            <ext:ListItem Text="初一" Value="1" />
                            <ext:ListItem Text="初二" Value="2" />
                            <ext:ListItem Text="初三" Value="3" />
                            <ext:ListItem Text="初四" Value="4" />
                            <ext:ListItem Text="初五" Value="5" />
                            <ext:ListItem Text="初六" Value="6" />
                            <ext:ListItem Text="初七" Value="7" />
                            <ext:ListItem Text="初八" Value="8" />
                            <ext:ListItem Text="初九" Value="9" />
                            <ext:ListItem Text="初十" Value="10" />
                            <ext:ListItem Text="十一" Value="11" />
                            <ext:ListItem Text="十二" Value="12" />
                            <ext:ListItem Text="十三" Value="13" />
                            <ext:ListItem Text="十四" Value="14" />
                            <ext:ListItem Text="十五" Value="15" />
                            <ext:ListItem Text="十六" Value="16" />
                            <ext:ListItem Text="十七" Value="17" />
                            <ext:ListItem Text="十八" Value="18" />
                            <ext:ListItem Text="十九" Value="19" />
                            <ext:ListItem Text="二十" Value="20" />
                            <ext:ListItem Text="廿一" Value="21" />
                            <ext:ListItem Text="廿二" Value="22" />
                            <ext:ListItem Text="廿三" Value="23" />
                            <ext:ListItem Text="廿四" Value="24" />
                            <ext:ListItem Text="廿五" Value="25" />
                            <ext:ListItem Text="廿六" Value="26" />
                            <ext:ListItem Text="廿七" Value="27" />
                            <ext:ListItem Text="廿八" Value="28" />
                            <ext:ListItem Text="廿九" Value="29" />
                            <ext:ListItem Text="三十" Value="30" />
                        </Items>
                    </ext:ComboBox>
                    <ext:TriggerField ID="TXRQ" runat="server" FieldLabel="提醒日期" EmptyText="yyyy-MM-dd" />
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel1" runat="server" Title="备注">
                <Items><ext:HtmlEditor ID="BZ" runat="server" /></Items>
            </ext:Panel>
        </Items>
    </ext:Panel>
    </form>
</body>
</html>
