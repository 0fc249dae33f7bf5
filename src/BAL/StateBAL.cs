using ShoppingCart.Entity;
using System.Collections.Generic;
using System.Linq;
namespace ShoppingCart.BAL
{
    public class StateBAL
    {
        public List<StateModel> GetState(int countryId)
        {
            return DataAccess.Query<StateModel>("SELECT StateId, StateName, CountryId FROM State WHERE CountryId = @countryId ORDER BY StateName", new { countryId });
        }
        /// <summary>
        /// Inserts the state unless its country already has one of that name; false when it has.
        /// </summary>
        public bool InsertState(StateModel state)
        {
            return DataAccess.Execute("INSERT INTO State (StateName, CountryId) SELECT @StateName, @CountryId FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM State WHERE StateName = @StateName AND CountryId = @CountryId)", state) > 0;
        }
        public StateModel UpdateState(int id)
        {
            return DataAccess.Query<StateModel>("SELECT StateId, StateName, CountryId FROM State WHERE StateId = @id", new { id }).FirstOrDefault();
        }
        public int UpdateState(StateModel state)
        {
            return DataAccess.Execute("UPDATE State SET StateName = @StateName WHERE StateId = @StateId", state);
        }
        public int DeleteState(int id)
        {
            return DataAccess.Execute("DELETE FROM State WHERE StateId = @id", new { id });
        }
    }
}
