namespace ShoppingCart.Entity
{
    public class OrderHistoryModel
    {
        public int OrderId { get; set; }
        public System.DateTime OrderDate { get; set; }
        public string Name { get; set; }
        public decimal Total { get; set; }
        public string Address { get; set; }
        public string CityName { get; set; }
        public string StateName { get; set; }
        public string CountryName { get; set; }
    }
}
