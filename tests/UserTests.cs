using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
namespace ShoppingCart.Tests
{
    public class UserTests
    {
        private readonly int countryId, stateId, cityId, otherCityId;
        public UserTests()
        {
            countryId = Site.Sql("INSERT INTO Country (CountryName) VALUES (@p0)", Site.Unique("Country"));
            stateId = Site.Sql("INSERT INTO State (StateName, CountryId) VALUES ('B state', @p0)", countryId);
            cityId = Site.Sql("INSERT INTO City (CityName, StateId) VALUES ('B city', @p0)", stateId);
            otherCityId = Site.Sql("INSERT INTO City (CityName, StateId) VALUES ('A city', @p0)", stateId);
        }
        private string Save(HttpClient browser, string path, int userId, string name, string email, int city)
        {
            string role = Regex.Match(browser.Get(path), "value=\"(\\d+)\">User<").Groups[1].Value;
            return browser.Post(path, "UserId", userId.ToString(), "Name", name, "Email", email, "Password", "secret", "Address", "1 Main Street", "RoleId", role,
                "IsActive", "true", "CountryId", countryId.ToString(), "StateId", stateId.ToString(), "CityId", city.ToString());
        }
        [Fact]
        public void AddedUserIsListedAndRoleUserIsRefusedAtLogin()
        {
            string name = Site.Unique("User"), email = name + "@example.com";
            var browser = Site.Admin();
            Assert.Contains("<td>" + name + "</td>", Save(browser, "UserAdmin/InsertUserAdmin", 0, name, email, cityId));
            Assert.Contains("You are not authorise user to access this page.", Site.Browser().Post("Login/Index", "Email", email, "Password", "secret"));
        }
        [Fact]
        public void EditedUserShowsChangeAndDeletedUserIsGone()
        {
            string name = Site.Unique("User"), renamed = Site.Unique("User");
            int id = Site.Sql("INSERT INTO Users (Name, Email, Password, RoleId, IsActive) VALUES (@p0, @p0, 'secret', 2, 1)", name);
            var browser = Site.Admin();
            string list = Save(browser, "UserAdmin/UpdateUserAdmin/" + id, id, renamed, name, otherCityId);
            Assert.Contains("<td>" + renamed + "</td>", list);
            Assert.Contains("selected=\"selected\" value=\"" + otherCityId + "\"", browser.Get("UserAdmin/UpdateUserAdmin/" + id));
            Assert.DoesNotContain(renamed, browser.Get("UserAdmin/DeleteUserAdmin/" + id));
        }
        [Fact]
        public void ListsAnswerJsonSortedByName()
        {
            var browser = Site.Admin();
            Site.Sql("INSERT INTO State (StateName, CountryId) VALUES ('A state', @p0)", countryId);
            AssertSortedNames(browser.Post("UserAdmin/GetCountry"), "CountryName", 1);
            AssertSortedNames(browser.Post("UserAdmin/GetStates/" + countryId), "StateName", 2);
            AssertSortedNames(browser.Post("UserAdmin/GetCity/" + stateId), "CityName", 2);
        }
        private static void AssertSortedNames(string json, string field, int count)
        {
            var names = Regex.Matches(json, "\"" + field + "\":\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.True(names.Count >= count);
            Assert.Equal(names.OrderBy(n => n), names);
        }
    }
}
