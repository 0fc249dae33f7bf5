/*
 * Lists, creates, edits and deletes users for a signed-in admin; this is the page a successful
 * login leads to. The insert and edit forms get a fixed role list, Admin as 1 and User as 2, plus
 * the country list in ViewData. The edit form also gets the state and city lists for the user's
 * saved country and state. GetCountry, GetStates and GetCity return lists sorted by name as JSON.
 * The write actions turn a BAL result above zero into a TempData success message before returning
 * to Index.
 */
using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
namespace ShoppingCartApplication.Controllers
{
    public class UserAdminController : Controller
    {
        //GET: UserAdmin
        /// <summary>
        /// Index
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    List<UserAdminModel> userAdmins = new UserAdminBAL().GetUserAdmin();
                    return View(userAdmins);
                }
                else
                {
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {
                return View("Error", err);
            }
        }
        /// <summary>
        /// InsertUserAdmin
        /// </summary>
        /// <returns></returns>
        public ActionResult InsertUserAdmin()
        {
            if (Session["UserAndRoleId"] != null)
            {
                List<SelectListItem> UserRoles = new List<SelectListItem>();
                // Role value 1 is Admin, the only role that LoginController lets sign in; 2 is
                // User.
                UserRoles.Add(new SelectListItem { Text = "Admin", Value = "1" });
                UserRoles.Add(new SelectListItem { Text = "User", Value = "2" });
                ViewData["Role"] = UserRoles;
                CountryBAL countryBAL = new CountryBAL();
                // Only countries are given to this form; the states and cities for a chosen
                // country and state come from the GetStates and GetCity JSON actions.
                ViewData["CountryList"] = countryBAL.GetCountry();
                return View();
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// InsertUserAdmin
        /// </summary>
        /// <param name="useradminModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult InsertUserAdmin(UserAdminModel useradminModel)
        {
            if (Session["UserAndRoleId"] != null)
            {
                UserAdminBAL useradmin = new UserAdminBAL();
                // Any result above zero counts as inserted; zero or less sets the error message.
                if (useradmin.InsertUserAdmin(useradminModel) > 0)
                {
                    TempData["UserMassege"] = "User has been inserted Successfully.";
                }
                else
                {
                    TempData["UserErrorMassege"] = "User not inserted.";
                }
                return RedirectToAction("Index", "UserAdmin");
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// GetCountry
        /// </summary>
        /// <returns></returns>
        public JsonResult GetCountry()
        {
            // The sort is done here with LINQ, so the order the BAL returns does not affect
            // callers.
            List<CountryModel> countries = new CountryBAL().GetCountry();
            // Json called without JsonRequestBehavior.AllowGet makes ASP.NET MVC reject GET
            // requests, so this action and the two below answer only POST requests.
            return Json(countries.OrderBy(x => x.CountryName));
        }
        /// <summary>
        /// GetStates
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult GetStates(int id)
        {
            // id is a country id; the states of that country come back sorted by StateName.
            List<StateModel> state = new StateBAL().GetState(id);
            return Json(state.OrderBy(x => x.StateName));
        }
        /// <summary>
        /// GetCity
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult GetCity(int id)
        {
            // id is a state id; the cities of that state come back sorted by CityName.
            List<CityModel> city = new CityBAL().GetCity(id);
            return Json(city.OrderBy(x => x.CityName));
        }
        /// <summary>
        /// UpdateUserAdmin
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult UpdateUserAdmin(int id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    UserAdminBAL useradmin = new UserAdminBAL();
                    CountryBAL countryBAL = new CountryBAL();
                    StateBAL stateBAL = new StateBAL();
                    CityBAL cityBAL = new CityBAL();
                    // The user is loaded first because its CountryId and StateId decide which
                    // lists the form gets. For example, CountryId 3 and StateId 7 give the states
                    // of country 3 and the cities of state 7.
                    UserAdminModel useradminModel = useradmin.GetUserAdminById(id);
                    List<SelectListItem> UserRoles = new List<SelectListItem>();
                    UserRoles.Add(new SelectListItem { Text = "Admin", Value = "1" });
                    UserRoles.Add(new SelectListItem { Text = "User", Value = "2" });
                    ViewData["Role"] = UserRoles;
                    ViewData["CountryList"] = countryBAL.GetCountry();
                    ViewData["StateList"] = stateBAL.GetState(useradminModel.CountryId);
                    ViewData["CityList"] = cityBAL.GetCity(useradminModel.StateId);
                    return View(useradminModel);
                }
                else
                {
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {
                // A failure in any of the lookups, including loading the user, renders the Error
                // view with the exception.
                return View("Error", err);
            }
        }
        /// <summary>
        /// UpdateUserAdmin
        /// </summary>
        /// <param name="useradminModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UpdateUserAdmin(UserAdminModel useradminModel)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    UserAdminBAL useradmin = new UserAdminBAL();
                    // Any result above zero counts as updated; zero or less sets the error
                    // message.
                    if (useradmin.UpdateUserAdmin(useradminModel) > 0)
                    {
                        TempData["UserMassege"] = "User has been Updated Successfully.";
                    }
                    else
                    {
                        TempData["UserErrorMassege"] = "User not Updated.";
                    }
                    return RedirectToAction("Index", "UserAdmin");
                }
                else
                {
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {
                return View("Error", err);
            }
        }
        /// <summary>
        /// DeleteUserAdmin
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult DeleteUserAdmin(int id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    // Any result above zero counts as deleted, and zero or less sets the error
                    // message; both paths return to the user list.
                    if (new UserAdminBAL().DeleteUserAdmin(id) > 0)
                    {
                        TempData["UserMassege"] = "User has been deleted successfully";
                    }
                    else
                    {
                        TempData["UserErrorMassege"] = "User not deleted.";
                    }
                    return RedirectToAction("Index", "UserAdmin");
                }
                else
                {
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {
                return View("Error", err);
            }
        }
    }
}
