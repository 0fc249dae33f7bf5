using ShoppingCart.Entity;
using System.Collections.Generic;
using System.Linq;
namespace ShoppingCart.BAL
{
    public class CountryBAL
    {
        public List<CountryModel> GetCountry()
        {
            return DataAccess.Query<CountryModel>("SELECT CountryId, CountryName FROM Country ORDER BY CountryName", new { });
        }
        public CountryModel GetCountryById(int id)
        {
            return DataAccess.Query<CountryModel>("SELECT CountryId, CountryName FROM Country WHERE CountryId = @id", new { id }).FirstOrDefault();
        }
        /// <summary>
        /// True when no country of that name exists yet.
        /// </summary>
        public bool CheckCountry(CountryModel country)
        {
            return DataAccess.Scalar("SELECT COUNT(*) FROM Country WHERE CountryName = @CountryName", country) == 0;
        }
        public int InsertCountry(CountryModel country)
        {
            return DataAccess.Execute("INSERT INTO Country (CountryName) VALUES (@CountryName)", country);
        }
        public int UpdateCountry(CountryModel country)
        {
            return DataAccess.Execute("UPDATE Country SET CountryName = @CountryName WHERE CountryId = @CountryId", country);
        }
        public int DeleteCountry(int id)
        {
            return DataAccess.Execute("DELETE FROM Country WHERE CountryId = @id", new { id });
        }
    }
}
