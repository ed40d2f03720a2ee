/*
 * Keeps a list of orders in session state under "DialogDataSource" and shows it in OrdersGrid. On
 * a request with no list in session, 48 sample orders are built and stored; on later requests the
 * stored list is reused. The grid's server-side edit, add and delete events all go through
 * EditAction. EditAction changes that same session list, writes it back and rebinds the grid.
 * Page_Load must call BindDataSource before writing the order field to session, so that the field
 * already holds either the new list or the stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Syncfusion.JavaScript.Events;
using Syncfusion.JavaScript;
using Syncfusion.JavaScript.Models;
using Syncfusion.JavaScript.Web;

namespace DialogEditing
{
    public partial class Test : System.Web.UI.Page
    {
        /// <summary>
        /// Per-request list, filled by BindDataSource either by seeding or by being replaced with
        /// the session list.
        /// </summary>
        List<Orders> order = new List<Orders>();
        protected void Page_Load(object sender, EventArgs e)
        {
            BindDataSource();
            // After BindDataSource this is either the freshly seeded list or the session list
            // itself, so later requests find it and skip seeding.
            Session["DialogDataSource"] = order;
        }
        private void BindDataSource()
        {
            // Seeding runs only when the session holds no List<Orders>: 8 passes of 6 orders give
            // 48 rows, with OrderIDs 10644 to 10691 and EmployeeIDs 1 to 48.
            if (Session["DialogDataSource"] as List<Orders> == null)
            {
                int oid = 10643;
                int eid = 0;
                for (int i = 1; i < 9; i++)
                {
                    // The constructor takes the ship name before the ship country, so here
                    // ShipCountry is "Germany" and ManufacturerCountry is "UK".
                    order.Add(new Orders(oid + 1, "ALFKI", eid + 1, 32.38, "Alfreds Futterkiste ", "Germany", "UK"));
                    order.Add(new Orders(oid + 2, "ANATR", eid + 2, 11.61, "Ana Trujillo Emparedados y helados", "Mexico", "Sweden"));
                    order.Add(new Orders(oid + 3, "ANTON", eid + 3, 45.34, "Antonio Moreno Taquería", "Mexico", "France"));
                    order.Add(new Orders(oid + 4, "AROUT", eid + 4, 37.28, "Around the Horn", "UK", "France"));
                    order.Add(new Orders(oid + 5, "BERGS", eid + 5, 67.00, "Berglunds snabbköp", "Sweden", "Germany"));
                    order.Add(new Orders(oid + 6, "BLONP", eid + 6, 23.32, "Blondel père et fils", "France", "Mexico"));
                    // Advancing both counters by 6 lets the next pass continue the numbering with
                    // no gaps. For example, the second pass starts at OrderID 10650.
                    oid = oid + 6;
                    eid = eid + 6;
                }
            }
            else
                order = (List<Orders>)Session["DialogDataSource"];

            OrdersGrid.DataSource = order;
            OrdersGrid.DataBind();
        }
        /// <summary>
        /// All three handlers hand the event type and the row's "data" argument to EditAction,
        /// which picks the action from the event type string.
        /// </summary>
        protected void EditEvents_ServerEditRow(object sender, GridEventArgs e)
        {
            EditAction(e.EventType, e.Arguments["data"]);
        }

        protected void EditEvents_ServerAddRow(object sender, GridEventArgs e)
        {
            EditAction(e.EventType, e.Arguments["data"]);
        }

        protected void EditEvents_ServerDeleteRow(object sender, GridEventArgs e)
        {
            EditAction(e.EventType, e.Arguments["data"]);
        }
        /// <summary>
        /// Only "endEdit", "endAdd" and "endDelete" change the list; any other event type just
        /// stores the list and rebinds the grid unchanged.
        /// </summary>
        protected void EditAction(string eventType, object record)
        {
            List<Orders> datasource = Session["DialogDataSource"] as List<Orders>;
            Dictionary<string, object> data = record as Dictionary<string, object>;
            if (eventType == "endEdit")
            {
                Orders order = new Orders();
                foreach (var keyval in data)
                {
                    if (keyval.Key == "OrderID")
                    {
                        // The (int) cast needs the value to be a boxed int. Fields set on the
                        // matched instance change the session list entry directly. Any key
                        // enumerated before "OrderID" is written to the temporary new Orders
                        // instead.
                        order = datasource.Where(o => o.OrderID == (int)keyval.Value).FirstOrDefault();
                        order.OrderID = Convert.ToInt32(keyval.Value);
                    }
                    else if (keyval.Key == "CustomerID")
                        order.CustomerID = Convert.ToString(keyval.Value);
                    else if (keyval.Key == "EmployeeID")
                        order.EmployeeID = Convert.ToInt32(keyval.Value);
                    else if (keyval.Key == "Freight")
                        order.Freight = Convert.ToDouble(keyval.Value);
                    else if (keyval.Key == "ShipCountry")
                        order.ShipCountry = Convert.ToString(keyval.Value);
                    else if (keyval.Key == "ManufacturerCountry")
                        order.ManufacturerCountry = Convert.ToString(keyval.Value);
                    else if (keyval.Key == "ShipName")
                        order.ShipName = Convert.ToString(keyval.Value);
                }
            }
            else if (eventType == "endAdd")
            {
                Orders order = new Orders();
                foreach (var keyval in data)
                {
                    // Entries skipped here leave the property at its default, which is 0 for
                    // numbers and null for strings.
                    if (keyval.Value != string.Empty)
                    {
                        if (keyval.Key == "OrderID")
                            order.OrderID = Convert.ToInt32(keyval.Value);
                        else if (keyval.Key == "CustomerID")
                            order.CustomerID = Convert.ToString(keyval.Value);
                        else if (keyval.Key == "EmployeeID")
                            order.EmployeeID = Convert.ToInt32(keyval.Value);
                        else if (keyval.Key == "Freight")
                            order.Freight = Convert.ToDouble(keyval.Value);
                        else if (keyval.Key == "ShipCountry")
                            order.ShipCountry = Convert.ToString(keyval.Value);
                        else if (keyval.Key == "ShipName")
                            order.ShipName = Convert.ToString(keyval.Value);
                        else if (keyval.Key == "ManufacturerCountry")
                            order.ManufacturerCountry = Convert.ToString(keyval.Value);
                    }
                }
                // Inserting at index 0 puts the new order at the top of the grid's data.
                datasource.Insert(0, order);
            }
            else if (eventType == "endDelete")
            {
                foreach (var keyval in data)
                {
                    if (keyval.Key == "OrderID")
                    {
                        // If no order matches, this is null, and List.Remove(null) then removes
                        // nothing.
                        Orders order = datasource.Where(o => o.OrderID == (int)keyval.Value).FirstOrDefault();

                        datasource.Remove(order);
                    }
                }
            }
            // Writing the list back and rebinding makes the grid show the changed data in the
            // response.
            Session["DialogDataSource"] = datasource;
            OrdersGrid.DataSource = datasource;
            OrdersGrid.DataBind();
        }
        /// <summary>
        /// Serializable lets session state modes that serialize their contents store this type.
        /// </summary>
        [Serializable]
        public class Orders
        {
            public Orders() { }
            /// <summary>
            /// The parameter order is ship name, then ship country, then manufacturer country. This
            /// differs from the order of the properties below.
            /// </summary>
            public Orders(int orderId, string customerId, int empId, double freight, string shipName, string shipCountry, string ManufacturerCountry)
            {
                OrderID = orderId;
                CustomerID = customerId;
                EmployeeID = empId;
                Freight = freight;
                ShipCountry = shipCountry;
                ShipName = shipName;
                this.ManufacturerCountry = ManufacturerCountry;
            }
            private int orderID;
            public int OrderID
            {
                get { return orderID; }
                set { orderID = value; }
            }
            private string customerID;
            public string CustomerID
            {
                get { return customerID; }
                set { customerID = value; }
            }
            private int empID;
            public int EmployeeID
            {
                get { return empID; }
                set { empID = value; }
            }
            private double freight;
            public double Freight
            {
                get { return freight; }
                set { freight = value; }
            }
            private string shipCountry;
            public string ShipCountry
            {
                get { return shipCountry; }
                set { shipCountry = value; }
            }
            private string shipName;
            public string ShipName
            {
                get { return shipName; }
                set { shipName = value; }
            }
            private string manufacturerCountry;
            public string ManufacturerCountry
            {
                get { return manufacturerCountry; }
                set { manufacturerCountry = value; }
            }
        }
    }
}
