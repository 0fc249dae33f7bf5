using System.Net.Http;
using Xunit;
namespace ShoppingCart.Tests
{
    public class PlaceTests
    {
        /// <summary>
        /// Adds a place of that kind twice, renames it and deletes it through its pages.
        /// </summary>
        private static void AddRenameDelete(string kind, string parentField, int parentId, string deleteQuery)
        {
            HttpClient browser = Site.Admin();
            string name = Site.Unique(kind), renamed = Site.Unique(kind), parent = parentId.ToString();
            string add = kind + "/Insert" + kind + "/" + parent;
            Assert.Contains("name=\"" + kind + "Name\"", browser.Get(add));
            Assert.Contains("<td>" + name + "</td>", browser.Post(add, kind + "Name", name, parentField, parent));
            Assert.Contains(kind + " is already present.", browser.Post(add, kind + "Name", name, parentField, parent));
            string id = Site.Sql("SELECT " + kind + "Id FROM " + kind + " WHERE " + kind + "Name = @p0", name).ToString();
            Assert.Contains("value=\"" + name + "\"", browser.Get(kind + "/Update" + kind + "/" + id));
            string list = browser.Post(kind + "/Update" + kind + "/" + id, kind + "Id", id, kind + "Name", renamed, parentField, parent);
            Assert.Contains("<td>" + renamed + "</td>", list);
            Assert.DoesNotContain(name, list);
            Assert.DoesNotContain(renamed, browser.Get(kind + "/Delete" + kind + "/" + id + deleteQuery + parent));
        }
        [Fact]
        public void Country()
        {
            AddRenameDelete("Country", "Parent", 0, "?none=");
        }
        [Fact]
        public void StateOfCountry()
        {
            AddRenameDelete("State", "CountryId", Site.Sql("INSERT INTO Country (CountryName) VALUES (@p0)", Site.Unique("Country")), "?cntry=");
        }
        [Fact]
        public void CityOfState()
        {
            AddRenameDelete("City", "StateId", Site.Sql("INSERT INTO State (StateName, CountryId) VALUES (@p0, 0)", Site.Unique("State")), "?stat=");
        }
        [Fact]
        public void UnknownUrlShowsPageNotFound()
        {
            Assert.Contains("Page not found", Site.Browser().Get("No/Such/Page"));
        }
    }
}
