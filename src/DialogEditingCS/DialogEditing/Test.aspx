<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Test.aspx.cs" Inherits="DialogEditing.Test" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Test</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <ej:Grid ID="OrdersGrid" runat="server" OnServerEditRow="EditEvents_ServerEditRow" OnServerAddRow="EditEvents_ServerAddRow" OnServerDeleteRow="EditEvents_ServerDeleteRow">
                    <Columns>
                        <ej:Column Field="OrderID" />
                        <ej:Column Field="CustomerID" />
                        <ej:Column Field="EmployeeID" />
                        <ej:Column Field="Freight" />
                        <ej:Column Field="ShipName" />
                        <ej:Column Field="ShipCountry" />
                        <ej:Column Field="ManufacturerCountry" />
                    </Columns>
                </ej:Grid>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
