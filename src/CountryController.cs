/*
 * Lists and edits countries for a signed-in admin; countries are the top level above the state and
 * city pages. Each action except PageNotFound checks the session entry set at login and otherwise
 * redirects to the login page. Most actions also wrap their work in a try block that renders the
 * Error view with the caught exception as its model. The write actions hand a CountryModel to a
 * new CountryBAL, turn its result into a TempData message and redirect to Index, where the message
 * is read after the redirect.
 */
using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
namespace ShoppingCartApplication.Controllers
{
    public class CountryController : Controller
    {
        //GET: Country
        /// <summary>
        /// PageNotFound
        /// </summary>
        /// <returns></returns>
        public ActionResult PageNotFound()
        {
            // This action skips the session check, so it renders for users who have not signed in.
            return View();
        }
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
                    List<CountryModel> countries = new CountryBAL().GetCountry();
                    return View(countries);
                }
                else
                {
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {
                // Any exception from the BAL is passed to the Error view as its model and is not
                // propagated.
                return View("Error", err);
            }
        }
        /// <summary>
        /// InsertCountry
        /// </summary>
        /// <returns></returns>
        public ActionResult InsertCountry()
        {
            if (Session["UserAndRoleId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// InsertCountry
        /// </summary>
        /// <param name="country"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult InsertCountry(CountryModel country)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    CountryBAL countryBAL = new CountryBAL();
                    // The insert runs only when CheckCountry returns true; false is reported as an
                    // existing country.
                    if (countryBAL.CheckCountry(country) == true)
                    {
                        // A zero result is treated as not inserted; any other value counts as
                        // success.
                        if (countryBAL.InsertCountry(country) != 0)
                        {
                            TempData["countryMassege"] = "Country has been inserted succesfully.";
                        }
                        else
                        {
                            TempData["countryErrorMassege"] = "Country not inserted in database.";
                        }
                    }
                    else
                    {
                        TempData["countryErrorMassege"] = "Country is already present.";
                    }
                    return RedirectToAction("Index", "Country");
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
        /// UpdateCountry
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult UpdateCountry(int id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    // GetCountryById supplies the model that fills the edit form.
                    CountryModel country = new CountryBAL().GetCountryById(id);
                    return View(country);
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
        /// UpdateCountry
        /// </summary>
        /// <param name="countryUpdate"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UpdateCountry(CountryModel countryUpdate)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    // A non-zero result from UpdateCountry counts as success, and zero sets the
                    // error message.
                    if (new CountryBAL().UpdateCountry(countryUpdate) != 0)
                    {
                        TempData["countryMassege"] = "Country name updated successfully.";
                    }
                    else
                    {
                        TempData["countryErrorMassege"] = "Country name not updated.";
                    }
                    // With no controller name given, the redirect stays on this controller and
                    // goes to the country list.
                    return RedirectToAction("Index");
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
        /// DeleteCountry
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult DeleteCountry(int id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    // The BAL result is discarded, so the success message is set whenever
                    // DeleteCountry returns without throwing.
                    new CountryBAL().DeleteCountry(id);
                    TempData["Message"] = "Country deleted successfully.";
                    return RedirectToAction("Index");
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
