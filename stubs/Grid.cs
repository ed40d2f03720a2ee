// Stand-in for Syncfusion Essential JS 1's ASP.NET grid (Syncfusion.EJ.Web), which no registry here serves.
// Only the members the pages call: it renders the bound rows as a table, edits a row in a dialog, and
// on the dialog's postback raises ServerEditRow, ServerAddRow or ServerDeleteRow with the posted record.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Syncfusion.JavaScript.Models
{
    public class Column
    {
        public string Field { get; set; }

        public object DataSource { get; set; }
    }
}

namespace Syncfusion.JavaScript.Events
{
    public delegate void GridEventHandler(object sender, Syncfusion.JavaScript.Web.GridEventArgs e);
}

namespace Syncfusion.JavaScript.Web
{
    using Syncfusion.JavaScript.Events;
    using Syncfusion.JavaScript.Models;

    public class GridEventArgs : EventArgs
    {
        public string EventType { get; set; }

        public Dictionary<string, object> Arguments { get; set; }
    }

    [ParseChildren(true)]
    public class Grid : Control, IPostBackDataHandler
    {
        readonly List<Column> columns = new List<Column>();
        NameValueCollection posted;

        public object DataSource { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<Column> Columns
        {
            get { return columns; }
        }

        public event GridEventHandler ServerEditRow;
        public event GridEventHandler ServerAddRow;
        public event GridEventHandler ServerDeleteRow;

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            posted = postCollection;
            return true;
        }

        // After Page_Load: the posted dialog ("endEdit:e3") as the record's type gives it, in its properties' order.
        public void RaisePostDataChangedEvent()
        {
            string[] action = posted[UniqueID].Split(':');
            var data = new Dictionary<string, object>();
            foreach (PropertyInfo property in ((IEnumerable)DataSource).AsQueryable().ElementType.GetProperties())
            {
                string value = posted[UniqueID + "$" + action[1] + "$" + property.Name];
                if (value != null)
                    data[property.Name] = value == "" ? string.Empty : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture);
            }
            GridEventHandler handler = action[0] == "endEdit" ? ServerEditRow : action[0] == "endAdd" ? ServerAddRow : ServerDeleteRow;
            if (handler != null)
                handler(this, new GridEventArgs { EventType = action[0], Arguments = new Dictionary<string, object> { { "data", data } } });
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<table id=\"{0}\" border=\"1\"><tr>", ClientID);
            foreach (Column column in columns)
                writer.Write("<th>{0}</th>", HttpUtility.HtmlEncode(column.Field));
            writer.Write("<th>{0}</th></tr>", Dialog("a", null, "Add", "endAdd"));
            int row = 0;
            foreach (object record in (IEnumerable)DataSource)
            {
                writer.Write("<tr>");
                foreach (Column column in columns)
                    writer.Write("<td>{0}</td>", HttpUtility.HtmlEncode(Value(record, column)));
                writer.Write("<td>{0} {1}</td></tr>", Dialog("e" + row, record, "Edit", "endEdit"), Dialog("d" + row, record, "Delete", "endDelete"));
                row++;
            }
            writer.Write("</table>");
        }

        static string Value(object record, Column column)
        {
            return Convert.ToString(DataBinder.Eval(record, column.Field), CultureInfo.InvariantCulture);
        }

        // A button that opens a dialog with one input per column, whose Save or Delete posts the grid back.
        string Dialog(string key, object record, string label, string eventType)
        {
            var html = new StringBuilder("<button type=\"button\" onclick=\"this.nextSibling.showModal()\">" + label + "</button><dialog>");
            foreach (Column column in columns)
            {
                string name = UniqueID + "$" + key + "$" + column.Field;
                string value = record == null ? "" : Value(record, column);
                if (column.DataSource == null)
                {
                    html.AppendFormat("<p>{0} <input name=\"{1}\" value=\"{2}\"></p>", column.Field, name, HttpUtility.HtmlAttributeEncode(value));
                    continue;
                }
                html.AppendFormat("<p>{0} <select name=\"{1}\">", column.Field, name);
                foreach (object item in (IEnumerable)column.DataSource)
                {
                    string text = Convert.ToString(DataBinder.Eval(item, "Text"));
                    html.AppendFormat("<option{0}>{1}</option>", text == value ? " selected" : "", HttpUtility.HtmlEncode(text));
                }
                html.Append("</select></p>");
            }
            html.AppendFormat("<button name=\"{0}\" value=\"{1}:{2}\">{3}</button> ", UniqueID, eventType, key, label == "Delete" ? label : "Save");
            return html + "<button type=\"button\" onclick=\"this.parentNode.close()\">Cancel</button></dialog>";
        }
    }
}
