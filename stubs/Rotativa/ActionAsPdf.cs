// Stand-in for the Rotativa package, which is not served here: it renders an action of the
// current controller in this request, as a child action with the visitor's session, and turns
// the page to PDF with Debian's wkhtmltopdf, sent as an attachment.
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;
namespace Rotativa
{
    public class ActionAsPdf : ActionResult
    {
        private readonly string action;
        private readonly object routeValues;
        public string FileName { get; set; }
        public ActionAsPdf(string action, object routeValues)
        {
            this.action = action;
            this.routeValues = routeValues;
        }
        public override void ExecuteResult(ControllerContext context)
        {
            var viewContext = new ViewContext(context, new WebFormView(context, action), new ViewDataDictionary(), new TempDataDictionary(), TextWriter.Null);
            byte[] page = Encoding.UTF8.GetBytes(new HtmlHelper(viewContext, new ViewPage()).Action(action, new RouteValueDictionary(routeValues)).ToString());
            var start = new ProcessStartInfo("wkhtmltopdf", "-q --encoding utf-8 - -") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            var response = context.HttpContext.Response;
            response.ContentType = "application/pdf";
            response.AddHeader("Content-Disposition", "attachment; filename=" + FileName);
            using (Process process = Process.Start(start))
            {
                process.StandardInput.BaseStream.Write(page, 0, page.Length);
                process.StandardInput.Close();
                process.StandardOutput.BaseStream.CopyTo(response.OutputStream);
                process.WaitForExit();
            }
        }
    }
}
