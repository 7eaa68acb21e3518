/*
 * Checks that a size converted from a string label resolves to the matching size, with unknown
 * labels and null falling back to the small size, and that the coordinate comparer matches tiles
 * on column and row while ignoring colour.
 */
using Xunit;

namespace Seym.Tests
{
    public class KuralTests
    {
        [Fact]
        public void EtiketHazirBoyutuVerirBilinmeyenKucuguVerir()
        {
            Boyut orta = "Orta";
            Boyut buyuk = "Büyük";
            Boyut bilinmeyen = "Diğer";
            Boyut bos = (string)null;

            Assert.Equal(18, orta.Genislik);
            Assert.Equal("Büyük", buyuk.Etiket);
            Assert.Equal(Boyut.Kucuk.Etiket, bilinmeyen.Etiket);
            Assert.Equal(Boyut.Kucuk.Etiket, bos.Etiket);
        }

        [Fact]
        public void KoordinatlarTurdenBagimsizKarsilastirilir()
        {
            var karsilastirici = KoordinatComparer.GetComparer();
            var a = new Koordinat(3, 5, 1);
            var b = new Koordinat(3, 5, 2);

            Assert.True(karsilastirici.Equals(a, b));
            Assert.Equal(karsilastirici.GetHashCode(a), karsilastirici.GetHashCode(b));
            // Swapping X and Y gives a different tile, so the comparer is order-sensitive.
            Assert.False(karsilastirici.Equals(a, new Koordinat(5, 3, 1)));
            Assert.False(karsilastirici.Equals(a, new Koordinat(3, 4, 1)));
        }
    }
}
