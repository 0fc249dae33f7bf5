using ShoppingCart.Entity;
using System.Collections.Generic;
using System.Linq;
namespace ShoppingCart.BAL
{
    public class UserAdminBAL
    {
        private const string Select = "SELECT UserId, Name, Email, Password, Address, CountryId, StateId, CityId, RoleId, IsActive FROM Users";
        public List<UserAdminModel> GetUserAdmin()
        {
            return DataAccess.Query<UserAdminModel>(Select + " ORDER BY Name", new { });
        }
        public UserAdminModel GetUserAdminById(int id)
        {
            return DataAccess.Query<UserAdminModel>(Select + " WHERE UserId = @id", new { id }).FirstOrDefault();
        }
        public int InsertUserAdmin(UserAdminModel user)
        {
            return DataAccess.Execute("INSERT INTO Users (Name, Email, Password, Address, CountryId, StateId, CityId, RoleId, IsActive) VALUES (@Name, @Email, @Password, @Address, @CountryId, @StateId, @CityId, @RoleId, @IsActive)", user);
        }
        public int UpdateUserAdmin(UserAdminModel user)
        {
            return DataAccess.Execute("UPDATE Users SET Name = @Name, Email = @Email, Password = @Password, Address = @Address, CountryId = @CountryId, StateId = @StateId, CityId = @CityId, RoleId = @RoleId, IsActive = @IsActive WHERE UserId = @UserId", user);
        }
        public int DeleteUserAdmin(int id)
        {
            return DataAccess.Execute("DELETE FROM Users WHERE UserId = @id", new { id });
        }
        public int GetUserIdByOrderId(int orderId)
        {
            return DataAccess.Scalar("SELECT UserId FROM Orders WHERE OrderId = @orderId", new { orderId });
        }
    }
}
