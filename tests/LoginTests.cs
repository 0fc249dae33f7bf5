using Xunit;
namespace ShoppingCart.Tests
{
    public class LoginTests
    {
        [Fact]
        public void AdminLandsOnUsersListAndLogsOut()
        {
            var browser = Site.Admin();
            Assert.Contains("<h2>Users</h2>", browser.Get("UserAdmin/Index"));
            Assert.Contains("<h2>Log in</h2>", browser.Get("Login/LogoutSession"));
            Assert.Contains("<h2>Log in</h2>", browser.Get("UserAdmin/Index"));
        }
        [Theory]
        [InlineData(1, true, "wrong", "Please enter correct credential.")]
        [InlineData(1, false, "secret", "This user is not active.")]
        [InlineData(2, true, "secret", "You are not authorise user to access this page.")]
        public void RefusedLoginShowsItsMessage(int roleId, bool isActive, string password, string message)
        {
            string email = Site.Unique("user") + "@example.com";
            Site.Sql("INSERT INTO Users (Name, Email, Password, RoleId, IsActive) VALUES ('Test', @p0, 'secret', @p1, @p2)", email, roleId, isActive);
            var browser = Site.Browser();
            Assert.Contains(message, browser.Post("Login/Index", "Email", email, "Password", password));
            Assert.Contains("<h2>Log in</h2>", browser.Get("UserAdmin/Index"));
        }
        [Fact]
        public void AdminPageWithoutSessionRedirectsToLogin()
        {
            Assert.Contains("<h2>Log in</h2>", Site.Browser().Get("Country/Index"));
        }
    }
}
