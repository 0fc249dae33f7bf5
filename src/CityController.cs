/*
 * Manages the cities under one state for a signed-in admin. Each action first checks for the
 * session entry stored at login and otherwise redirects to the login page. The actions create a
 * new CityBAL for their data work, and each write action redirects to Index with the state id so
 * the list reloads for that same state. The insert outcome reaches the next page through TempData,
 * which survives the one redirect.
 */
using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System.Collections.Generic;
using System.Web.Mvc;
namespace ShoppingCartApplication.Controllers
{
    public class CityController : Controller
    {
        //GET: City
        /// <summary>
        /// Index
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Index(int id)
        {
            // A null entry means no admin has signed in during this session, so no data is loaded.
            if (Session["UserAndRoleId"] != null)
            {
                // The view gets the state id through ViewBag as well, so it has the id even when
                // the returned city list is empty.
                ViewBag.id = id;
                CityBAL cityBAL = new CityBAL();
                List<CityModel> city = cityBAL.GetCity(id);
                return View(city);
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// InsertCity
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult InsertCity(int id)
        {
            if (Session["UserAndRoleId"] != null)
            {
                CityModel model = new CityModel();
                // StateId is set in advance because the POST action reads it back to save the city
                // and to choose which state's list to return to.
                model.StateId = id;
                return View(model);
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// InsertCity
        /// </summary>
        /// <param name="cityModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult InsertCity(CityModel cityModel)
        {
            if (Session["UserAndRoleId"] != null)
            {
                CityBAL cityBAL = new CityBAL();
                // A false result from InsertCity is always reported as a duplicate city; no other
                // cause of failure is told apart.
                if (cityBAL.InsertCity(cityModel) == true)
                {
                    TempData["cityMassege"] = "City has been inserted succesfully.";
                }
                else
                {
                    TempData["cityErrorMassege"] = "City is already present.";
                }
                // For example, StateId 4 returns the user to Index(4), the city list for state 4.
                return RedirectToAction("Index", "City", new { id = cityModel.StateId });
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// UpdateCity
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult UpdateCity(int id)
        {
            if (Session["UserAndRoleId"] != null)
            {
                CityBAL cityBAL = new CityBAL();
                // The int overload of UpdateCity supplies the CityModel that fills the edit form.
                CityModel city = cityBAL.UpdateCity(id);
                return View(city);
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// UpdateCity
        /// </summary>
        /// <param name="city"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UpdateCity(CityModel city)
        {
            if (Session["UserAndRoleId"] != null)
            {
                CityBAL cityBAL = new CityBAL();
                // The result is not checked, so the list reloads with no message whether or not a
                // row changed.
                cityBAL.UpdateCity(city);
                return RedirectToAction("Index", "City", new { id = city.StateId });
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// DeleteCity
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="stat"></param>
        /// <returns></returns>
        public ActionResult DeleteCity(int Id, int stat)
        {
            if (Session["UserAndRoleId"] != null)
            {
                CityBAL cityBAL = new CityBAL();
                // The city is deleted by Id alone; stat is the state id and only picks the list to
                // return to.
                cityBAL.DeleteCity(Id);
                return RedirectToAction("Index", "City", new { id = stat });
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
    }
}
