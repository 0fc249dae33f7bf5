/*
 * Manages the states under one country for a signed-in admin; states sit between the country and
 * city pages. Each action checks the session entry set at login. All actions except the GET
 * InsertState wrap their work in a try block that renders the Error view with the caught
 * exception. The write actions call a new StateBAL and redirect to Index with the country id, so
 * the list reloads for the same country. Insert and delete also leave a TempData message for that
 * page.
 */
using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
namespace ShoppingCartApplication.Controllers
{
    public class StateController : Controller
    {
        /// <summary>
        /// Index
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Index(int id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    // The country id is stored both in the session under cntryid and in ViewBag.
                    // The session copy outlasts this request, while ViewBag serves only this view.
                    Session["cntryid"] = id;
                    ViewBag.ctryid = id;
                    StateBAL stateBAL = new StateBAL();
                    List<StateModel> state = stateBAL.GetState(id);
                    return View(state);
                }
                else
                {
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {
                // Exceptions from the BAL are passed to the Error view as its model and are not
                // propagated.
                return View("Error", err);
            }
        }
        /// <summary>
        /// InsertState
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult InsertState(int id)
        {
            if (Session["UserAndRoleId"] != null)
            {
                StateModel model = new StateModel();
                // CountryId is set in advance because the POST action saves the state under it and
                // redirects to it.
                model.CountryId = id;
                return View(model);
            }
            else
            {
                return RedirectToAction("Index", "Login");
            }
        }
        /// <summary>
        /// InsertState
        /// </summary>
        /// <param name="stateModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult InsertState(StateModel stateModel)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    StateBAL stateBAL = new StateBAL();
                    // A false result from InsertState is always reported as a duplicate state.
                    if (stateBAL.InsertState(stateModel) == true)
                    {
                        TempData["stateMassege"] = "State has been inserted succesfully.";
                    }
                    else
                    {
                        TempData["stateErrorMassege"] = "State is already present.";
                    }
                    // For example, CountryId 3 returns the user to Index(3), the state list for
                    // country 3.
                    return RedirectToAction("Index", "State", new { id = stateModel.CountryId });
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
        /// UpdateState
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult UpdateState(int id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    StateBAL stateBAL = new StateBAL();
                    // The int overload of UpdateState supplies the StateModel that fills the edit
                    // form.
                    StateModel state = stateBAL.UpdateState(id);
                    return View(state);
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
        /// UpdateState
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UpdateState(StateModel state)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    StateBAL stateBAL = new StateBAL();
                    // The result is not checked, so the list reloads with no message whether or
                    // not a row changed.
                    stateBAL.UpdateState(state);
                    return RedirectToAction("Index", "State", new { id = state.CountryId });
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
        /// DeleteState
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="cntry"></param>
        /// <returns></returns>
        public ActionResult DeleteState(int Id, int cntry)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    StateBAL stateBAL = new StateBAL();
                    // DeleteState's result is not read, so the success message is set whenever the
                    // call returns without throwing. cntry only picks the country list to return
                    // to.
                    stateBAL.DeleteState(Id);
                    TempData["stateMassege"] = "State has been deleted succesfully.";
                    return RedirectToAction("Index", "State", new { id = cntry });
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
