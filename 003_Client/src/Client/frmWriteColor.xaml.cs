/*
 * Color picker window for the ink pen: eight swatch rectangles each hold a solid fill, and
 * clicking one clears the highlight from all swatches, highlights the chosen one with the
 * "bdStyle" resource, stores its fill color and closes the window. When loaded, the window
 * highlights the swatch whose color equals the current WriteColor, falling back to the first
 * swatch. When unloaded, it writes the stored color into the default drawing attributes of the
 * owner's cvInk, so the owner must be a frmSignin.
 */
namespace Client
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for frmWriteColor.xaml
    /// </summary>
    public partial class frmWriteColor : Window
    {
        /// <summary>
        /// Chosen color; it starts as black and changes only when a swatch is clicked, so closing
        /// through imgClose keeps whatever value it held before.
        /// </summary>
        private Color writeColor;

        /// <summary>
        /// Set this after construction and before the window loads to preselect the matching
        /// swatch; read it after closing to get the pick.
        /// </summary>
        public Color WriteColor
        {
            get
            {
                return this.writeColor;
            }
            set
            {
                this.writeColor = value;
            }
        }

        public frmWriteColor()
        {
            writeColor = Colors.Black;
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes without touching writeColor; the unload handler still pushes the unchanged color
        /// to the owner.
        /// </summary>
        private void imgClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each swatch handler follows the same order: clear all highlights, highlight this swatch,
        /// copy its Fill color, then close. The cast requires the Fill to be a SolidColorBrush; any
        /// other brush throws InvalidCastException.
        /// </summary>
        private void rcColor1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearSelection();
            this.rcColor1.Style = (Style)this.FindResource("bdStyle");
            this.writeColor = ((SolidColorBrush)this.rcColor1.Fill).Color;
            this.Close();
        }

        private void rcColor2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearSelection();
            this.rcColor2.Style = (Style)this.FindResource("bdStyle");
            this.writeColor = ((SolidColorBrush)this.rcColor2.Fill).Color;
            this.Close();
        }

        private void rcColor3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearSelection();
            this.rcColor3.Style = (Style)this.FindResource("bdStyle");
            this.writeColor = ((SolidColorBrush)this.rcColor3.Fill).Color;
            this.Close();
        }

        private void rcColor4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearSelection();
            this.rcColor4.Style = (Style)this.FindResource("bdStyle");
            this.writeColor = ((SolidColorBrush)this.rcColor4.Fill).Color;
            this.Close();
        }

        private void rcColor5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearSelection();
            this.rcColor5.Style = (Style)this.FindResource("bdStyle");
            this.writeColor = ((SolidColorBrush)this.rcColor5.Fill).Color;
            this.Close();
        }

        private void rcColor6_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearSelection();
            this.rcColor6.Style = (Style)this.FindResource("bdStyle");
            this.writeColor = ((SolidColorBrush)this.rcColor6.Fill).Color;
            this.Close();
        }

        private void rcColor7_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearSelection();
            this.rcColor7.Style = (Style)this.FindResource("bdStyle");
            this.writeColor = ((SolidColorBrush)this.rcColor7.Fill).Color;
            this.Close();
        }

        private void rcColor8_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ClearSelection();
            this.rcColor8.Style = (Style)this.FindResource("bdStyle");
            this.writeColor = ((SolidColorBrush)this.rcColor8.Fill).Color;
            this.Close();
        }

        /// <summary>
        /// Sets every swatch's Style back to null so that at most one swatch carries the highlight
        /// after a click.
        /// </summary>
        private void ClearSelection()
        {
            this.rcColor1.Style = null;
            this.rcColor2.Style = null;
            this.rcColor3.Style = null;
            this.rcColor4.Style = null;
            this.rcColor5.Style = null;
            this.rcColor6.Style = null;
            this.rcColor7.Style = null;
            this.rcColor8.Style = null;
        }

        /// <summary>
        /// Hands the picked color to the owner's cvInk; Owner is cast to frmSignin, so an owner of
        /// that type must be set before the window is shown.
        /// </summary>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            ((frmSignin)this.Owner).cvInk.DefaultDrawingAttributes.Color = this.writeColor;
        }

        /// <summary>
        /// Checks swatches in order 1 to 8 and highlights only the first whose color equals
        /// writeColor exactly, alpha included; the return after each match keeps later swatches
        /// from being highlighted too.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.writeColor == ((SolidColorBrush)this.rcColor1.Fill).Color)
            {
                this.rcColor1.Style = (Style)this.FindResource("bdStyle");
                return;
            }
            if (this.writeColor == ((SolidColorBrush)this.rcColor2.Fill).Color)
            {
                this.rcColor2.Style = (Style)this.FindResource("bdStyle");
                return;
            }
            if (this.writeColor == ((SolidColorBrush)this.rcColor3.Fill).Color)
            {
                this.rcColor3.Style = (Style)this.FindResource("bdStyle");
                return;
            }
            if (this.writeColor == ((SolidColorBrush)this.rcColor4.Fill).Color)
            {
                this.rcColor4.Style = (Style)this.FindResource("bdStyle");
                return;
            }
            if (this.writeColor == ((SolidColorBrush)this.rcColor5.Fill).Color)
            {
                this.rcColor5.Style = (Style)this.FindResource("bdStyle");
                return;
            }
            if (this.writeColor == ((SolidColorBrush)this.rcColor6.Fill).Color)
            {
                this.rcColor6.Style = (Style)this.FindResource("bdStyle");
                return;
            }
            if (this.writeColor == ((SolidColorBrush)this.rcColor7.Fill).Color)
            {
                this.rcColor7.Style = (Style)this.FindResource("bdStyle");
                return;
            }
            if (this.writeColor == ((SolidColorBrush)this.rcColor8.Fill).Color)
            {
                this.rcColor8.Style = (Style)this.FindResource("bdStyle");
                return;
            }
            // No swatch matched, for example when WriteColor was set to a color none of the
            // swatches has: the first swatch is highlighted, but writeColor itself is left
            // unchanged.
            this.rcColor1.Style = (Style)this.FindResource("bdStyle");
        }
    }
}
