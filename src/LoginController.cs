/*
 * Signs an admin in and out by storing or clearing the LoginModel that the other controllers check
 * under the session key UserAndRoleId. The POST Index first asks LoginBAL whether the email and
 * password match. It then loads the user's role and active flag. The model is stored only for an
 * active user with RoleId 1; every other outcome redirects back to the login page with a TempData
 * message.
 */
using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System;
using System.Web.Mvc;
namespace ShoppingCartApplication.Controllers
{
    public class LoginController : Controller
    {
        /// <summary>
        /// Index
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// Index
        /// </summary>
        /// <param name="loginModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Index(LoginModel loginModel)
        {
            try
            {
                LoginBAL loginBAL = new LoginBAL();
                if (loginBAL.IsEmailPasswordPresent(loginModel) > 0)
                {
                    LoginModel userIdRoleId = loginBAL.GetUserId(loginModel);
                    // The role is checked before the active flag, so an inactive non-admin sees
                    // the role message, not the inactive one.
                    if (userIdRoleId.RoleId != 1)
                    {
                        TempData["LoginErrorMassege"] = "You are not authorise user to access this page.";
                        return RedirectToAction("Index", "Login");
                    }
                    else if (userIdRoleId.IsActive == false)
                    {
                        TempData["LoginErrorMassege"] = "This user is not active.";
                        return RedirectToAction("Index", "Login");
                    }
                    else
                    {
                        Session["UserAndRoleId"] = userIdRoleId;
                        return RedirectToAction("Index", "UserAdmin");
                    }
                }
                else
                {
                    TempData["LoginErrorMassege"] = "Please enter correct credential.";
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// LogoutSession
        /// </summary>
        /// <returns></returns>
        public ActionResult LogoutSession()
        {
            // Setting the entry to null is enough to sign out, because each guarded action tests
            // only for null.
            Session["UserAndRoleId"] = null;
            return RedirectToAction("Index", "Login");
        }
    }
}
