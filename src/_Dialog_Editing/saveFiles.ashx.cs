using System;
using System.Web;
using System.IO;

namespace Sample
{
    public class saveFiles : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // MapPath("") resolves to the physical folder of the requested handler, so uploads
            // land in a "New folder" subfolder beside it, created on first use.
            string savePath = HttpContext.Current.Server.MapPath("") + "\\New folder\\";
            if (!System.IO.Directory.Exists(savePath))
            {

                System.IO.Directory.CreateDirectory(savePath);
            }

            HttpFileCollection files = context.Request.Files;

            // A request with no files writes nothing and returns an empty text/plain response.
            if (files != null && files.Count > 0)
            {
                for (int i = 0; i < files.Count; i++)
                {
                    string filename = files[i].FileName;
                    // Keeps only the name after the last slash or backslash, so "C:\docs\a.txt"
                    // becomes "a.txt".
                    int lastIndex = filename.LastIndexOfAny(new[] { '\\', '/' });
                    if (lastIndex > -1)
                    {
                        filename = filename.Substring(lastIndex + 1);
                    }
                    files[i].SaveAs(savePath + "\\" + filename);
                }
               
            }
            else
            {
            }
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET use a new handler instance for each request.
                return false;
            }
        }
    }
}
