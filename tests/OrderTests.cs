using System.Net.Http;
using Xunit;
namespace ShoppingCart.Tests
{
    public class OrderTests
    {
        private readonly HttpClient browser = Site.Admin();
        private readonly int newer, older;
        private readonly string customer = Site.Unique("Customer");
        public OrderTests()
        {
            int country = Site.Sql("INSERT INTO Country (CountryName) VALUES ('Order country')");
            int state = Site.Sql("INSERT INTO State (StateName, CountryId) VALUES ('Order state', @p0)", country);
            int city = Site.Sql("INSERT INTO City (CityName, StateId) VALUES ('Order city', @p0)", state);
            int user = Site.Sql("INSERT INTO Users (Name, Email, Password, Address, CountryId, StateId, CityId, RoleId, IsActive) VALUES (@p0, @p0, 'secret', '5 Market Road', @p1, @p2, @p3, 2, 1)", customer, country, state, city);
            int product = Site.Sql("INSERT INTO Product (CategoryId, ProductName, Price) VALUES (0, 'Order lamp', 25.50)");
            newer = Site.Sql("INSERT INTO Orders (UserId, OrderDate) VALUES (@p0, '2026-12-05')", user);
            older = Site.Sql("INSERT INTO Orders (UserId, OrderDate) VALUES (@p0, '2026-12-01')", user);
            Site.Sql("INSERT INTO OrderLine (OrderId, ProductId, Quantity, Price) VALUES (@p0, @p1, 3, 25.50)", newer, product);
        }
        [Fact]
        public void RecentOrdersListNewestFirst()
        {
            string list = browser.Get("Order/GetRecentOrder");
            Assert.Contains("<td>" + customer + "</td>", list);
            Assert.True(list.IndexOf("ViewOrder/" + newer + "\"") < list.IndexOf("ViewOrder/" + older + "\""));
            Assert.Contains("<td>76.50</td>", list);
        }
        [Fact]
        public void ViewOrderShowsAddressAndLinesThenDownloadsPdf()
        {
            string page = browser.Get("Order/ViewOrder/" + newer);
            Assert.Contains(customer + "<br />5 Market Road<br />Order city, Order state, Order country", page);
            Assert.Contains("<td>Order lamp</td><td>3</td><td>25.50</td>", page);
            Assert.Contains("<td>76.50</td>", page);
            HttpResponseMessage pdf = browser.GetAsync("Order/DownloadActionAsPDF").Result;
            Assert.Equal("application/pdf", pdf.Content.Headers.ContentType.MediaType);
            Assert.Equal("attachment; filename=OrderInformation.pdf", pdf.Content.Headers.ContentDisposition.ToString());
            Assert.StartsWith("%PDF", pdf.Content.ReadAsStringAsync().Result);
            browser.Get("Login/LogoutSession");
            foreach (string path in new[] { "Order/UserAddress/" + newer, "Order/ViewForPDF/" + newer, "Order/DownloadActionAsPDF" })
            {
                Assert.Contains("name=\"Password\"", browser.Get(path));
            }
        }
        [Fact]
        public void ViewOrderOfNoNumberShowsError()
        {
            Assert.Contains("<h2>Error</h2>", browser.Get("Order/ViewOrder/abc"));
        }
    }
}
