<%@ Page Title="" Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="DialogEditing.WebForm1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <ej:Grid ID="OrdersGrid" runat="server" OnServerEditRow="EditEvents_ServerEditRow" OnServerAddRow="EditEvents_ServerAddRow" OnServerDeleteRow="EditEvents_ServerDeleteRow">
                <Columns>
                    <ej:Column Field="ShipCountry" />
                    <ej:Column Field="OrderID" />
                    <ej:Column Field="CustomerID" />
                    <ej:Column Field="EmployeeID" />
                    <ej:Column Field="Freight" />
                    <ej:Column Field="ShipName" />
                    <ej:Column Field="ManufacturerCountry" />
                </Columns>
            </ej:Grid>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
