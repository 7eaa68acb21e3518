/*
 * Hosts the board of a same-colour tile puzzle. Each column of Kutucuk controls is a StackPanel
 * inside AnaStackPanel, and each tile's Koordinat mirrors its column and row index. A click on an
 * unselected tile flood-fills its same-Tur neighbours into _secililer and highlights groups of two
 * or more. A click on a highlighted tile marks the group, KutucukSil removes it and records it in
 * a Gecmis entry, and KoordinatDuzenle renumbers the rest. HamleGeriAl pops the last Gecmis and
 * reinserts columns and tiles at their recorded positions, while RenkSayisi is kept in step by
 * creation, deletion and undo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Seym.Kontroller
{
    public partial class KutuYigini : UserControl
    {
        #region Alanlar
        /// <summary>
        /// Coordinates of the current selection, filled by BenzerKomsular; after a flood fill it is
        /// kept only if it holds two or more tiles.
        /// </summary>
        private List<Koordinat> _secililer = new List<Koordinat>();
        #endregion

        #region Alt Sınıflar

        /// <summary>
        /// One deletion move: the removed tiles, and the emptied columns with the index each had
        /// when it was removed, stacked in the order KutucukSil pushed them so that popping replays
        /// them in reverse.
        /// </summary>
        private class Gecmis
        {

            public Gecmis()
            {
                SilinenKutular = new Stack<Kutucuk>();
                SilinenKolonlar = new Stack<KeyValuePair<int, StackPanel>>();
            }

            public Stack<Kutucuk> SilinenKutular { get; set; }

            public Stack<KeyValuePair<int, StackPanel>> SilinenKolonlar
            {
                get;
                set;
            }
        }

        #endregion

        #region Değiştiriciler

        /// <summary>
        /// Seçili kutucuklar değiştiğinde oluşacak olay.
        /// </summary>
        public event EventHandler SecimDegisti;

        /// <summary>
        /// Kutu silindiğinde meydana gelecek bir olay işleyicisi.
        /// </summary>
        public event EventHandler KutuSilindi;

        /// <summary>
        /// Oyun boyutu. Hem oyun tahtasını, hem de oyunculardan istenecek bilgileri denetliyor.
        /// </summary>
        private Boyut _buyukluk;
        /// <summary>
        /// Setting this rebuilds the whole board through KutucuklariDiz, which also resets the
        /// per-Tur counts and drops the undo history.
        /// </summary>
        public Boyut Buyukluk
        {
            get
            {
                return _buyukluk;
            }
            set
            {
                _buyukluk = value;
                KutucuklariDiz();
            }
        }

        /// <summary>
        /// Yapılabilecek bir hamle kalıp kalmadığı.
        /// </summary>
        public bool HamleKaldiMi
        {
            get
            {
                // Computed on every read by scanning the board for an adjacent same-Tur pair;
                // nothing is cached.
                return HamleKontrol();
            }
        }

        /// <summary>
        /// Her bir renkten bulunan kutucuk sayısı.
        /// </summary>
        public int[] RenkSayisi
        {
            // Indexed directly by Tur; generated tiles use Tur 1 and up, so slot 0 stays at zero.
            get;
            private set;
        }

        /// <summary>
        /// Seçili kutucuklar silindiğinde kazanılacak puan.
        /// </summary>
        public int SeciliPuan
        {
            // Set to the square of the group size when a group is highlighted, and set back to 0
            // whenever the selection is cleared.
            get;
            private set;
        }

        /// <summary>
        /// Kutu yiğinında kaç adet kutu seçilidir.
        /// </summary>
        public int SeciliKutu
        {
            get
            {
                return _secililer.Count;
            }
        }

        /// <summary>
        /// Kapsadığı alan içinde üretilen kutucukların boyu.
        /// </summary>
        public System.Drawing.Size KutucukBoyutu
        {
            get;
            set;
        }

        /// <summary>
        /// Kutucuklar arasındaki mesafe.
        /// </summary>
        public double KutucukBosluk
        {
            get;
            set;
        }

        /// <summary>
        /// Kaç tür kutucuk üretileceği.
        /// </summary>
        public byte KutucukCesitSayisi
        {
            get;
            set;
        }

        /// <summary>
        /// Kutucuklar silindiğinde kazanılan puanın gösterilip gösterilmeyeceği.
        /// </summary>
        public bool PuanGostergeci
        {
            get;
            set;
        }

        /// <summary>
        /// Oyuncunun sildiği kutucuk miktarını geri almasının puanlamada bir ceza olarak göz önüne kabulü
        /// yapılıp/yapılmayacağı.
        /// </summary>
        public bool GeriAlmaCezasi
        {
            get;
            set;
        }

        /// <summary>
        /// Kutucuk yiğininde kaç kutucuk var.
        /// </summary>
        public int KutuSayisi
        {
            get
            {
                // Counted by walking every column rather than kept in a field, so it follows the
                // panels after deletions and undos.
                int toplam = 0;
                foreach (StackPanel kolon in AnaStackPanel.Children)
                    foreach (Kutucuk kutu in kolon.Children) toplam++;
                return toplam;
            }
        }
        
        #endregion

        #region İşlevler

        public KutuYigini()
        {
            InitializeComponent();

            // One slot per KutuTurleri name plus one, so Tur values can be used as indexes without
            // shifting.
            RenkSayisi = new int[Enum.GetNames(typeof(KutuTurleri)).Length + 1];
            KutucukBoyutu = new System.Drawing.Size(34, 34);
            KutucukBosluk = 1;
            KutucukCesitSayisi = 5;
            GeriAlmaCezasi = false;
            // Assigned last because its setter calls KutucuklariDiz, which reads the size,
            // spacing, variety count and RenkSayisi set above.
            Buyukluk = Boyut.Kucuk;
        }

        /// <summary>
        /// Son hamleyi geri alır.
        /// </summary>
        /// <returns>Geri alınan hamleye ilişkin puan.</returns>
        public int HamleGeriAl()
        {
            int puan = 0;

            if (_gecmis.Count > 0)
            {
                // Each call undoes only the most recent move, so repeated calls walk back through
                // the moves in reverse order.
                Gecmis g = _gecmis.Pop();
                // The returned value is what the move scored, n squared for n tiles. With the
                // penalty on, n is added as well, because puan divided by n equals n. For example,
                // 4 tiles give 16 + 4 = 20.
                puan = PuanHesapla(g.SilinenKutular.Count);
                if (GeriAlmaCezasi == true)
                    puan += (int)(1.0 / g.SilinenKutular.Count * puan);

                // Columns go back first so that the tiles' X values point at existing panels.
                // KutucukSil pushed emptied columns from right to left, so popping inserts them
                // from left to right, and each recorded index is valid at the moment of its
                // insert.
                while (g.SilinenKolonlar.Count > 0)
                {
                    KeyValuePair<int, StackPanel> kolon = g.SilinenKolonlar.Pop();
                    AnaStackPanel.Children.Insert(kolon.Key, kolon.Value);
                }

                // Popped in reverse of their push order, tiles come out column by column from the
                // left and in rising row order, so inserting each at the row it held when removed
                // puts it back in its old slot.
                while (g.SilinenKutular.Count > 0)
                {
                    Kutucuk kutu = g.SilinenKutular.Pop();
                    // Clears the flags left from the move, so the restored tile is neither
                    // highlighted nor picked up by a later KutucukSil.
                    kutu.SeciliMi = false;
                    kutu.SilinecekMi = false;
                    RenkSayisi[kutu.Koordinat.Tur]++;
                    ((StackPanel)AnaStackPanel.Children[kutu.Koordinat.X]).Children.Insert(
                        kutu.Koordinat.Y,
                        kutu);

                }

                // The inserts shifted the rows and columns of tiles that stayed, so every
                // Koordinat is rebuilt from panel positions.
                KoordinatDuzenle();

                // The selection's coordinates point at other tiles now, so it is dropped.
                TumKutulariSifirla();
                _secililer.Clear();
                SeciliPuan = 0;
                OnSecimDegisti();
            }

            return puan;
        }

        private Stack<Gecmis> _gecmis = new Stack<Gecmis>();
        /// <summary>
        /// A group of n tiles scores n squared; for example, 5 tiles give 25.
        /// </summary>
        private static int PuanHesapla(int kutuSayisi)
        {
            return (int)Math.Pow(kutuSayisi, 2);
        }

        /// <summary>
        /// _buyukluk değerine göre kutucukları oluşturup yerleştirir.
        /// </summary>
        public void KutucuklariDiz()
        {
            StackPanel kolon;
            Kutucuk kutucuk;
            Random rnd = new Random();

            // The board and the undo history are cleared together, because Gecmis entries refer to
            // panels and tiles that are gone after the clear.
            AnaStackPanel.Children.Clear();
            _gecmis.Clear();

                Koordinat k;
                // Counts are zeroed here and then rebuilt tile by tile in the loop below.
                for (int i = 0; i < RenkSayisi.Length; i++) RenkSayisi[i] = 0;
                for (int x = 0; x < _buyukluk.Genislik; x++)
                {
                    kolon = new StackPanel();
                    // Each tile takes its size plus the spacing on both sides. The tiles are given
                    // this same size and spacing below, so with 34 and 1 that is 36 per tile.
                    kolon.Height = (KutucukBoyutu.Height + KutucukBosluk * 2) * _buyukluk.Yukseklik;
                    for (int y = 0; y < _buyukluk.Yukseklik; y++)
                    {
                        // Tur is drawn from 1 to KutucukCesitSayisi inclusive, since Random.Next
                        // excludes its upper bound; with the default of 5 this gives 1 to 5.
                        k = new Koordinat()
                        {
                            Tur = (byte)rnd.Next(1, KutucukCesitSayisi + 1),
                            X = x,
                            Y = y
                        };

                        RenkSayisi[k.Tur]++;
                        kutucuk = new Kutucuk();
                        kutucuk.Koordinat = k;
                        kutucuk.Width = KutucukBoyutu.Width;
                        kutucuk.Height = KutucukBoyutu.Height;
                        kutucuk.Margin = new System.Windows.Thickness(KutucukBosluk);
                        kutucuk.Cursor = Cursors.Hand;
                        // Every tile shares one click handler, which finds the clicked tile
                        // through sender.
                        kutucuk.MouseLeftButtonUp += kutu_MouseLeftButtonUp;
                        kolon.Children.Add(kutucuk);
                    }

                    AnaStackPanel.Children.Add(kolon);
                }
            // Width is set once from the full column count and is not changed here when columns
            // are later removed.
            AnaStackPanel.Width = (KutucukBoyutu.Width + KutucukBosluk * 2) * _buyukluk.Genislik;
        }

        private void TumKutulariSifirla()
        {
            // Loops over the full board size rather than the current panels. Positions past a
            // shortened or removed column resolve to the shared BosKutu in KutucukBul, so only
            // that instance's flag is cleared and no index error is thrown.
            for (int x = 0; x < _buyukluk.Genislik; x++)
            {
                for (int y = 0; y < _buyukluk.Yukseklik; y++)
                    KutucukBul(x, y).SeciliMi = false;
            }
        }

        /// <summary>
        /// Yığından koordinatlar yardımıyla istenen Kutucuğu bulup dönderir.
        /// </summary>
        /// <param name="x">Yatay koordinatı</param>
        /// <param name="y">Düşey koordinatı</param>
        /// <returns></returns>
        private Kutucuk KutucukBul(int x, int y)
        {
            // Only upper bounds are checked, and the callers filter out negative coordinates
            // first. An out-of-range position yields the shared Kutucuk.BosKutu instead of null.
            if (AnaStackPanel.Children.Count <= x || ((StackPanel)AnaStackPanel.Children[x]).Children.Count <= y)
                return Kutucuk.BosKutu;
            return (Kutucuk)((StackPanel)AnaStackPanel.Children[x]).Children[y];
        }

        private Kutucuk KutucukBul(Koordinat k)
        {

            return KutucukBul(k.X, k.Y);

        }

        private void KutucukSil()
        {
            StackPanel kolon;
            Kutucuk kutucuk;
            var gecmis = new Gecmis();
            // Scans columns from last to first and rows from the highest index down, so a removal
            // never shifts an index still to be visited. An emptied column is recorded at its
            // current index, which stays right for undo because the columns to its left are
            // untouched when it goes.
            for (int x = AnaStackPanel.Children.Count - 1; x >= 0; x--)
            {
                kolon = AnaStackPanel.Children[x] as StackPanel;
                for (int y = kolon.Children.Count - 1; y >= 0; y--)
                {
                    kutucuk = (Kutucuk)kolon.Children[y];
                    if (kutucuk.SilinecekMi)
                    {
                        // Counts drop as tiles leave; HamleGeriAl adds them back on undo.
                        RenkSayisi[kutucuk.Koordinat.Tur]--;
                        gecmis.SilinenKutular.Push(kutucuk);
                        kolon.Children.Remove(kutucuk);
                    }
                }

                if (kolon.Children.Count == 0)
                {
                    AnaStackPanel.Children.Remove(kolon);
                    gecmis.SilinenKolonlar.Push(new KeyValuePair<int, StackPanel>(x, kolon));
                }
            }

            // Pushed even when nothing was marked, so every call adds one undo step.
            _gecmis.Push(gecmis);
        }

        /// <summary>
        /// Verilen Kutucuğa bağlı, aynı renkteki kutucukları seçer.
        /// </summary>
        /// <param name="eleman"></param>
        private void BenzerKomsular(Koordinat eleman)
        {
            // A coordinate already in the selection ends the recursion, which keeps the fill from
            // bouncing between neighbours. Membership is tested with KoordinatComparer rather than
            // by reference.
            if (_secililer.Contains(eleman, KoordinatComparer.GetComparer()))
                return;

            _secililer.Add(eleman);

            Kutucuk kutucuk;
            // Neighbours off the board, including negative indexes and rows past a shorter column,
            // are dropped before KutucukBul. Each same-Tur neighbour recurses, so the recursion
            // can go as deep as the group is large.
            foreach (var kom in Komsular(eleman)
                .Where(el =>
                    0 <= el.X && el.X < AnaStackPanel.Children.Count &&
                    0 <= el.Y && el.Y < ((StackPanel)AnaStackPanel.Children[el.X]).Children.Count))
            {
                kutucuk = KutucukBul(kom);
                if (eleman.Tur == kutucuk.Koordinat.Tur)
                    BenzerKomsular(kutucuk.Koordinat);
            }
        }

        private void KoordinatDuzenle()
        {
            StackPanel kolon;
            Kutucuk kutucuk;
            for (int x = 0; x < AnaStackPanel.Children.Count; x++)
            {
                kolon = AnaStackPanel.Children[x] as StackPanel;
                for (int y = 0; y < kolon.Children.Count; y++)
                {
                    kutucuk = (Kutucuk)kolon.Children[y];
                    // Tur is kept and position is taken from the panels; the Koordinat setter also
                    // repaints each tile's background.
                    kutucuk.Koordinat = new Koordinat(x, y, kutucuk.Koordinat.Tur);
                }
            }
        }

        /// <summary>
        /// Bu yığındaki kutucukların komşularını inceleyip, benzer komşu bulunup bulunmadığını bulur.
        /// </summary>
        /// <returns></returns>
        private bool HamleKontrol()
        {
            StackPanel kolon;
            Kutucuk kut;
            Koordinat ana;
            for (int x = 0; x < AnaStackPanel.Children.Count; x++)
            {
                kolon = AnaStackPanel.Children[x] as StackPanel;
                for (int y = 0; y < kolon.Children.Count; y++)
                {
                    ana = KutucukBul(x, y).Koordinat;
                    // Returns at the first tile that has an adjacent same-Tur tile; on an empty
                    // board the loops do nothing and the result is false.
                    foreach (var k in Komsular(ana)
                        .Where(el =>
                        0 <= el.X && el.X < AnaStackPanel.Children.Count &&
                        0 <= el.Y && el.Y < kolon.Children.Count))
                    {
                        kut = KutucukBul(k);
                        if (ana.Tur == kut.Koordinat.Tur)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Bir kutucuğa komşu olan kutucukların listesini üretir.
        /// </summary>
        /// <param name="el">Ele alınan kutucuk.</param>
        /// <returns>Komşular</returns>
        private static Koordinat[] Komsular(Koordinat el)
        {
            // The four edge neighbours, left, right, up and down, with Tur 0. Callers bound-check
            // them and compare Tur with the tile actually found there.
            return new Koordinat[]{
                        new Koordinat(el.X - 1, el.Y, 0),
                        new Koordinat(el.X + 1, el.Y, 0),
                        new Koordinat(el.X, el.Y - 1, 0),
                        new Koordinat(el.X, el.Y + 1, 0)
                    };
        }

        #endregion

        #region Olay İşleyicileri ve Tetikleyiciler

        protected void OnSecimDegisti()
        {
            // Raised only when a handler is attached, with no event data.
            if (SecimDegisti != null)
                SecimDegisti(this, EventArgs.Empty);
        }

        protected void OnKutuSilindi()
        {
            if (KutuSilindi != null)
                KutuSilindi(this, EventArgs.Empty);
        }

        /// <summary>
        /// Butonların üzerine basıldığında nolacağını tanımlar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void kutu_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Kutucuk kutu = (Kutucuk)sender;
            // A click on an already highlighted tile confirms and deletes the group; any other
            // click starts a new selection.
            if (kutu.SeciliMi)
            {
                for (int i = 0; i < _secililer.Count; i++)
                {
                    // Each selected coordinate is resolved to its tile and marked, so that
                    // KutucukSil can find the group by its flag.
                    Kutucuk yeni = KutucukBul(_secililer[i]);
                    yeni.SilinecekMi = true;
                }
                KutucukSil();
                // Renumbering follows the removal, and both happen before the events are raised,
                // so handlers see the board after the move.
                KoordinatDuzenle();
                if (PuanGostergeci == true)
                {
                    PuanLabelPopup.IsOpen = true;
                    // SeciliPuan still holds the group's score here; it is cleared only after the
                    // label text is set and KutuSilindi is raised.
                    PuanLabel.Text = string.Format("+ {0}", SeciliPuan);
                    PuanLabel.Kay();
                }
                // Raised before the selection is cleared, so a handler can still read SeciliKutu
                // and SeciliPuan for the removed group.
                OnKutuSilindi();
                _secililer.Clear();
                SeciliPuan = 0;
                OnSecimDegisti();
            }
            else
            {
                _secililer.Clear();
                // The fill starts from an empty list, so the clicked tile is always its first
                // entry.
                BenzerKomsular(kutu.Koordinat);
                // Clears the highlights of the previous selection before the new group is
                // highlighted.
                TumKutulariSifirla();

                // A single tile cannot be removed, so a group of one is discarded.
                if (_secililer.Count > 1)
                {
                    for (int i = 0; i < _secililer.Count; i++)
                        KutucukBul(_secililer[i]).SeciliMi = true;
                    // For example, a group of 3 scores 9.
                    SeciliPuan = PuanHesapla(_secililer.Count);
                }
                else _secililer.Clear();

                OnSecimDegisti();
            }
        }

        /// <summary>
        /// Bu yiğının boş alanına basıldığı zaman o anki seçimi iptal eder.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AnaStackPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click on a tile reaches here with an element inside the tile as its source, so
            // only a click on the panel itself clears the selection.
            if (e.OriginalSource == AnaStackPanel)
            {
                TumKutulariSifirla();
                _secililer.Clear();
                SeciliPuan = 0;
                OnSecimDegisti();
            }
        }

        /// <summary>
        /// Puan yazısı yukarı doğru kayıp bittiğnde tetik alır ve puan gösterici kutuyu kapatır.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PuanLabel_KaymaTamamlandi(object sender, EventArgs e)
        {
            // Closes the score popup once the label's slide reports that it has finished.
            PuanLabelPopup.IsOpen = false;
        }

        #endregion
    }
}
