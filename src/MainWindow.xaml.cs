/*
 * Runs one game of clearing coloured boxes in a window. The box grid control KutuTutucu reports
 * selections and removals, and the handlers turn them into a total score, a largest-group record
 * and a count of boxes left per colour. When no move remains, a name prompt opens, and saving
 * leads to the rankings popup. Settings.Default is read at startup and saved after size, option
 * and name changes, so these survive a restart. IlkDurum resets the game, and it runs after a size
 * change, applied options or a new-game command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Seym.Kontroller;
using Seym.Properties;
using System.Threading;
using System.Diagnostics;
using System.IO;

namespace Seym
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Fields
        /// <summary>
        /// Largest SeciliKutu removed in one move this game; removals of 3, 7 and 4 boxes leave it
        /// at 7.
        /// </summary>
        int _kombo = 0;
        private int _puan = 0;
        /// <summary>
        /// Index into Boyut.Boyutlar, also used as the Buyukluk combo index and as the Tag of the
        /// size toggle buttons.
        /// </summary>
        byte _seciliBuyukluk;
        Settings _ayarlar;
        /// <summary>
        /// Deferred query that only runs when enumerated; its filter reads Buyukluk.SelectedIndex
        /// and RenkSayisi at that moment, not when the query is built.
        /// </summary>
        IEnumerable<SiralamaOgesi> _siralamalar;
        /// <summary>
        /// The language dictionary currently merged into the window's resources; DilAyarla replaces
        /// it.
        /// </summary>
        ResourceDictionary _langRes;
        #endregion

        #region Constructor & Init
        public MainWindow()
        {
            this._ayarlar = Settings.Default;

            // Must follow loading _ayarlar and come before the loop below, which reads size labels
            // from _langRes.
            DilAyarla();
            InitializeComponent();

            // Size i gets toggle child 2 - i, so size 0 is child 2 and size 2 is child 0; the Tag
            // is stored as a boxed byte, which BoyutDegistir_Click unboxes.
            for (byte i = 0; i < Boyut.Boyutlar.Length; ++i)
            {
                //Yeni oyun boyut seçimini hazırla
                Buyukluk.Items.Add(_langRes[Boyut.Boyutlar[i].Etiket]);
                ((ToggleButton)BoyutDegistirPanel.Children[2 - i]).Tag = i;

                if (_ayarlar.SeciliBoyut == i)
                    ((ToggleButton)BoyutDegistirPanel.Children[2 - i]).IsChecked = true;
            }
            _seciliBuyukluk = _ayarlar.SeciliBoyut;
            OyuncuAdi.Text = _ayarlar.OyuncuAdi;
            // Starts empty until a ranking criterion selection fills the list.
            SiralamaListesi.ItemsSource = new List<SiralamaOgesi>();
            KutuTutucu.KutucukCesitSayisi = _ayarlar.RenkSayisi;
            KutuTutucu.KutucukBoyutu = _ayarlar.KutucukBoyutu;
            KutuTutucu.KutucukBosluk = _ayarlar.KutucukBosluk;

            SiralamalariYukle();
            // Also sets Buyukluk.SelectedIndex, which the ranking filter reads later.
            IlkDurum();
        }
        #endregion

        #region Uygulama Methodları
        /// <summary>
        /// Restores score and combo to zero and pushes the saved colour count, size and undo
        /// penalty into the grid.
        /// </summary>
        private void IlkDurum()
        {
            KutuTutucu.KutucukCesitSayisi = _ayarlar.RenkSayisi;
            KutuTutucu.Buyukluk = Boyut.Boyutlar[_seciliBuyukluk];
            KutuTutucu.GeriAlmaCezasi = _ayarlar.GeriAlmaCezasi;
            _puan = 0;
            _kombo = 0;
            ToplamPuan.Text = "0";
            SeciliKutu.Text = SeciliPuan.Text = "";
            Buyukluk.SelectedIndex = _seciliBuyukluk;
            AltPanelHazirla();
        }

        /// <summary>
        /// Rebuilds the counters because the colour count may have changed since the last game.
        /// </summary>
        private void AltPanelHazirla()
        {
            AltBilgi.Children.Clear();
            TextBlock tb;
            // Colours are numbered from 1 to RenkSayisi, and colour i is shown by child i - 1.
            // RenkSayaclariGuncelle relies on this same mapping.
            for (byte i = 1; i <= _ayarlar.RenkSayisi; ++i)
            {
                tb = new TextBlock();
                tb.Width = 20;
                tb.Height = 20;
                tb.Background = Yardimci.TurArkaplani(i, true);
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.Margin = new Thickness(3);
                tb.Padding = new Thickness(0, 2, 0, 2);
                tb.TextAlignment = TextAlignment.Center;
                tb.FontSize = 11.0;
                AltBilgi.Children.Add(tb);
            }
            ((TextBlock)AltBilgi.Children[0]).Margin = new Thickness(12, 3, 3, 3);
            RenkSayaclariGuncelle();
        }

        /// <summary>
        /// On first run an empty OyunDili is filled from the thread culture: "tr" stays, and any
        /// other code, e.g. "de", becomes "en", then it is saved. The old dictionary is removed
        /// before the new one is added, so repeated language changes don't pile up.
        /// </summary>
        private void DilAyarla()
        {
            if (_ayarlar.OyunDili == "")
            {
                string dil = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
                _ayarlar.OyunDili = dil == "tr" ? "tr" : "en";
                _ayarlar.Save();
            }

            this.Resources.MergedDictionaries.Remove(_langRes);
            _langRes = new ResourceDictionary();
            // Builds a relative name such as "StringResources.en.xaml".
            _langRes.Source = new Uri(String.Format("StringResources.{0}.xaml", _ayarlar.OyunDili), UriKind.Relative);
            this.Resources.MergedDictionaries.Add(_langRes);
        }

        /// <summary>
        /// KutuTutucu.RenkSayisi is indexed by colour number 1..RenkSayisi; this needs
        /// AltPanelHazirla to have built that many children first.
        /// </summary>
        private void RenkSayaclariGuncelle()
        {
            for (byte i = 1; i <= _ayarlar.RenkSayisi; ++i)
                ((TextBlock)AltBilgi.Children[i - 1]).Text = KutuTutucu.RenkSayisi[i].ToString();
        }
        #endregion

        #region Dosya Methodlari
        private void SiralamalariYukle()
        {
            // Parsing happens on enumeration, so a missing element or an unparsable number throws
            // where the list is read, not here. An entry with boyut "1" and renk "5" matches only
            // when size index 1 and five colours are selected.
            _siralamalar = from s in Yardimci.SiralamaDosyasi.Elements("siralama")
                           where s.Attribute("boyut").Value == Buyukluk.SelectedIndex.ToString() && s.Attribute("renk").Value == _ayarlar.RenkSayisi.ToString()
                           select new SiralamaOgesi
                           {
                               Ad = s.Element("ad").Value,
                               Puan = Int32.Parse(s.Element("puan").Value),
                               KalanKutu = Int32.Parse(s.Element("kalan").Value),
                               Boyut = Byte.Parse(s.Attribute("boyut").Value),
                               RenkSayisi = Byte.Parse(s.Attribute("renk").Value),
                               Tarih = DateTime.Parse(s.Element("tarih").Value),
                               Kombo = Int32.Parse(s.Element("kombo").Value)
                           };
            // Shows the colour count that the rankings are filtered by.
            RenkSayisiGoster.Text = _ayarlar.RenkSayisi.ToString();
        }
        #endregion

        #region Aşırı Pencereleri Methodları
        private void SecenekleriYukle()
        {
            // RenkSayisiSec must hold byte items, since Uygula_Click unboxes its SelectedItem as a
            // byte.
            RenkSayisiSec.SelectedItem = _ayarlar.RenkSayisi;
            TemaSec.SelectedItem = _ayarlar.SeciliTema;
            GeriAlmaCezasi.IsChecked = _ayarlar.GeriAlmaCezasi;
            // Index 0 is Turkish and 1 English, the same mapping Uygula_Click uses.
            DilSec.SelectedIndex = _ayarlar.OyunDili == "tr" ? 0 : 1;
        }
        /// <summary>
        /// All three popup methods share one Overlay, so closing any popup collapses it.
        /// </summary>
        private void SiralamaPenceresi(bool ac)
        {
            if (ac)
            {
                SiralamalarPopup.IsOpen = true;
                Overlay.Visibility = Visibility.Visible;
                // Rebuilds the query so it uses the current colour count.
                SiralamalariYukle();
            }
            else
            {
                SiralamalarPopup.IsOpen = false;
                Overlay.Visibility = Visibility.Collapsed;
            }
        }
        private void AdSorPenceresi(bool ac)
        {
            if (ac)
            {
                AdSorPopup.IsOpen = true;
                Overlay.Visibility = Visibility.Visible;
                // Focus here lets Return in OyuncuAdi_KeyUp save at once.
                OyuncuAdi.Focus();
            }
            else
            {
                AdSorPopup.IsOpen = false;
                Overlay.Visibility = Visibility.Collapsed;
            }
        }
        private void SeceneklerPenceresi(bool ac)
        {
            if (ac)
            {
                SeceneklerPopup.IsOpen = true;
                Overlay.Visibility = Visibility.Visible;
                SecenekleriYukle();
            }
            else
            {
                SeceneklerPopup.IsOpen = false;
                Overlay.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region Event metodları
        /// <summary>
        /// A SeciliKutu of 0 means nothing is selected and clears both texts; otherwise 4 boxes
        /// worth 12 show "+12" and "(4 " followed by the localized word and ")".
        /// </summary>
        private void KutuTutucu_SecimDegisti(object sender, EventArgs e)
        {
            //Seçili kutu bilgisini formatlı göster
            if (KutuTutucu.SeciliKutu == 0)
                SeciliPuan.Text = SeciliKutu.Text = "";
            else
            {
                SeciliPuan.Text = String.Format("+{0}", KutuTutucu.SeciliPuan);
                SeciliKutu.Text = String.Format("({0} {1})", KutuTutucu.SeciliKutu, _langRes["kutular"]);
            }
        }

        private void KutuTutucu_KutuSilindi(object sender, EventArgs e)
        {
            // Reads the selection values, so they must still describe the removed group when this
            // event fires.
            Puan += KutuTutucu.SeciliPuan;
            if (KutuTutucu.SeciliKutu > _kombo)
                _kombo = KutuTutucu.SeciliKutu;
            ToplamPuan.Text = Puan.ToString();
            RenkSayaclariGuncelle();

            // With no move left the game is over, and the name prompt opens to record the score.
            if (!KutuTutucu.HamleKaldiMi)
                AdSorPenceresi(true);
        }
        #endregion

        #region Toggle Butonlar
        private void BoyutDegistir_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton b = (ToggleButton)sender;
            //ToggleButon'lar için Unchecked durumu göz ardı edilir. :-)
            if (b.IsChecked.Value)
            {
                // A click mid-game saves the new size and starts a new board, discarding the
                // current one.
                _seciliBuyukluk = (byte)b.Tag;
                _ayarlar.SeciliBoyut = (byte)b.Tag;
                _ayarlar.Save();
                IlkDurum();
            }
            // Only the current size's button stays checked, also after a click that unchecked it.
            foreach (ToggleButton t in BoyutDegistirPanel.Children)
                t.IsChecked = (byte)t.Tag == _seciliBuyukluk;
        }
        #endregion

        #region Siralama Pencere Methodlari
        private void Siralamalar_Click(object sender, RoutedEventArgs e)
        {
            SiralamaPenceresi(true);
            SiralamaListesi.Focus();
        }
        private void PuanKaydet_Click(object sender, RoutedEventArgs e)
        {
            // Records remaining boxes, combo and colour count alongside the score and size.
            SiralamaOgesi yeniDeger = SiralamaOgesi.YeniSiralama(OyuncuAdi.Text, _seciliBuyukluk, Puan, KutuTutucu.KutuSayisi, _kombo, _ayarlar.RenkSayisi);

            // Remembers the name so the prompt is pre-filled next time.
            _ayarlar.OyuncuAdi = OyuncuAdi.Text;
            _ayarlar.Save();

            AdSorPenceresi(false);
            SiralamaPenceresi(true);
            // Going through -1 makes WPF raise SelectionChanged even when the size is unchanged,
            // so the list refreshes; Kriterler_SelectionChanged ignores the -1 step.
            Buyukluk.SelectedIndex = -1;
            Buyukluk.SelectedIndex = _seciliBuyukluk;
            ((Storyboard)FindResource("Vurgu")).Begin();
        }
        private void SiralamaPopupKapat_Click(object sender, RoutedEventArgs e)
        {
            SiralamaPenceresi(false);
        }
        private void Kriterler_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The -1 selection used to force a refresh carries no size to filter by.
            if (Buyukluk.SelectedIndex == -1)
                return;

            // Incremented inside select, which runs after sorting, so the shown rows are ranked 1
            // to 9 in order.
            Int32 i = 1;

            List<SiralamaSatiri> items = new List<SiralamaSatiri>();
            switch (Kriter.SelectedIndex)
            {
                case 0:
                    items = (from s in _siralamalar
                             orderby s.Puan descending
                             select new SiralamaSatiri(i++, s.Ad, s.Puan, s.Tarih)).Take(9).ToList();
                    SiralamaKriteriBaslik.Text = (String)_langRes["Puan"];
                    break;
                case 1:
                    items = (from s in _siralamalar
                             orderby s.Kombo descending
                             select new SiralamaSatiri(i++, s.Ad, s.Kombo, s.Tarih)).Take(9).ToList();
                    SiralamaKriteriBaslik.Text = (String)_langRes["Kombo"]; 
                    break;
                // Orders by fewest boxes left first.
                case 2:
                    items = (from s in _siralamalar
                             orderby s.KalanKutu ascending
                             select new SiralamaSatiri(i++, s.Ad, s.KalanKutu, s.Tarih)).Take(9).ToList();
                    SiralamaKriteriBaslik.Text = (String)_langRes["Kalan Kutu"]; 
                    break;
            }
            // An unknown criterion index leaves this list empty.
            SiralamaListesi.ItemsSource = items;
            if (items.Count > 0)
                SiralamaListesi.SelectedIndex =  items.IndexOf(items.OrderByDescending(s => s.Tarih).First());
            SiralamaListesi.Focus();
        }
        private void OyuncuAdi_KeyUp(object sender, KeyEventArgs e)
        {
            // PuanKaydet_Click ignores its arguments, so passing nulls is enough.
            if (e.Key == Key.Return) PuanKaydet_Click(null, null);
        }
        #endregion

        #region CommandBinding'ler ve Public Props
        private void PropertiesCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SeceneklerPenceresi(true);
        }

        public int Puan
        {
            get { return this._puan; }
            // Clamps at zero, e.g. a score of 5 minus an undo penalty of 8 gives 0, not -3.
            set { this._puan = (value > 0) ? value : 0; }
        }

        private void UndoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The returned penalty is subtracted through Puan, so the total can't go below zero.
            int geriAlmaCezasi = KutuTutucu.HamleGeriAl();
            if (geriAlmaCezasi != 0)
            {
                Puan -= geriAlmaCezasi;
                ToplamPuan.Text = Puan.ToString();
                RenkSayaclariGuncelle();
            }
        }

        #endregion

        #region Aşırı Pencere Butonları
        private void SiralamaTemizle_Click(object sender, RoutedEventArgs e)
        {
            File.Delete(Yardimci.SiralamaDosyasiYolu);
            // Clears the visible list at once.
            SiralamaListesi.ItemsSource = null;
            // The query would still read the deleted document, so it is rebuilt on the new empty
            // file.
            SiralamalariYukle();
        }
        /// <summary>
        /// Stops the highlight that began after a score was saved, then resets the game.
        /// </summary>
        private void NewGameCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ((Storyboard)FindResource("Vurgu")).Stop();
            IlkDurum();
        }
        private void Vazgec_Click(object sender, RoutedEventArgs e)
        {
            SeceneklerPenceresi(false);
        }
        private void Uygula_Click(object sender, RoutedEventArgs e)
        {
            _ayarlar.SeciliTema = (String)TemaSec.SelectedItem;
            // Unboxes the selected item, so it must be a byte.
            _ayarlar.RenkSayisi = (byte)RenkSayisiSec.SelectedItem;
            _ayarlar.GeriAlmaCezasi = GeriAlmaCezasi.IsChecked.Value;
            _ayarlar.OyunDili = DilSec.SelectedIndex == 0 ? "tr" : "en";
            _ayarlar.Save();
            // Reloads _langRes before the loop below reads the new labels.
            DilAyarla();
            // The size names were added as texts, so they are replaced with the new language's.
            for (byte i = 0; i < Boyut.Boyutlar.Length; ++i)
                Buyukluk.Items[i] = _langRes[Boyut.Boyutlar[i].Etiket];
            // Restarts with the new colour count and penalty, rebuilding the per-colour counters.
            IlkDurum();
            SeceneklerPenceresi(false);
        }
        #endregion

        #region Hyperlink

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Hands the web address to the shell, which opens it in the default browser.
            Process.Start("http://www.author-site.example");
        }
        #endregion
    }
}
