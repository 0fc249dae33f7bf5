using ShoppingCart.Entity;
using System.Collections.Generic;
using System.Linq;
namespace ShoppingCart.BAL
{
    public class CityBAL
    {
        public List<CityModel> GetCity(int stateId)
        {
            return DataAccess.Query<CityModel>("SELECT CityId, CityName, StateId FROM City WHERE StateId = @stateId ORDER BY CityName", new { stateId });
        }
        /// <summary>
        /// Inserts the city unless its state already has one of that name; false when it has.
        /// </summary>
        public bool InsertCity(CityModel city)
        {
            return DataAccess.Execute("INSERT INTO City (CityName, StateId) SELECT @CityName, @StateId FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM City WHERE CityName = @CityName AND StateId = @StateId)", city) > 0;
        }
        public CityModel UpdateCity(int id)
        {
            return DataAccess.Query<CityModel>("SELECT CityId, CityName, StateId FROM City WHERE CityId = @id", new { id }).FirstOrDefault();
        }
        public int UpdateCity(CityModel city)
        {
            return DataAccess.Execute("UPDATE City SET CityName = @CityName WHERE CityId = @CityId", city);
        }
        public int DeleteCity(int id)
        {
            return DataAccess.Execute("DELETE FROM City WHERE CityId = @id", new { id });
        }
    }
}
