/*
 * Serves a Syncfusion grid of orders whose list is kept in session state, so edits carry over
 * between postbacks. On each request Page_Load runs BindDataSource, which either seeds sample
 * orders or reuses the session list, binds it and a country lookup to OrdersGrid, and then stores
 * the list back. The grid's server edit, add and delete events all pass to EditAction, which
 * changes that session list and rebinds the grid. ASP.NET raises these postback events after Load,
 * so EditAction works on the list Page_Load has just stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DialogEditing
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        /// <summary>
        /// Per-request reference to the order list: seed data on a first visit, or the session list
        /// on later requests.
        /// </summary>
        List<Orders> order = new List<Orders>();
        /// <summary>
        /// BindDataSource must run first, because only it fills order; saving to session before
        /// that would store an empty list on a first visit.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            BindDataSource();
            Session["DialogDataSource"] = order;
           
        }
        private void BindDataSource()
        {
            // Four country lookup items, rebuilt on every request because they are never put in
            // session.
            List<ship> Country = new List<ship>();
            Country.Add(new ship { Id = "0001", Text = "UK" });
            Country.Add(new ship { Id = "0002", Text = "USA" });
            Country.Add(new ship { Id = "0003", Text = "CANADA" });
            Country.Add(new ship { Id = "0004", Text = "INDIA" });
            // A session entry that is missing, or is not a List<Orders>, counts as a first visit
            // and triggers reseeding.
            if (Session["DialogDataSource"] as List<Orders> == null)
            {
                // Eight passes of six orders give 48 rows. The first pass makes IDs 10644 to 10649
                // with employees 1 to 6, and the last makes IDs 10686 to 10691 with employees 43
                // to 48, so every ID is distinct.
                int orderID = 10643;
                int empId = 0;
                for (int i = 1; i < 9; i++)
                {
                    order.Add(new Orders(orderID + 1, "ALFKI", empId + 1, 32.38, "Alfreds Futterkiste ", "INDIA"));
                    order.Add(new Orders(orderID + 2, "ANATR", empId + 2, 11.61, "Ana Trujillo Emparedados y helados", "CANADA"));
                    order.Add(new Orders(orderID + 3, "ANTON", empId + 3, 45.34, "Antonio Moreno Taquería", "USA"));
                    order.Add(new Orders(orderID + 4, "AROUT", empId + 4, 37.28, "Around the Horn", "UK"));
                    order.Add(new Orders(orderID + 5, "BERGS", empId + 5, 67, "Berglunds snabbköp", "CANADA"));
                    order.Add(new Orders(orderID + 6, "BLONP", empId + 6, 23.32, "Blondel père et fils", "INDIA"));
                    // Move both bases past the six rows just added so the next pass continues the
                    // sequence.
                    orderID = orderID + 6;
                    empId = empId + 6;
                }
            }
            else
            {
                // Take the stored list so that changes made on earlier postbacks appear in the
                // grid.
                order = (List<Orders>)Session["DialogDataSource"];
            }
            
            // The first grid column gets the country items as its own data source, separate from
            // the order rows bound below.
            OrdersGrid.Columns[0].DataSource = Country;
            this.OrdersGrid.DataSource = order;
            OrdersGrid.DataBind();
            
        }
        /// <summary>
        /// Id and Text pair used only for the country lookup entries.
        /// </summary>
        public class ship
        {
            string ctry;
            string id;

            public string Text
            {
                get { return this.ctry; }
                set { this.ctry = value; }
            }
            public string Id
            {
                get { return this.id; }
                set { this.id = value; }
            }

        }
        /// <summary>
        /// Marked serializable so the order list can be held by a session store that serializes its
        /// values.
        /// </summary>
        [Serializable]
        public class Orders
        {
            private int _OrderID;

            private string _CustomerID;
           
            private int _EmployeeID;
            
            private double _Freight;

            private string _ShipCountry;

            private string _ShipName;

            private string _ManufacturerCountry;
            
            
            /// <summary>
            /// The parameterless constructor lets EditAction create an empty order and fill it one
            /// field at a time.
            /// </summary>
            public Orders() { }
            /// <summary>
            /// The parameter order puts shipName before shipCountry, and the seed calls in
            /// BindDataSource follow that order.
            /// </summary>
            public Orders(int orderId, string customerId, int empId, double freight, string shipName, string shipCountry)
            {
                this.OrderID = orderId;
                this.CustomerID = customerId;
                this.EmployeeID = empId;
                this.Freight = freight;
                this.ShipCountry = shipCountry;
                this.ShipName = shipName;
                this.ManufacturerCountry = ManufacturerCountry;
                
            }
            public int OrderID
            {
                get { return this._OrderID; }
                set { this._OrderID = value; }
            }
            public string CustomerID
            {
                get { return this._CustomerID; }
                set { this._CustomerID = value; }
            }
            public int EmployeeID
            {
                get { return this._EmployeeID; }
                set { this._EmployeeID = value; }
            }
            public double Freight
            {
                get { return this._Freight; }
                set { this._Freight = value; }
            }
            public string ShipCountry
            {
                get { return this._ShipCountry; }
                set { this._ShipCountry = value; }
            }
            public string ShipName
            {
                get { return this._ShipName; }
                set { this._ShipName = value; }
            }
            public string ManufacturerCountry 
            {
                get { return this._ManufacturerCountry; }
                set { this._ManufacturerCountry = value; }
            }
        }
        /// <summary>
        /// Passes the event type and the row's data entry to EditAction, which chooses what to do
        /// from the type.
        /// </summary>
        protected void EditEvents_ServerEditRow(object sender, Syncfusion.JavaScript.Web.GridEventArgs e)
        {
            //To do custom operation when data edited.
            EditAction(e.EventType, e.Arguments["data"]);

        }
        /// <summary>
        /// Added rows take the same route; EditAction inserts a row only when the type is endAdd.
        /// </summary>
        protected void EditEvents_ServerAddRow(object sender, Syncfusion.JavaScript.Web.GridEventArgs e)
        {
            //To do custom operation when data is added to DataSource.
            EditAction(e.EventType, e.Arguments["data"]);
        }
        /// <summary>
        /// Deletes also go through EditAction, which removes a row by OrderID when the type is
        /// endDelete.
        /// </summary>
        protected void EditEvents_ServerDeleteRow(object sender, Syncfusion.JavaScript.Web.GridEventArgs e)
        {
            //To do custom operation when data deleted from DataSource.
            EditAction(e.EventType, e.Arguments["data"]);
        }
        /// <summary>
        /// Applies one grid change to the session list and then rebinds. eventType selects the
        /// branch, and record is read as a string-keyed dictionary of column values. Any other type
        /// changes nothing, but the grid is still rebound.
        /// </summary>
        protected void EditAction(string eventType, object record)
        {

            // Fetch the list Page_Load stored earlier in this request, so changes to it also
            // change session state.
            List<Orders> Dialog = Session["DialogDataSource"] as List<Orders>;
            Dictionary<string, object> newdata = record as Dictionary<string, object>;
            // An edit looks up the existing order by OrderID and overwrites its fields from the
            // dictionary. The lookup casts the value straight to int, so OrderID must arrive as a
            // boxed int.
            if (eventType == "endEdit")
            {
                Orders order = new Orders();
                foreach (var keyval in newdata)
                {
                    if (keyval.Key == "OrderID") { order = Dialog.Where(d => d.OrderID == (int)keyval.Value).FirstOrDefault(); order.OrderID = Convert.ToInt32(keyval.Value); }
                    else if (keyval.Key == "CustomerID") { order.CustomerID = Convert.ToString(keyval.Value); }
                    else if (keyval.Key == "EmployeeID") { order.EmployeeID = Convert.ToInt32(keyval.Value); }
                    else if (keyval.Key == "Freight") { order.Freight = Convert.ToDouble(keyval.Value); }
                    else if (keyval.Key == "ShipCountry") { order.ShipCountry = Convert.ToString(keyval.Value); }
                    else if (keyval.Key == "ManufacturerCountry") { order.ManufacturerCountry = Convert.ToString(keyval.Value); }
                    else if (keyval.Key == "ShipName") { order.ShipName = Convert.ToString(keyval.Value); }
                }
            }
            if (eventType == "endAdd")
            {
                // Fields that are not set below keep their defaults: 0 for numbers and null for
                // strings.
                Orders order = new Orders();
                foreach (KeyValuePair<string, object> keyval in newdata)
                {
                    if (keyval.Value != string.Empty)
                    {
                        //To insert the new record to DataSource.
                        if (keyval.Key == "OrderID") order.OrderID = Convert.ToInt32(keyval.Value);
                        else if (keyval.Key == "CustomerID") order.CustomerID = Convert.ToString(keyval.Value);
                        else if (keyval.Key == "EmployeeID") order.EmployeeID = Convert.ToInt32(keyval.Value);
                        else if (keyval.Key == "Freight") order.Freight = Convert.ToDouble(keyval.Value);
                        else if (keyval.Key == "ShipCountry") { order.ShipCountry = Convert.ToString(keyval.Value); }
                        else if (keyval.Key == "ShipName") order.ShipName = Convert.ToString(keyval.Value);
                        else if (keyval.Key == "ManufacturerCountry") order.ManufacturerCountry = Convert.ToString(keyval.Value);
                    }
                }
                // Insert at index 0 so the newest row comes first in the bound list.
                Dialog.Insert(0, order);
            }
            if (eventType == "endDelete")
            {
                foreach (KeyValuePair<string, object> keyval in newdata)
                {
                  
                    // Only the OrderID key matters here. The first order with that ID is removed;
                    // if no order matches, Remove receives null and leaves the list unchanged.
                    if (keyval.Key == "OrderID")
                    {
                        Orders order = Dialog.Where(d => d.OrderID == (int)keyval.Value).FirstOrDefault();
                        //To remove the particular record from DataSource.
                        Dialog.Remove(order);
                    }
                }
            }

           // Store the list back and rebind so this response shows the change in the grid.
           Session["DialogDataSource"] = Dialog;
            this.OrdersGrid.DataSource = Dialog;
            OrdersGrid.DataBind();

        }
        
    }
}
