/*
 * Wraps a text block that plays the "Kay" storyboard on request and reports when the animation
 * finishes through the KaymaTamamlandi event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Seym.Kontroller
{
    public partial class KayanTextBlock : UserControl
    {
        public event EventHandler KaymaTamamlandi;

        public string Text
        {
            get { return textBlock.Text; }
            set { textBlock.Text = value; }
        }

        public KayanTextBlock()
        {
            InitializeComponent();
        }

        public void Kay()
        {
            // FindResource throws if no resource keyed "Kay" is reachable from this control.
            Storyboard storyboard = (Storyboard)FindResource("Kay");
            storyboard.Begin(this);
        }

        protected void OnKaymaTamamlandi()
        {
            // With no subscribers the event is null and nothing is raised.
            if (KaymaTamamlandi != null) KaymaTamamlandi(this, EventArgs.Empty);
        }

        /// <summary>
        /// Relays the thickness animation's Completed event to subscribers of KaymaTamamlandi.
        /// </summary>
        private void ThicknessAnimationUsingKeyFrames_Completed(object sender, EventArgs e)
        {
            OnKaymaTamamlandi();
        }
    }
}
