using ShoppingCart.Entity;
using System.Collections.Generic;
using System.Linq;
namespace ShoppingCart.BAL
{
    public class OrderBAL
    {
        /// <summary>
        /// The orders with their customer and total, newest first.
        /// </summary>
        public List<OrderHistoryModel> GetRecentOrder()
        {
            return DataAccess.Query<OrderHistoryModel>("SELECT o.OrderId, o.OrderDate, u.Name, SUM(l.Quantity * l.Price) AS Total FROM Orders o LEFT JOIN Users u ON u.UserId = o.UserId LEFT JOIN OrderLine l ON l.OrderId = o.OrderId GROUP BY o.OrderId, o.OrderDate, u.Name ORDER BY o.OrderDate DESC, o.OrderId DESC", new { });
        }
        public OrderHistoryModel UserAddress(int userId)
        {
            return DataAccess.Query<OrderHistoryModel>("SELECT u.Name, u.Address, ci.CityName, s.StateName, c.CountryName FROM Users u LEFT JOIN City ci ON ci.CityId = u.CityId LEFT JOIN State s ON s.StateId = u.StateId LEFT JOIN Country c ON c.CountryId = u.CountryId WHERE u.UserId = @userId", new { userId }).FirstOrDefault();
        }
        public List<OrderModel> TrackOrder(int orderId)
        {
            return DataAccess.Query<OrderModel>("SELECT p.ProductName, l.Quantity, l.Price FROM OrderLine l JOIN Product p ON p.ProductId = l.ProductId WHERE l.OrderId = @orderId", new { orderId });
        }
    }
}
