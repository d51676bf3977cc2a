/*
 * Holds part of the main window's state: two static routed commands, flags for capture and
 * initialization, cached icon images, resource and video paths, and five dispatcher timers.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using System.Windows.Media;
using WebcamCap;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using System.Windows.Ink;
using System.Windows.Media.Effects;
using System.Drawing;
using System.Windows.Forms;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using System.Data.SQLite;
using Brush = System.Windows.Media.Brush;
using MessageBox = System.Windows.MessageBox;

namespace Client
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Defaults to DateTime.MinValue until first assigned.
        /// </summary>
        private DateTime lastSaveTime;
        #region _Commands 
        /// <summary>
        /// Static, so all window instances share one command object; a RoutedCommand runs nothing
        /// itself and only routes to a matching CommandBinding.
        /// </summary>
        public static RoutedCommand StartCmd = new RoutedCommand();
        public static RoutedCommand SaveCmd = new RoutedCommand();
        #endregion
        #region _Variable
        /// <summary>
        /// Starts false, so the window begins in the not-capturing state.
        /// </summary>
        private bool isCapturing = false;
        /// <summary>
        /// The icon fields stay null until loaded.
        /// </summary>
        private BitmapImage captureIcon = null;
        private BitmapImage recaptureIcon = null;
        private BitmapImage writeColorIcon = null;
        private BitmapImage rewriteIcon = null;
        private BitmapImage saveIcon = null;
        private BitmapImage queryIcon = null;
        private BitmapImage backIcon = null;
        private BitmapImage frameIcon = null;
        private BitmapImage maskIcon = null;
        private BitmapImage queryButtonPicture = null;
        private string resourcesDirectory;
        private string videoFile;
        private bool isInitialized = false;
        /// <summary>
        /// Created but not started; a DispatcherTimer raises Tick on the dispatcher thread, so its
        /// handlers may touch controls directly.
        /// </summary>
        private DispatcherTimer dtWebcam = new DispatcherTimer();
        private DispatcherTimer clockTimer = new DispatcherTimer();
        private DispatcherTimer dtBackVideo = new DispatcherTimer();
        /// <summary>
        /// Unlike the three timers above, these two stay null until assigned.
        /// </summary>
        private DispatcherTimer timer;
        private DispatcherTimer heartbeatTimer;
        #endregion
    }
}
