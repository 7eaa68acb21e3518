namespace Seym
{
    /// <summary>
    /// A tile's column X, row Y and colour Tur (a KutuTurleri value, 0 for the empty placeholder).
    /// </summary>
    public struct Koordinat
    {
        public int X
        {
            get;
            set;
        }

        public int Y
        {
            get;
            set;
        }

        public byte Tur
        {
            get;
            set;
        }

        public Koordinat(int x, int y, byte tur) : this()
        {
            X = x;
            Y = y;
            Tur = tur;
        }
    }
}
