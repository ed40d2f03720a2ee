using System;
using System.Collections.Generic;

namespace DialogEditing
{
    public class test2 : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Syncfusion.JavaScript.Web.Grid OrdersGrid;

        /// <summary>
        /// Refilled on every request, because Page_Load runs before the grid's edit events;
        /// EditAction falls back to it while the session holds no list.
        /// </summary>
        List<Orders> order = new List<Orders>();
        protected void Page_Load(object sender, EventArgs e)
        {
            BindDataSource();
        }
        private void BindDataSource()
        {
            // Each of the 9 passes adds five orders and advances i by 5, so IDs run 10001–10045.
            // The first pass gives 10001–10005, and the last starts at i = 10040.
            int i = 10000;
            for (int j = 1; j < 10; j++)
            {
                order.Add(new Orders(i + 1, "ALFKI", "Berlin"));
                order.Add(new Orders(i + 2, "ANATR", "Madrid"));
                order.Add(new Orders(i + 3, "ANTON", "Cholchester"));
                order.Add(new Orders(i + 4, "BLONP", "Marseille"));
                order.Add(new Orders(i + 5, "BOLID", "Tsawassen"));
                i = i + 5;
            }
            // Once an edit has saved a list in the session, that list is shown instead of the
            // freshly generated one.
            OrdersGrid.DataSource = Session["DialogDataSource"] as List<Orders> ?? order;
            OrdersGrid.DataBind();
        }
        /// <summary>
        /// Marked serializable so the list can be kept by session-state modes that serialize their
        /// contents.
        /// </summary>
        [Serializable]
        public class Orders
        {
            int _OrderID;
            string _CustomerID;
            string _ShipCity;
            public Orders()
            {

            }
            public Orders(int OrderID, string CustomerId, string ShipCity)
            {
                this.OrderID = OrderID;
                this.CustomerID = CustomerId;
                this.ShipCity = ShipCity;
            }
            public int OrderID
            {
                get { return this._OrderID; }
                set { _OrderID = value; }
            }
            public string CustomerID
            {
                get { return this._CustomerID; }
                set { _CustomerID = value; }
            }
            public string ShipCity
            {
                get { return this._ShipCity; }
                set { _ShipCity = value; }
            }
        }

        /// <summary>
        /// Each of the three handlers passes the grid's event type and its "data" argument to
        /// EditAction.
        /// </summary>
        protected void EditEvents_ServerEditRow(object sender, Syncfusion.JavaScript.Web.GridEventArgs e)
        {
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

        /// <summary>
        /// Changes the session list, or the generated list if none is stored, in place. It then
        /// saves that list back to the session and rebinds the grid to it.
        /// </summary>
        protected void EditAction(string eventType, object record)
        {
            List<Orders> OrdersList = Session["DialogDataSource"] as List<Orders> ?? order;
            var data = record as Dictionary<string, object>;
            if (eventType == "endEdit")
            {
                // This placeholder is replaced by the stored order when the OrderID key is read.
                // Only keys that come after OrderID in the dictionary change the stored record.
                var item = new Orders();
                foreach (var column in data)
                {
                    // The cast needs the value to be a boxed int.
                    if (column.Key == "OrderID")
                        item = OrdersList.Find(o => o.OrderID == (int)column.Value);
                    else if (column.Key == "CustomerID")
                        item.CustomerID = Convert.ToString(column.Value);
                    else if (column.Key == "ShipCity")
                        item.ShipCity = Convert.ToString(column.Value);
                }
            }
            else if (eventType == "endAdd")
            {
                var item = new Orders();
                foreach (var column in data)
                {
                    // Skips values that are the same object as string.Empty, so those properties
                    // keep their defaults (null, or 0 for OrderID).
                    if (column.Value != (object)string.Empty)
                    {
                        if (column.Key == "CustomerID")
                            item.CustomerID = Convert.ToString(column.Value);
                        else if (column.Key == "ShipCity")
                            item.ShipCity = Convert.ToString(column.Value);
                        else if (column.Key == "OrderID")
                            item.OrderID = Convert.ToInt32(column.Value);
                    }
                }
                // Inserted at index 0 so the new row is listed first.
                OrdersList.Insert(0, item);
            }
            else if (eventType == "endDelete")
            {
                foreach (var column in data)
                {
                    // If no order matches, Find yields null and Remove does nothing.
                    if (column.Key == "OrderID")
                        OrdersList.Remove(OrdersList.Find(o => o.OrderID == (int)column.Value));
                }
            }
            // Saving the list here is what makes the change visible on later requests.
            Session["DialogDataSource"] = OrdersList;
            OrdersGrid.DataSource = OrdersList;
            OrdersGrid.DataBind();
        }
    }
}
