namespace Seym
{
    /// <summary>
    /// One row of the score list: rank, name, value and date. The list has no item template, so
    /// ToString is what the player sees.
    /// </summary>
    public class a<T1, T2, T3, T4>
    {
        private T1 _sira;
        private T2 _ad;
        private T3 _deger;

        public T4 Tarih
        {
            get;
            private set;
        }

        public a(T1 sira, T2 ad, T3 deger, T4 tarih)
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
