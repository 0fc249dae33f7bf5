namespace ShoppingCart.Entity
{
    public class UserAdminModel
    {
        public int UserId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Address { get; set; }
        public int CountryId { get; set; }
        public int StateId { get; set; }
        public int CityId { get; set; }
        public int RoleId { get; set; }
        public bool IsActive { get; set; }
    }
}
