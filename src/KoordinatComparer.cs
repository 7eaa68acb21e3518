/*
 * Treats two coordinates as equal when both X and Y match, with one lazily created shared
 * instance.
 */
using System.Collections.Generic;

namespace Seym
{
    public class KoordinatComparer : IEqualityComparer<Koordinat>
    {
        private static KoordinatComparer _comparer;

        public static KoordinatComparer GetComparer()
        {
            if (_comparer == null) _comparer = new KoordinatComparer();
            return _comparer;
        }

        public bool Equals(Koordinat x, Koordinat y)
        {
            if (x.X == y.X && x.Y == y.Y) return true;
            else return false;
        }

        public int GetHashCode(Koordinat obj)
        {
            // XOR is symmetric, so swapped values such as (1,2) and (2,1) share a hash and rely on
            // Equals.
            return obj.X.GetHashCode() ^ obj.Y.GetHashCode();
        }
    }
}
