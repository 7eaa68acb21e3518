/*
 * Defines the board sizes as width, height and label triples, with three presets of 12×8, 18×12
 * and 24×16 exposed statically and gathered in an array. A string converts implicitly to a size by
 * matching a preset label, so a stored label can be turned back into its preset dimensions.
 */
namespace Seym
{
    public struct Boyut
    {
        private static Boyut _kucuk = new Boyut(12, 8, "Küçük");
        private static Boyut _orta = new Boyut(18, 12, "Orta");
        private static Boyut _buyuk = new Boyut(24, 16, "Büyük");
        /// <summary>
        /// Static field initializers run in textual order, so the three presets must stay declared
        /// above this array or it would hold default values.
        /// </summary>
        private static Boyut[] _boyutlar = new Boyut[] { _kucuk, _orta, _buyuk };

        private int _genislik;
        private int _yukseklik;
        private string _etiket;

        public static Boyut Kucuk
        {
            get { return _kucuk; }
        }

        public static Boyut Orta
        {
            get { return _orta; }
        }

        public static Boyut Buyuk
        {
            get { return _buyuk; }
        }

        public static Boyut[] Boyutlar
        {
            get { return _boyutlar; }
        }

        public int Genislik
        {
            get { return _genislik; }
            set { _genislik = value; }
        }

        public int Yukseklik
        {
            get { return _yukseklik; }
            set { _yukseklik = value; }
        }

        public string Etiket
        {
            get { return _etiket; }
            set { _etiket = value; }
        }

        /// <summary>
        /// A size built without a label gets "Diğer", which matches no preset.
        /// </summary>
        public Boyut(int g, int y, string e = "Diğer")
        {
            _genislik = g;
            _yukseklik = y;
            _etiket = e;
        }

        /// <summary>
        /// String equality is ordinal and case-sensitive: "Orta" yields 18×12, while "orta", null
        /// or any other text falls back to the small preset.
        /// </summary>
        public static implicit operator Boyut(string et)
        {
            if (_kucuk.Etiket == et) return _kucuk;
            else if (_orta.Etiket == et) return _orta;
            else if (_buyuk.Etiket == et) return _buyuk;
            else return _kucuk;
        }
    }
}
