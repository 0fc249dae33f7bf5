// Stand-in for the Rotativa package, which is not served here: it renders an action of the
// current controller to PDF with Debian's wkhtmltopdf and sends it as an attachment.
using System.Diagnostics;
using System.Web.Mvc;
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
            var request = context.HttpContext.Request;
            string url = new UrlHelper(context.RequestContext).Action(action, null, routeValues, request.Url.Scheme);
            var start = new ProcessStartInfo("wkhtmltopdf", "-q \"" + url + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            var response = context.HttpContext.Response;
            response.ContentType = "application/pdf";
            response.AddHeader("Content-Disposition", "attachment; filename=" + FileName);
            using (Process process = Process.Start(start))
            {
                process.StandardOutput.BaseStream.CopyTo(response.OutputStream);
                process.WaitForExit();
            }
        }
    }
}
