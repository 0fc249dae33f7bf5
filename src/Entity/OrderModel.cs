namespace ShoppingCart.Entity
{
    public class OrderModel
    {
        public string ProductName { get; set; }
        public int Quantity { get; set; }
        public decimal Price { get; set; }
    }
}
