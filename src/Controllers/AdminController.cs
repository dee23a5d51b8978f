/*
 * Runs the admin area. Every action first passes OnActionExecuting, which sends a visitor with no
 * session user to the Home login page. The item actions create, edit and delete FurnitureTable
 * rows through one shared data context and save each item's picture under ProductImages, named by
 * the item's id. The display actions add and remove DisplayItem rows that point at a furniture
 * item through FID, and the remaining actions only render views.
 */
using FurnyishStore.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace FurnyishStore.Controllers
{
    public class AdminController : Controller
    {
        /// <summary>
        /// One context per controller instance: each action queues its inserts, deletes or edits on
        /// it, and SubmitChanges writes them in one go.
        /// </summary>
        furnyishStoreModelDataContext dc = new furnyishStoreModelDataContext();
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Setting Result stops the action from running. Any non-null session value, such as
            // the user stored by HomeController.loginAccount, lets the action through.
            if (Session["user"] == null) filterContext.Result = RedirectToAction("login", "Home");
        }
        // GET: Admin
        public ActionResult index()
        {
            return View();
        }

        public ActionResult items()
        {
            return View(dc.FurnitureTables.ToList());
        }

        public ActionResult addItems(FurnitureTable newItem)
        {
            // Copies the six posted fields into a new entity and leaves Id unset, so the database
            // can assign it.
            FurnitureTable ft = new FurnitureTable();
            ft.ItemName = newItem.ItemName;
            ft.ItemPrice = newItem.ItemPrice;
            ft.ItemDescription = newItem.ItemDescription;
            ft.ItemType = newItem.ItemType;
            ft.ItemSubType = newItem.ItemSubType;
            ft.ItemQuantity = newItem.ItemQuantity;

            // Where we take image from user end
            HttpPostedFileBase file = Request.Files["image"];

            // Insert the new item
            dc.FurnitureTables.InsertOnSubmit(ft);
            // The insert is submitted before the image is saved because the file name uses ft.Id,
            // which is read only after this call. For example, an item stored with Id 7 gets
            // ProductImages/7.jpg.
            dc.SubmitChanges();

            // Attaching id of item to the name of image and How we save off images
            file.SaveAs(Server.MapPath("~/ProductImages/" + ft.Id + ".jpg"));

            return RedirectToAction("index");
        }

        public ActionResult Delete(int id)
        {
            // First throws InvalidOperationException when no row has this id, so nothing is
            // deleted in that case.
            FurnitureTable deleteItem = dc.FurnitureTables.First(a => a.Id == id);
            dc.FurnitureTables.DeleteOnSubmit(deleteItem);
            dc.SubmitChanges();

            return RedirectToAction("Index");
        }

        public ActionResult Update(int id) {
            return View(dc.FurnitureTables.First(i => i.Id == id));
        }

        public ActionResult UpdateOK(FurnitureTable item) {
            // Loads the tracked row and overwrites its fields with the posted values. The changes
            // reach the database only at SubmitChanges below.
            FurnitureTable ft = dc.FurnitureTables.First(s => s.Id == item.Id);
            ft.ItemName = item.ItemName;
            ft.ItemPrice = item.ItemPrice;
            ft.ItemDescription = item.ItemDescription;
            ft.ItemType = item.ItemType;
            ft.ItemSubType = item.ItemSubType;
            ft.ItemQuantity = item.ItemQuantity;

            HttpPostedFileBase file = Request.Files["image"];
            // Uses the same id-based path as addItems, so the new upload replaces the item's
            // earlier picture.
            file.SaveAs(Server.MapPath("~/ProductImages/" + item.Id + ".jpg"));
            dc.SubmitChanges();
            return RedirectToAction("Index", "Admin");
        }

        public ActionResult addToDisplay(int id) {
            // The item is looked up first, so an unknown id throws before any DisplayItem is
            // created.
            FurnitureTable ft = dc.FurnitureTables.First(x => x.Id == id);

            DisplayItem di = new DisplayItem();
            // The display row stores only the furniture Id in FID.
            di.FID = ft.Id;

            dc.DisplayItems.InsertOnSubmit(di);
            dc.SubmitChanges();
            return RedirectToAction("index");
        }

        public ActionResult displayItems() {
            return View(dc.DisplayItems.ToList());
        }

        public ActionResult DeleteDisplayItem(int id)
        {
            // Removes only the display entry; the FurnitureTable row it points to stays.
            DisplayItem displayItem = dc.DisplayItems.First(a => a.Id == id);
            dc.DisplayItems.DeleteOnSubmit(displayItem);
            dc.SubmitChanges();

            return RedirectToAction("Index");
        }

        /** For Dummy Pages*/
        public ActionResult blank()
        {
            return View();
        }

        public ActionResult buttons()
        {
            return View();
        }

        public ActionResult charts()
        {
            return View();
        }

        public ActionResult error404()
        {
            return View();
        }

        public ActionResult grids()
        {
            return View();
        }

        public ActionResult icons()
        {
            return View();
        }

        public ActionResult inbox()
        {
            return View();
        }

        public ActionResult inboxDetails()
        {
            return View();
        }

        public ActionResult login()
        {
            // Even this page passes OnActionExecuting, so without a session user it redirects to
            // Home login instead of rendering.
            return View();
        }

        public ActionResult maps()
        {
            return View();
        }

        public ActionResult portlet()
        {
            return View();
        }

        public ActionResult price()
        {
            return View();
        }

        public ActionResult product()
        {
            return View();
        }

        public ActionResult signup()
        {
            // Like every action here, it renders only for a visitor who already has a session
            // user.
            return View();
        }

        public ActionResult typography()
        {
            return View();
        }
    }
}
