<%@ Page Language="C#" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户管理</title>
    <script type="text/javascript">
        function addTab(tp, id, url, title) {
            var tab = tp.getComponent(id);
            if (!tab) tab = tp.add({ id: id, title: title, autoLoad: url });
            tp.setActiveTab(tab);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:TreePanel ID="TreePanel1" runat="server" Region="West" Width="120" Title="客户管理">
                <Root>
                    <ext:TreeNode NodeID="AddCustomer" Text="客户" />
                    <ext:TreeNode NodeID="LXR" Text="联系人" />
                    <ext:TreeNode NodeID="LXJL" Text="联系记录" />
                    <ext:TreeNode NodeID="KHGH" Text="客户关怀" />
                    <ext:TreeNode NodeID="GHRWJH" Text="客户任务计划" />
                    <ext:TreeNode NodeID="RW" Text="客户任务" />
                    <ext:TreeNode NodeID="JNR" Text="客户纪念日" />
                    <ext:TreeNode NodeID="SysManger/FL" Text="分类设置" />
                </Root>
                <Listeners>
                    <Click Handler="addTab(#{TabPanel1}, node.id, node.id + '.aspx' + location.search, node.text);" />
                </Listeners>
            </ext:TreePanel>
            <ext:TabPanel ID="TabPanel1" runat="server" StyleSpec="overflow:hidden;" />
        </Items>
    </ext:Viewport>
    </form>
    <script type="text/javascript">
        addTab(Ext.getCmp('TabPanel1'), 'AddCustomer', 'AddCustomer.aspx' + location.search, '客户');
    </script>
</body>
</html>
