/*
 * A single board tile. Its Koordinat carries position and Tur and repaints the background through
 * Yardimci.TurArkaplani. SeciliMi is a dependency property whose change callback runs or pauses
 * the selection animation and shows or hides SecimDortgeni, and SilinecekMi is a plain flag that
 * the grid's delete pass reads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Seym.Properties;

namespace Seym.Kontroller
{
    public partial class Kutucuk : UserControl
    {

        /// <summary>
        /// Oyunda boş alan dönüstürmelerde kullanılsın diye tanımlanmıştır.
        /// </summary>
        private static Kutucuk _bosKutu = new Kutucuk();
        /// <summary>
        /// The grid returns this one instance for every out-of-range lookup, so any state set on it
        /// is shared by all such lookups.
        /// </summary>
        public static Kutucuk BosKutu
        {
            get
            {
                return _bosKutu;
            }
        }

        /// <summary>
        /// Kutucuk seçiliyken gösterilecek efekte ilişkin animasyon.
        /// </summary>
        private Storyboard stBoard;
        #region Değiştiriciler

        /// <summary>
        /// Seçime ilişkin Bağımlılık Özelliği.
        /// </summary>
        public static readonly DependencyProperty SeciliMiProperty = DependencyProperty.Register("SeciliMi",
            typeof(bool), typeof(Kutucuk),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnSeciliMiPropertChanged)));

        private bool _silinecekMi;
        /// <summary>
        /// A plain field, not a dependency property: it changes nothing on screen and is only read
        /// when the grid removes tiles.
        /// </summary>
        public bool SilinecekMi
        {
            get
            {
                return _silinecekMi;
            }
            set
            {
                _silinecekMi = value;
            }
        }
        public bool SeciliMi
        {
            get {
                return (bool)GetValue(SeciliMiProperty);
            }
            set
            {
                SetValue(SeciliMiProperty, value);
            }
        }

        /// <summary>
        /// Konum ve renk bilgilerini barındırır.
        /// </summary>
        private Koordinat _koor;
        public Koordinat Koordinat
        {
            get
            {
                return _koor;
            }
            set
            {
                _koor = value;
                Background = Yardimci.TurArkaplani(_koor.Tur, false);
            }
        }

        #endregion
        public Kutucuk()
        {
            InitializeComponent();
            // FindResource throws if the resource is missing, so the storyboard must be reachable
            // from this control.
            stBoard = (Storyboard)FindResource("SecimAnimasyon");
            // Settings.Default as DataContext lets the control's bindings read application
            // settings.
            DataContext = Settings.Default;
        }

        private static void OnSeciliMiPropertChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Kutucuk p = (Kutucuk)sender;
            if ((bool)e.NewValue)
            {
                // Begin starts the storyboard again from its beginning; on deselect, Pause holds
                // the animation where it is while the rectangle is hidden.
                p.stBoard.Begin();
                p.SecimDortgeni.Visibility = Visibility.Visible;
            }
            else
            {
                p.stBoard.Pause();
                p.SecimDortgeni.Visibility = Visibility.Hidden;
            }
        }
    }
}
