/*
 * Runs the public storefront. The home page lists display items, and the products page lists all
 * furniture or searches it by type. Sign-up stores a hashed password. Login looks users up by
 * first name, checks the hash, and puts the matching user in Session["user"], the key that
 * AdminController checks. The cart sums the UserOrder rows whose ItemType is "Cart" and adds a
 * delivery charge of 100 per unit.
 */
using FurnyishStore.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;

namespace FurnyishStore.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// One context is shared by every action of a controller instance except contactUs, which
        /// opens its own.
        /// </summary>
        furnyishStoreModelDataContext dc = new furnyishStoreModelDataContext();
        public ActionResult Index()
        {
            List<DisplayItem> list = new List<DisplayItem>();
            // Enumerating the table runs the query here, so the view receives a filled list rather
            // than a live query.
            foreach(DisplayItem di in dc.DisplayItems){
                list.Add(di);
            }
            return View(list);
        }
        /* userManagement*/
        public ActionResult Signup()
        {
            string firstName = Request["firstName"];
            string lastName = Request["lastName"];
            string email = Request["email"];
            string phone = Request["phone"];
            string gender = Request["gender"];
            string password = Request["password"];
            string confirmPassword = Request["confirmPassword"];
            // Mismatched passwords send the user back to the account page before anything is
            // saved.
            if (password != confirmPassword) return RedirectToAction("account");

            furnyishStoreTable f = new furnyishStoreTable();
            f.FirstName = firstName;
            f.LastName = lastName;
            f.Email = email;
            f.Phone = phone;
            f.Gender = gender;
            // Crypto.HashPassword salts each hash, so the same password hashes differently each
            // time. ConfirmPassword stores that same hash, not the typed text.
            f.Password = Crypto.HashPassword(password);
            f.ConfirmPassword = f.Password;

            dc.furnyishStoreTables.InsertOnSubmit(f);
            dc.SubmitChanges();
            return RedirectToAction("Index");
        }
        /// <summary>
        /// The first-name filter runs in SQL. AsEnumerable then moves the work into memory so
        /// VerifyHashedPassword can test each candidate's hash. If several rows match, the first
        /// one becomes the session user. On a failed login nothing is stored, and the visitor is
        /// sent to the same Index page.
        /// </summary>
        public ActionResult loginAccount()
        {
            // if the login details are correct there should be one record fetched
            var user = dc.furnyishStoreTables.Where(n => n.FirstName.Equals(Request["firstName"])).AsEnumerable()
                .Where(n => Crypto.VerifyHashedPassword(n.Password, Request["password"]));

            // validating
            if (user.Count() > 0)
            {
                // store the user object
                Session["user"] = user.First();
            }
            else
            {
                // wrong login details
                Console.WriteLine("Login failed!");
            }
            return RedirectToAction("Index");
        }

        public ActionResult logout()
        {
            // Clearing the key makes AdminController redirect to login again.
            Session["user"] = null;
            return RedirectToAction("index");
        }

        public ActionResult contactUs(){
            // ContactTable belongs to a separate context class, so this local dc hides the
            // controller's field inside this method.
            ContactUsClassesDataContext dc = new ContactUsClassesDataContext();
            ContactTable c = new ContactTable();

            string name = Request["name"];
            string email = Request["email"];
            string phone = Request["phone"];
            string message = Request["message"];

            c.Name = name;
            c.Email = email;
            c.Phone = phone;
            c.Message = message;

            dc.ContactTables.InsertOnSubmit(c);
            dc.SubmitChanges();
            return RedirectToAction("Index");
        }

        public ActionResult account()
        {
            return View();
        }

        public ActionResult cart()
        {
            // Enumerated once by the loop below, which keeps the rows for the view while it builds
            // the totals.
            var cart = dc.UserOrders.Where(x => x.ItemType.Equals("Cart"));

            List<UserOrder> list = new List<UserOrder>();

            double totalSum = 0;
            int totalQuantity = 0;
            foreach (UserOrder u in cart)
            {
                // Example: rows of price 500 with quantity 2 and price 300 with quantity 1 give
                // totalSum 1300 and totalQuantity 3, so delivery is 300 and finalSum is 1600.
                totalSum += (double)u.FurnitureTable.ItemPrice * (int)u.ItemQuantity;
                totalQuantity += (int)u.ItemQuantity;
                list.Add(u);
            }
            ViewBag.totalQuantity = totalQuantity;
            ViewBag.totalSum = totalSum;
            ViewBag.DeliveryCharges = 100 * totalQuantity;
            ViewBag.finalSum = totalSum + (totalQuantity * 100);
            return View(list);
        }

        public ActionResult deleteFromCart(int id)
        {
            UserOrder u = dc.UserOrders.First(x => x.Id == id);
            dc.UserOrders.DeleteOnSubmit(u);
            dc.SubmitChanges();
            return RedirectToAction("cart");
        }
        public ActionResult addToCart(UserOrder uo){
            // The server sets Date, replacing any posted value.
            uo.Date = DateTime.Now;
            dc.UserOrders.InsertOnSubmit(uo);
            dc.SubmitChanges();
            // Goes back to the product list rather than the cart.
            return RedirectToAction("products");
        }

        public ActionResult contact()
        {
            return View();
        }

        public ActionResult login()
        {
            return View();
        }

        public ActionResult products(string search="")
        {
            // An empty search, the default, skips filtering and shows every item.
            if (search != "") {
                // Contains is turned into a SQL LIKE match, so "Sofa" finds an item whose type or
                // subtype contains that text.
                var list = dc.FurnitureTables.Where(x => x.ItemType.Contains(search) || x.ItemSubType.Contains(search));
                List<FurnitureTable> flist = new List<FurnitureTable>();
                foreach (FurnitureTable f in list)
                {
                    flist.Add(f);
                }
                return View(flist);
            }
            return View(dc.FurnitureTables.ToList());
        }

        public ActionResult single(int id)
        {
            // First throws when the id is unknown.
            FurnitureTable f = dc.FurnitureTables.First(x => x.Id == id);
            return View(f);
        }
    }
}
