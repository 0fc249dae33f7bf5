using ShoppingCart.Entity;
using System.Linq;
namespace ShoppingCart.BAL
{
    public class LoginBAL
    {
        public int IsEmailPasswordPresent(LoginModel login)
        {
            return DataAccess.Scalar("SELECT COUNT(*) FROM Users WHERE Email = @Email AND Password = @Password", login);
        }
        public LoginModel GetUserId(LoginModel login)
        {
            return DataAccess.Query<LoginModel>("SELECT UserId, RoleId, IsActive FROM Users WHERE Email = @Email AND Password = @Password", login).First();
        }
    }
}
