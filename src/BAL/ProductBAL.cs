using ShoppingCart.Entity;
using System.Collections.Generic;
using System.Linq;
namespace ShoppingCart.BAL
{
    public class ProductBAL
    {
        private const string Select = "SELECT ProductId, CategoryId, ProductName, Description, Price, ProductImage FROM Product";
        public List<ProductModel> GetProduct(int categoryId)
        {
            return DataAccess.Query<ProductModel>(Select + " WHERE CategoryId = @categoryId ORDER BY ProductName", new { categoryId });
        }
        public ProductModel GetProductById(int id)
        {
            return DataAccess.Query<ProductModel>(Select + " WHERE ProductId = @id", new { id }).FirstOrDefault();
        }
        /// <summary>
        /// True when the category has no product of that name yet.
        /// </summary>
        public bool IsProductPresent(ProductModel product)
        {
            return DataAccess.Scalar("SELECT COUNT(*) FROM Product WHERE ProductName = @ProductName AND CategoryId = @CategoryId", product) == 0;
        }
        public int InsertProduct(ProductModel product)
        {
            return DataAccess.Execute("INSERT INTO Product (CategoryId, ProductName, Description, Price, ProductImage) VALUES (@CategoryId, @ProductName, @Description, @Price, @ProductImage)", product);
        }
        public int UpdateProduct(ProductModel product)
        {
            return DataAccess.Execute("UPDATE Product SET ProductName = @ProductName, Description = @Description, Price = @Price, ProductImage = @ProductImage WHERE ProductId = @ProductId", product);
        }
        public int DeleteProduct(int id)
        {
            return DataAccess.Execute("DELETE FROM Product WHERE ProductId = @id", new { id });
        }
    }
}
