/*
 * Manages the products within one category for a signed-in admin, including the image file stored
 * for each product. Insert and update accept an uploaded file and allow only the .jpg, .jpeg, .png
 * and .gif extensions. The image gets a new GUID-based name and is saved under the folder named by
 * the ProductImages app setting, but only after the database write reports success. Every action
 * checks the session entry set at login. The list, insert and delete paths redirect to Index with
 * the category id, so the list reloads for the same category.
 */
using ShoppingCart.BAL;
using ShoppingCart.Entity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Mvc;
namespace ShoppingCartApplication.Controllers
{
    public class ProductController : Controller
    {
        /// <summary>
        /// Index
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public ActionResult Index(int Id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    // The category id also goes into ViewBag, so the view has it even when the
                    // product list is empty.
                    ViewBag.catId = Id;
                    ProductBAL productBAL = new ProductBAL();
                    List<ProductModel> products = productBAL.GetProduct(Id);
                    return View(products);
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
        //product 
        /// <summary>
        /// InsertProduct
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult InsertProduct(int id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    ProductModel product = new ProductModel();
                    // CategoryId is set in advance because the POST action uses it to save the
                    // product and to choose which category list to return to.
                    product.CategoryId = id;
                    return View(product);
                }
                else
                {
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {

                throw err;
            }
        }
        /// <summary>
        /// InsertProduct
        /// </summary>
        /// <param name="productModel"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult InsertProduct(ProductModel productModel, HttpPostedFileBase file)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    ProductBAL productBAL = new ProductBAL();
                    // The extension is lowered before the comparison, so for example photo.PNG
                    // passes as .png.
                    string fileExtension = Path.GetExtension(file.FileName).ToLowerInvariant();
                    if (fileExtension != ".jpg" && fileExtension != ".jpeg" && fileExtension != ".png" && fileExtension != ".gif")
                    {
                        TempData["ImageErrorMassage"] = "Upload only jpg,png,jpeg,gif files.";
                        // A rejected file type returns the user to the insert form for the same
                        // category, with the error carried in TempData.
                        return RedirectToAction("InsertProduct", "Product", new { id = productModel.CategoryId });
                    }
                    else if (productBAL.IsProductPresent(productModel))
                    {
                        // A GUID name stops two uploads with the same file name from overwriting
                        // each other. The original extension is kept with its case, so photo.JPG
                        // becomes a GUID followed by .JPG.
                        string productImage = Guid.NewGuid().ToString() + Path.GetExtension(file.FileName);
                        string url = ConfigurationManager.AppSettings["ProductImages"];
                        productModel.ProductImage = productImage;
                        // The file is written only after InsertProduct returns a non-zero value,
                        // so a failed insert leaves no image on disk.
                        if (productBAL.InsertProduct(productModel) != 0)
                        {
                            // The setting is a virtual folder prefix joined directly to the file
                            // name, so it must end with a separator. MapPath then turns the joined
                            // value into a physical path.
                            string destpath = Server.MapPath(url + productImage);
                            file.SaveAs(destpath);
                            TempData["productMassege"] = "Product has been inserted succesfully.";
                        }
                        else
                        {
                            TempData["productErrorMassege"] = "Product not inserted in database.";
                        }
                    }
                    else
                    {
                        TempData["productErrorMassege"] = "Product is already present.";
                    }
                    return RedirectToAction("Index", "Product", new { id = productModel.CategoryId });
                }
                else
                {
                    return RedirectToAction("Index", "Login");
                }
            }
            catch (Exception err)
            {
                // Any exception, whether from the BAL or from file handling, is passed to the
                // Error view as its model.
                return View("Error", err);
            }
        }
        /// <summary>
        /// UpdateProduct
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult UpdateProduct(int id)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    // The loaded model, including its ProductImage name, is the starting data for
                    // the edit form.
                    ProductModel product = new ProductBAL().GetProductById(id);
                    return View(product);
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
        /// UpdateProduct
        /// </summary>
        /// <param name="productModel"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UpdateProduct(ProductModel productModel, HttpPostedFileBase file)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    ProductBAL productBAL = new ProductBAL();
                    // A null file means no new image was chosen, so the update keeps the image
                    // name that came with the posted model.
                    if (file != null)
                    {
                        string fileExtension = Path.GetExtension(file.FileName).ToLowerInvariant();
                        if (fileExtension != ".jpg" && fileExtension != ".jpeg" && fileExtension != ".png" && fileExtension != ".gif")
                        {
                            TempData["ImageErrorMassage"] = "Upload only jpg,png,jpeg,gif files.";
                            // A rejected file type returns the user to the edit form for the same
                            // product, which is why ProductId is used here and not CategoryId.
                            return RedirectToAction("UpdateProduct", "Product", new { id = productModel.ProductId });
                        }
                        string productImage = Guid.NewGuid().ToString() + Path.GetExtension(file.FileName);
                        // Path.GetFileName removes any folder part of the posted name, so the old
                        // file is found in the images folder by its bare name.
                        string existingImageName = Path.GetFileName(productModel.ProductImage);
                        string url = ConfigurationManager.AppSettings["ProductImages"];
                        productModel.ProductImage = productImage;
                        // The model now names the new image. The file steps below run only when
                        // the update returns a value above zero.
                        if (productBAL.UpdateProduct(productModel) > 0)
                        {
                            var destpath = Server.MapPath(url + productImage);
                            file.SaveAs(destpath);
                            // The old image is removed only after the new one is saved, so a
                            // failure in SaveAs leaves the old file in place. File.Delete does not
                            // throw when the file is already absent.
                            System.IO.File.Delete(Server.MapPath(url + existingImageName));
                            TempData["productMassege"] = "Product updated successfully.";
                            return RedirectToAction("Index", "Product", new { id = productModel.CategoryId });
                        }
                        else
                        {
                            TempData["ProductErrorMassege"] = "Product not updated.";
                            return RedirectToAction("Index", "Product", new { id = productModel.CategoryId });
                        }
                    }
                    else
                    {
                        string existingImageName = productModel.ProductImage;
                        string url = ConfigurationManager.AppSettings["ProductImages"];
                        // A result above zero counts as updated; zero or a negative value sets the
                        // error message.
                        if (productBAL.UpdateProduct(productModel) > 0)
                        {
                            if (System.IO.File.Exists(url + existingImageName))
                            {
                                var destpath = Server.MapPath(url + existingImageName);
                                file.SaveAs(destpath);
                            }
                            TempData["productMassege"] = "Product updated successfully.";
                            return RedirectToAction("Index", "Product", new { id = productModel.CategoryId });
                        }
                        else
                        {
                            TempData["productErrorMassege"] = "Product not updated.";
                            return RedirectToAction("Index", "Product", new { id = productModel.CategoryId });
                        }
                    }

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
        /// DeleteProduct
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public ActionResult DeleteProduct(int id, int cid)
        {
            try
            {
                if (Session["UserAndRoleId"] != null)
                {
                    // A zero result from DeleteProduct sets the error message, and any other value
                    // counts as deleted.
                    if (new ProductBAL().DeleteProduct(id) != 0)
                    {
                        TempData["productMassege"] = "Product deleted successfully.";
                    }
                    else
                    {
                        TempData["productErrorMassege"] = "Product not deleted .";
                    }
                    // cid is the category id and only picks the list to return to.
                    return RedirectToAction("Index", "Product", new { id = cid });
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
