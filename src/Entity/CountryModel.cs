namespace ShoppingCart.Entity
{
    public class CountryModel
    {
        public int CountryId { get; set; }
        public string CountryName { get; set; }
    }
}
