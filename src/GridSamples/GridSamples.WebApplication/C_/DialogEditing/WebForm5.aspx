<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm5.aspx.cs" Inherits="DialogEditing.WebForm5" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebForm5</title></head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <input type="file" name="Photo" />
        <ej:Grid ID="OrdersGrid" runat="server" OnServerEditRow="EditEvents_ServerEditRow" OnServerAddRow="EditEvents_ServerAddRow" OnServerDeleteRow="EditEvents_ServerDeleteRow">
            <Columns>
                <ej:Column Field="EmployeeID" />
            </Columns>
        </ej:Grid>
    </form>
</body>
</html>
