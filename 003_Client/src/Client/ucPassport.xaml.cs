/*
 * User control that edits one passport layout: its name, overall size, whether a photo is used,
 * and the photo's size and position. DoGetPassport copies a stored record into the editors and
 * DoSavePassport writes the editors back into an existing record, each through a
 * PassportDataAccess that is disposed afterwards. DoDrawPhoto renders a placeholder photo from the
 * editor values, and editor changes are reported to ancestors through the bubbling DataChanged
 * routed event.
 */
namespace Client
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Interaction logic for ucPassport.xaml
    /// </summary>
    public partial class ucPassport : UserControl
    {
        /// <summary>
        /// Registered once in the static constructor with bubbling routing, so handlers on any
        /// ancestor element can listen for changes in this control.
        /// </summary>
        public static readonly RoutedEvent DataChangedEvent;

        static ucPassport()
        {
            DataChangedEvent = System.Windows.EventManager.RegisterRoutedEvent("DataChanged", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucPassport));
        }

        public ucPassport()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// CLR wrapper over the routed event; subscribing here is the same as calling AddHandler
        /// with DataChangedEvent.
        /// </summary>
        public event RoutedEventHandler DataChanged
        {
            add
            {
                AddHandler(DataChangedEvent, value);
            }
            remove
            {
                RemoveHandler(DataChangedEvent, value);
            }
        }

        /// <summary>
        /// Turns an editor value change into a DataChanged event raised from this control, carrying
        /// no detail of which field changed.
        /// </summary>
        private void OnEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            RoutedEventArgs args = new RoutedEventArgs(DataChangedEvent);
            base.RaiseEvent(args);
        }

        /// <summary>
        /// Fills the editors only when Read returns a record; for an unknown ID the editors keep
        /// their previous values. The finally block disposes the data access object even if Load or
        /// Read throws.
        /// </summary>
        public void DoGetPassport(int PassportID)
        {
            PassportDataAccess passport = new PassportDataAccess();
            try
            {
                passport.Load(PassportID);
                if (passport.Read())
                {
                    this.txtPassportName.Text = passport.PassportName;
                    this.sptWidth.Value = (decimal)passport.PassportWidth;
                    this.sptHeight.Value = (decimal)passport.PassportHeight;
                    this.chkPhoto.IsChecked = new bool?(passport.UsePhoto);
                    this.sptPhotoWidth.Value = (decimal)passport.PhotoWidth;
                    this.sptPhotoHeight.Value = (decimal)passport.PhotoHeight;
                    this.sptPhotoLeft.Value = (decimal)passport.PhotoLeft;
                    this.sptPhotoTop.Value = (decimal)passport.PhotoTop;
                }
            }
            finally
            {
                passport.Dispose();
            }
            passport = null;
        }

        /// <summary>
        /// Updates only an existing record: Load and Read must find templateID, otherwise nothing
        /// is saved and no error is reported. chkPhoto must not be indeterminate, since
        /// IsChecked.Value needs a non-null value.
        /// </summary>
        public void DoSavePassport(int templateID)
        {
            PassportDataAccess passport = new PassportDataAccess();
            try
            {
                passport.Load(templateID);
                if (passport.Read())
                {
                    passport.PassportName = this.txtPassportName.Text;
                    passport.PassportWidth = (double)this.sptWidth.Value;
                    passport.PassportHeight = (double)this.sptHeight.Value;
                    passport.UsePhoto = this.chkPhoto.IsChecked.Value;
                    passport.PhotoWidth = (double)this.sptPhotoWidth.Value;
                    passport.PhotoHeight = (double)this.sptPhotoHeight.Value;
                    passport.PhotoLeft = (double)this.sptPhotoLeft.Value;
                    passport.PhotoTop = (double)this.sptPhotoTop.Value;
                    passport.Save();
                }
            }
            finally
            {
                passport.Dispose();
            }
            passport = null;
        }

        /// <summary>
        /// Returns an empty DrawingVisual when the photo box is unchecked; otherwise draws
        /// Photo.png into a rectangle whose editor values, plus the offsets for left and top, are
        /// divided by App.MMperPixel. For example, PhotoLeft 10, offset 5 and MMperPixel 0.25 give
        /// x = 60.
        /// </summary>
        public DrawingVisual DoDrawPhoto(double dblOffsetX = 0, double dblOffsetY = 0)
        {
            DrawingVisual drawingVisual = new DrawingVisual();
            if (this.chkPhoto.IsChecked.Value)
            {
                using (DrawingContext drawingContext = drawingVisual.RenderOpen())
                {
                    drawingContext.DrawImage(new BitmapImage(new Uri("Photo.png", UriKind.RelativeOrAbsolute)), new System.Windows.Rect(((double)this.sptPhotoLeft.Value + dblOffsetX) / App.MMperPixel, ((double)this.sptPhotoTop.Value + dblOffsetY) / App.MMperPixel, (double)this.sptPhotoWidth.Value / App.MMperPixel, (double)this.sptPhotoHeight.Value / App.MMperPixel));
                }
            }
            return drawingVisual;
        }
    }
}
