/*
 * Two pieces share this file: an HTTP handler that writes each file uploaded with the request into
 * a folder under the mapped request path, and a page that shows a Syncfusion grid of sample orders
 * and applies dialog edits to that list. The page keeps its working list in session state under
 * "DialogDataSource". Page_Load builds a fresh list of 45 orders on every request, but binds the
 * session copy whenever one exists. Edit, add and delete events all go through EditAction, which
 * changes the list, stores it back in session and rebinds the grid, using SetField to copy each
 * posted column into an Orders object.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Syncfusion.JavaScript;
using Syncfusion.JavaScript.Web;
using System.Web.Services;
using System.Data.Entity;
using System.IO;
namespace DialogEditing
{
    /// <summary>
    /// Handles an upload request by saving every posted file; the plain-text response body is
    /// written before any file is handled.
    /// </summary>
    public class saveFiles : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.Write("Hello World");
            // The target folder is "New folder" under the directory MapPath returns for the
            // current request, and it is created if it does not exist.
            string sLocation = HttpContext.Current.Server.MapPath("") + "\\New folder\\";
            HttpFileCollection uploadFiles = context.Request.Files;
            if (!Directory.Exists(sLocation))
            {
                Directory.CreateDirectory(sLocation);
            }
            if (uploadFiles != null && uploadFiles.Count > 0)
            {
                for (int i = 0; i < uploadFiles.Count; i++)
                {
                    string filename = uploadFiles[i].FileName;
                    // Keeps only the part after the last forward or back slash, so a name posted
                    // as "C:\docs\a.txt" has its last separator at index 7 and is saved as
                    // "a.txt".
                    int index = filename.LastIndexOfAny(new[] { '\\', '/' });
                    if (index > -1)
                        filename = filename.Substring(index + 1);
                    uploadFiles[i].SaveAs(sLocation + "\\" + filename);

                }
            }


        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this handler instance for another request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
    public class WebForm2 : System.Web.UI.Page
    {
        /// <summary>
        /// Rebuilt with each page instance; it is used only when the session holds no list yet.
        /// </summary>
        List<Orders> order = new List<Orders>();
        protected Syncfusion.JavaScript.Web.Grid OrdersGrid;
        
        protected void Page_Load(object sender, EventArgs e)
        {
               BindDataSource();
        }

        void BindDataSource()
        {
            // j is the ID base: each pass adds 1 to 5 to it and then moves it on by 5, so the
            // first pass yields IDs 10001–10005 and the ninth pass 10041–10045. EmployeeID and
            // Freight grow with i; for example, VINET on pass 2 gets EmployeeID 5 and Freight
            // 10.6.
            int j = 10000;
            
                for (int i = 1; i < 10; i++)
                {
                    order.Add(new Orders(j + 1, "TOMSP", i, 2.3 * i, "Münster", "Toms Spezialitäten", new DateTime(1991, 5, 15), "Germany", "44087", false));
                    order.Add(new Orders(j + 2, "HANAR", i + 2, 3.3 * i, "Rio de Janeiro", "Hanari Carnes", new DateTime(1990, 4, 4), "Brazil", "05454-876", true));
                    order.Add(new Orders(j + 3, "VICTE", i + 1, 4.3 * i, "Lyon", "Victuailles en stock", new DateTime(1957, 11, 30), "France", "69004", true));
                    order.Add(new Orders(j + 4, "VINET", i + 3, 5.3 * i, "Reims", "Vins et alcools Chevalier", new DateTime(1930, 10, 22), "France", "51100", true));
                    order.Add(new Orders(j + 5, "SUPRD", i + 4, 6.3 * i, "Charleroi", "Suprêmes délices", new DateTime(1953, 2, 18), "Belgium", "B-6000", false));
                    j = j + 5;
                }
                
          
                // Once an edit has stored a list in session, that list is bound instead of the
                // orders just generated.
                OrdersGrid.DataSource = Session["DialogDataSource"] as List<Orders> ?? order;
                OrdersGrid.DataBind();
            
        }

        #region Dialog editing events

        protected void EditEvents_ServerEditRow(object sender, Syncfusion.JavaScript.Web.GridEventArgs e)
        {
            // Each of the three handlers passes the grid's event type and the posted row to
            // EditAction, which picks the action by matching the event type string.
            EditAction(e.EventType, e.Arguments["data"]);
        }

        protected void EditEvents_ServerAddRow(object sender, Syncfusion.JavaScript.Web.GridEventArgs e)
        {
            EditAction(e.EventType, e.Arguments["data"]);
        }

        protected void EditEvents_ServerDeleteRow(object sender, Syncfusion.JavaScript.Web.GridEventArgs e)
        {
            EditAction(e.EventType, e.Arguments["data"]);
        }

        protected void EditAction(string eventType, object record)
        {
            // On the first edit in a session this is the freshly generated list, which is then
            // stored in session below.
            List<Orders> OrdersList = Session["DialogDataSource"] as List<Orders> ?? order;
            var data = record as Dictionary<string, object>;
            if (eventType == "endEdit")
            {
                // The placeholder is replaced by the listed order whose OrderID matches, so the
                // SetField calls that follow change that order in place.
                var item = new Orders();
                foreach (var column in data)
                {
                    if (column.Key == "OrderID")
                        item = OrdersList.Find(o => o.OrderID == (long)column.Value);
                    SetField(item, column);
                }
            }
            else if (eventType == "endAdd")
            {
                var item = new Orders();
                foreach (var column in data)
                {
                    // Skips columns whose value is string.Empty, compared by reference, so those
                    // properties keep the defaults of a new Orders.
                    if (column.Value != (object)string.Empty)
                        SetField(item, column);
                }
                // New rows go to the front of the list, so they are listed first when the grid
                // binds it.
                OrdersList.Insert(0, item);
            }
            else if (eventType == "endDelete")
            {
                foreach (var column in data)
                {
                    // Only the OrderID column matters for a delete; the order with that ID is
                    // removed from the list.
                    if (column.Key == "OrderID")
                        OrdersList.Remove(OrdersList.Find(o => o.OrderID == (long)column.Value));
                }
            }
            // Writing the list back to session is what carries the change into later requests,
            // since the order field is rebuilt each time.
            Session["DialogDataSource"] = OrdersList;
            OrdersGrid.DataSource = OrdersList;
            OrdersGrid.DataBind();
        }

        /// <summary>
        /// Column names that match no branch are ignored. Each value goes through Convert, so a
        /// posted string "12" for EmployeeID becomes the int 12.
        /// </summary>
        void SetField(Orders item, KeyValuePair<string, object> column)
        {
            if (column.Key == "OrderID")
                item.OrderID = Convert.ToInt64(column.Value);
            else if (column.Key == "CustomerID")
                item.CustomerID = Convert.ToString(column.Value);
            else if (column.Key == "EmployeeID")
                item.EmployeeID = Convert.ToInt32(column.Value);
            else if (column.Key == "Freight")
                item.Freight = Convert.ToDouble(column.Value);
            else if (column.Key == "ShipCity")
                item.ShipCity = Convert.ToString(column.Value);
            else if (column.Key == "ShipName")
                item.ShipName = Convert.ToString(column.Value);
            else if (column.Key == "OrderDate")
                item.OrderDate = Convert.ToDateTime(column.Value);
            else if (column.Key == "ShipCountry")
                item.ShipCountry = Convert.ToString(column.Value);
            else if (column.Key == "ShipPostalCode")
                item.ShipPostalCode = Convert.ToString(column.Value);
            else if (column.Key == "Verified")
                item.Verified = Convert.ToBoolean(column.Value);
        }
        /// <summary>
        /// Marked serializable so the list can be kept in session stores that serialize their
        /// contents.
        /// </summary>
        [Serializable]
        public class Orders
        {
           public Orders()
            { }

           /// <summary>
           /// Each parameter is copied to the property of the same name.
           /// </summary>
           public Orders(long OrderId, string CustomerId, int EmployeeId, double Freight, string ShipCity, string ShipName,
    DateTime OrderDate, string ShipCountry, string ShipPostalCode, bool Verified)
           {
               OrderID = OrderId;
               CustomerID = CustomerId;
               EmployeeID = EmployeeId;
               this.Freight = Freight;
               this.ShipCity = ShipCity;
               this.ShipName = ShipName;
               this.OrderDate = OrderDate;
               this.ShipCountry = ShipCountry;
               this.ShipPostalCode = ShipPostalCode;
               this.Verified = Verified;
           }
           private long orderId;
           public long OrderID
           {
               get { return orderId; }
               set { orderId = value; }
           }
            private string customerId;
            public string CustomerID
            {
                get { return customerId; }
                set { customerId = value; }
            }
            private int employeeId;
            public int EmployeeID
            {
                get { return employeeId; }
                set { employeeId = value; }
            }
            private double freight;
            public double Freight
            {
                get { return freight; }
                set { freight = value; }
            }
            private string shipCity;
            public string ShipCity
            {
                get { return shipCity; }
                set { shipCity = value; }
            }
            private string shipName;
            public string ShipName
            {
                get { return shipName; }
                set { shipName = value; }
            }
            private DateTime orderDate;
            public DateTime OrderDate
            {
                get { return orderDate; }
                set { orderDate = value; }
            }
            private string shipCountry;
            public string ShipCountry
            {
                get { return shipCountry; }
                set { shipCountry = value; }
            }
            private string shipPostalCode;
            public string ShipPostalCode
            {
                get { return shipPostalCode; }
                set { shipPostalCode = value; }
            }
            private bool verified;
            public bool  Verified
            {
                get { return verified; }
                set { verified = value; }
            }
        }

        #endregion
        /// <summary>
        /// Static web method on the page, so client script can call it as a page method; it always
        /// returns the same fixed string.
        /// </summary>
        [WebMethod]
        public static string GetPageMethod()
        {
            return "data";
        }


    }
    
}
