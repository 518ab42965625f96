using System.Collections.Generic;

namespace DradaLix.Models
{
    /// <summary>
    /// Roles are equal when their names are.
    /// </summary>
    public class RoleModelEqualityComparer : IEqualityComparer<RoleModel>
    {
        public bool Equals(RoleModel x, RoleModel y)
        {
            return x?.Name == y?.Name;
        }

        public int GetHashCode(RoleModel obj)
        {
            return obj.Name?.GetHashCode() ?? 0;
        }
    }
}
