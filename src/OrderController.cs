/*
 * Shows orders to a signed-in admin and turns a single order into a PDF download. ViewOrder,
 * UserAddress and ViewForPDF take the order id as a string and render the Error view when it does
 * not parse as an integer. ViewForPDF stores the parsed id in the session under pdf.
 * DownloadActionAsPDF reads that id back and has Rotativa render ViewForPDF for it as a file, so
 * ViewForPDF must run earlier in the same session for the download to show the intended order.
 */
using Rotativa;
using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace ShoppingCartApplication.Controllers
{
    public class OrderController : Controller
    {
        // GET: Order
        /// <summary>
        /// Index
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // Unlike the other actions here, Index renders without checking the session.
            return View();
        }
        /// <summary>
        /// GetRecentOrder
        /// </summary>
        /// <returns></returns>
        public ActionResult GetRecentOrder()
        {
            if (Session["UserAndRoleId"] != null)
            {
                OrderBAL orderBAL = new OrderBAL();
                List<OrderHistoryModel> orderHistory = orderBAL.GetRecentOrder();
                return View(orderHistory);
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// ViewOrder
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ViewOrder(string id)
        {
            if (Session["UserAndRoleId"] != null)
            {
                int orderId;
                if (int.TryParse(id, out orderId))
                {
                    // The parsed id reaches the view only through TempData, because the view is
                    // given no model.
                    TempData["OrderId"] = orderId;
                    return View();
                }
                return View("Error");
            }
            return RedirectToAction("index", "Login");
        }
        /// <summary>
        /// UserAddress
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult UserAddress(string id)
        {
            if (Session["UserAndRoleId"] == null)
            {
                return RedirectToAction("Index", "Login");
            }
            int orderId;
            if (int.TryParse(id, out orderId))
            {
                // The address takes two lookups: the order id yields the user id, and that user id
                // yields the address model for the _UserAddress partial.
                int userId = new UserAdminBAL().GetUserIdByOrderId(orderId);
                OrderHistoryModel orders = new OrderBAL().UserAddress(userId);
                return PartialView("_UserAddress", orders);
            }
            return View("Error");
        }
        /// <summary>
        /// ViewForPDF
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ViewForPDF(String id)
        {
            if (Session["UserAndRoleId"] == null)
            {
                return RedirectToAction("Index", "Login");
            }
            int orderId;
            if (int.TryParse(id, out orderId))
            {
                // The id is kept in the session because DownloadActionAsPDF takes no parameter and
                // reads the order to print from here.
                Session["pdf"] = orderId;
                List<OrderModel> order = new OrderBAL().TrackOrder(orderId);
                return PartialView("ViewForPDF", order);
            }
            return View("Error");
        }
        /// <summary>
        /// DownloadActionAsPDF
        /// </summary>
        /// <returns></returns>
        public ActionResult DownloadActionAsPDF()
        {
            if (Session["UserAndRoleId"] == null)
            {
                return RedirectToAction("Index", "Login");
            }
            // Convert.ToString turns a missing session value into an empty string, which
            // int.TryParse in ViewForPDF cannot parse.
            string orderId = Convert.ToString(Session["pdf"]);
            var pdf = new ActionAsPdf("ViewForPDF", new { id = orderId })
            {
                FileName = "OrderInformation.pdf"
            };
            return pdf;
        }
    }
}
