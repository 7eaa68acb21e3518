/*
 * Orders leaderboard entries by score through one lazily created shared instance.
 */
using System.Collections.Generic;
using System.Windows;

namespace Seym
{
    class SiralamaOgesiComparer : IComparer<SiralamaOgesi>
    {
        private static SiralamaOgesiComparer _comparer;

        public static SiralamaOgesiComparer GetComparer()
        {
            if (_comparer == null) _comparer = new SiralamaOgesiComparer();
            return _comparer;
        }

        public int Compare(SiralamaOgesi x, SiralamaOgesi y)
        {
            // Only entries equal in all five fields compare as 0; otherwise a higher Puan gives 1,
            // e.g. 10 against 5, and equal scores differing elsewhere give -1 in either order.
            if (x.Ad == y.Ad && x.Puan == y.Puan && x.KalanKutu == y.KalanKutu && x.Tarih == y.Tarih && x.RenkSayisi == y.RenkSayisi) return 0;
            else if (x.Puan > y.Puan) return 1;
            else return -1;
        }
    }
}
