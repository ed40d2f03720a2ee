using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web;
using Syncfusion.JavaScript.Web;
using System.IO;

namespace DialogEditing
{
    /// <summary>               
    /// Specifies implementation of Source of the Grid Control
    /// </summary>
    public class WebForm5 : System.Web.UI.Page
    {
        protected Grid OrdersGrid;

        /// <summary>        
        /// Order record shown in the Grid
        /// </summary>
        [Serializable]
        public class Orders
        {            
            int employeeID;
            public Orders()
            { }
            public Orders(int EmployeeId)
            {                
                this.EmployeeID = EmployeeId;
            }            
            public int EmployeeID
            {
                get { return employeeID; }
                set { employeeID = value; }
            }
        }

        /// <summary>
        /// Employee Insert Model 
        /// </summary>
        public class EmployeeInsertModel
        {            
            int employeeID;
            HttpPostedFileBase photo;
            /// <summary>
            /// Get Set Employee id
            /// </summary>
            public int EmployeeID
            {
                get { return employeeID; }
                set { employeeID = value; }
            }

            /// <summary>
            /// Get Set Employee Photo
            /// </summary>
            public HttpPostedFileBase Photo
            {
                get { return photo; }
                set { photo = value; }
            }
        }

        /// <summary>
        /// A new page instance, and so an empty list, is created for each request, so rebuilding on
        /// every load does not pile up duplicate rows.
        /// </summary>
        List<Orders> order = new List<Orders>();

        /// <summary>
        /// Raises the Page.load event.
        /// It binds the Grid with data source.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {            
            BindDataSource();
        }

        /// <summary>
        /// Binds the Grid with data source.
        /// </summary>
        private void BindDataSource()
        {
            int i = 10000;
            // Nine passes of five rows give 45 orders with EmployeeID 10001 through 10045; i steps
            // by 5 so the IDs never repeat.
            for (int j = 1; j < 10; j++)
            {
                order.Add(new Orders(i + 1));
                order.Add(new Orders(i + 2));
                order.Add(new Orders(i + 3));
                order.Add(new Orders(i + 4));
                order.Add(new Orders(i + 5));
                i += 5;
            }
            OrdersGrid.DataSource = order;
            OrdersGrid.DataBind();
        }

        /// <summary>
        /// Handles the Edit event of the EditEvents control.
        /// </summary>
        protected void EditEvents_ServerEditRow(object sender, GridEventArgs e)
        {
            // Edit and add both end in the same upload; nothing else from the row is stored.
            this.PerformUpdate(this.PostedEmployee(e));
        }

        /// <summary>
        /// Handles the Add event of the EditEvents control.
        /// </summary>
        protected void EditEvents_ServerAddRow(object sender, GridEventArgs e)
        {
            this.PerformInsert(this.PostedEmployee(e));
        }

        /// <summary>
        /// The posted row's EmployeeID with the Photo posted beside it, if any.
        /// </summary>
        private EmployeeInsertModel PostedEmployee(GridEventArgs e)
        {
            // This is null when the request carries no file field named "Photo".
            HttpPostedFile photo = Request.Files["Photo"];
            // A missing "EmployeeID" key throws, but a value that is not a boxed int, such as a
            // long or string, becomes 0.
            return new EmployeeInsertModel
            {
                EmployeeID = ((Dictionary<string, object>)e.Arguments["data"])["EmployeeID"] as int? ?? 0,
                Photo = photo == null ? null : new HttpPostedFileWrapper(photo)
            };
        }

        /// <summary>
        /// Handles the Delete event of the EditEvents control.
        /// </summary>
        protected void EditEvents_ServerDeleteRow(object sender, GridEventArgs e)
        {
        }

        /// <summary>
        /// Inserts the Photo.
        /// </summary>
        [System.Web.Services.WebMethod]
        public void PerformInsert(EmployeeInsertModel employee)
        {
            this.uploadimage(employee.Photo);
        }

        /// <summary>
        /// Upload the Image.
        /// </summary>
        private void uploadimage(HttpPostedFileBase photo)
        {
            // A relative path is resolved against the folder of the current request, so the
            // uploads land beside this page.
            string path = HttpContext.Current.Server.MapPath("uploadfiles");
            if(!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // The folder is created even when no photo came, and an empty upload is skipped.
            if (photo != null && photo.ContentLength > 0)
            {
                // Only the file name is kept, so any client-side folder part is dropped from the
                // saved path.
                var fileName = Path.GetFileName(photo.FileName);
                photo.SaveAs(Path.Combine(path, fileName));
            }
        }

        /// <summary>
        /// Updates the Photo.
        /// </summary>
        [System.Web.Services.WebMethod]
        public void PerformUpdate(EmployeeInsertModel employee)
        {
           this.uploadimage(employee.Photo);
        }
    }
}
