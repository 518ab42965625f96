using System.Collections.Generic;

namespace DradaLix.Models
{
    /// <summary>
    /// Herds are equal when they belong to one holding (same KrajOkres and Podnik), so grouping
    /// by it puts the herds of one holding into one merged catalogue.
    /// </summary>
    public class MenovkaModelPodnikEqualityComparer : IEqualityComparer<MenovkaModel>
    {
        public bool Equals(MenovkaModel x, MenovkaModel y)
        {
            return x?.KrajOkres == y?.KrajOkres && x?.Podnik == y?.Podnik;
        }

        public int GetHashCode(MenovkaModel obj)
        {
            return (13 * 7 + (obj.KrajOkres?.GetHashCode() ?? 0)) * 7 + (obj.Podnik?.GetHashCode() ?? 0);
        }
    }
}
