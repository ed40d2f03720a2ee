<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="test2.aspx.cs" Inherits="DialogEditing.test2" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>test2</title></head>
<body>
    <form id="form1" runat="server">
        <ej:Grid ID="OrdersGrid" runat="server" OnServerEditRow="EditEvents_ServerEditRow" OnServerAddRow="EditEvents_ServerAddRow" OnServerDeleteRow="EditEvents_ServerDeleteRow">
            <Columns>
                <ej:Column Field="OrderID" />
                <ej:Column Field="CustomerID" />
                <ej:Column Field="ShipCity" />
            </Columns>
        </ej:Grid>
    </form>
</body>
</html>
