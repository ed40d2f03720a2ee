namespace DialogEditing
{
    public partial class Test
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::Syncfusion.JavaScript.Web.Grid OrdersGrid;
    }
}
