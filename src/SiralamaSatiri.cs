using System;

namespace Seym
{
    /// <summary>
    /// One row of the score list: rank, name, value and date. The list has no item template, so
    /// ToString is what the player sees.
    /// </summary>
    public class SiralamaSatiri
    {
        private int _sira;
        private string _ad;
        private int _deger;

        public DateTime Tarih
        {
            get;
            private set;
        }

        public SiralamaSatiri(int sira, string ad, int deger, DateTime tarih)
        {
            _sira = sira;
            _ad = ad;
            _deger = deger;
            Tarih = tarih;
        }

        public override string ToString()
        {
            return string.Format("{0}. {1}  {2}  {3:g}", _sira, _ad, _deger, Tarih);
        }
    }
}
