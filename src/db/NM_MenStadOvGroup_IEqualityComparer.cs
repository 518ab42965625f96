/*
 * Treats two NM_MenStadOvGroup values as equal when KROKR, PODNIK and NazPod all match, and hashes
 * exactly those three fields.
 */
using System.Collections.Generic;
using DradaLix.Rodokmen;

namespace DradaLix.db
{
    class NM_MenStadOvGroup_IEqualityComparer : IEqualityComparer<NM_MenStadOvGroup>
    {
        public bool Equals(NM_MenStadOvGroup x, NM_MenStadOvGroup y)
        {
            return (x.KROKR == y.KROKR) && (x.PODNIK == y.PODNIK) && (x.NazPod == y.NazPod);
        }

        public int GetHashCode(NM_MenStadOvGroup obj)
        {
            // The hash starts at 91 and folds each field in with factor 7; a null field or
            // argument throws here.
            return ((unchecked(13 * 7) + obj.KROKR.GetHashCode()) * 7 + obj.PODNIK.GetHashCode()) * 7 + obj.NazPod.GetHashCode();
        }
    }
}
