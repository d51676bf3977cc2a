/*
 * Looks up named elements of the window's XAML, stores each one in a field and attaches this
 * window's event handlers to them, so that the rest of the partial MainWindow class can use the
 * fields and react to user input. ConnectComponents drives the whole process. It calls small
 * generic helpers that each wrap FindName and subscribe one kind of event: item clicks, edit value
 * changes, selected index changes, colour changes or button clicks. A helper subscribes only when
 * an element with the expected name and type exists. The fields set here are state shared with the
 * other parts of MainWindow, where the named handlers are defined. Because every lookup is by XAML
 * name, ConnectComponents has to run after the XAML is loaded and before any code reads these
 * fields.
 */
using System.Printing;
using System.ServiceModel;
using System.Data;                  // ADO.NET
using System.Data.SQLite;           // SQLite
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Data;
using DevExpress.Data.Browsing;
using WebcamCap;             // 웹캠
using Microsoft.Win32;       // File Open Dialog
using System.IO;
using System.Windows.Resources;

namespace Client
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Base of every lookup below. The as-cast means that a missing name and an element of
        /// another type both give null instead of throwing. The class constraint on T is what
        /// allows the as operator here.
        /// </summary>
        private T Find<T>(string name) where T : class
        {
            // FindName searches the window's XAML namescope, so only elements declared with that
            // exact name are found.
            return FindName(name) as T;
        }

        /// <summary>
        /// Resolves a bar item and subscribes the handler to its ItemClick event. For example, if
        /// "bFileNew" were renamed in the XAML, the lookup returns null, no handler is attached and
        /// bFileNew stays null without any exception.
        /// </summary>
        private T FindBarItem<T>(string name, ItemClickEventHandler handler) where T : BarItem
        {
            T item = Find<T>(name);
            // This check is what lets a missing element pass silently. The same guard appears in
            // each helper below.
            if (item != null)
                item.ItemClick += handler;
            // The item is returned even when it is null, so callers always get a value to assign
            // to their field.
            return item;
        }

        /// <summary>
        /// Same pattern for DevExpress editors. The handler goes on EditValueChanged, which
        /// BaseEdit raises when the editor's value changes. Different call sites pass different
        /// handlers for the same editor type, so the handler chosen at each call decides what a
        /// change means.
        /// </summary>
        private T FindEdit<T>(string name, EditValueChangedEventHandler handler) where T : BaseEdit
        {
            T edit = Find<T>(name);
            if (edit != null)
                edit.EditValueChanged += handler;
            return edit;
        }

        /// <summary>
        /// For lookup editors the handler goes on SelectedIndexChanged instead of EditValueChanged,
        /// so it reacts when another list entry is chosen. Both ComboBoxEdit and FontEdit are
        /// passed here as T, so both are treated as LookUpEditBase.
        /// </summary>
        private T FindLookUp<T>(string name, RoutedEventHandler handler) where T : LookUpEditBase
        {
            T edit = Find<T>(name);
            if (edit != null)
                edit.SelectedIndexChanged += handler;
            return edit;
        }

        /// <summary>
        /// Colour pickers report through ColorChanged, which takes a RoutedEventHandler, the same
        /// delegate type that the lookup and button helpers use.
        /// </summary>
        private PopupColorEdit FindColor(string name, RoutedEventHandler handler)
        {
            PopupColorEdit edit = Find<PopupColorEdit>(name);
            if (edit != null)
                edit.ColorChanged += handler;
            return edit;
        }

        /// <summary>
        /// The WPF Button is written with its full namespace. Its Click event gets the handler only
        /// when the element exists and is a Button.
        /// </summary>
        private System.Windows.Controls.Button FindButton(string name, RoutedEventHandler handler)
        {
            System.Windows.Controls.Button button = Find<System.Windows.Controls.Button>(name);
            if (button != null)
                button.Click += handler;
            return button;
        }

        /// <summary>
        /// Every SpinEdit looked up in ConnectComponents goes through this helper, so all numeric
        /// spinners share the single handler OnOptionEditValueChanged. A spinner that needs a
        /// reaction of its own has to be wired with FindEdit directly.
        /// </summary>
        private SpinEdit FindSpin(string name)
        {
            return FindEdit<SpinEdit>(name, OnOptionEditValueChanged);
        }

        /// <summary>
        /// Check boxes fetched through this helper share OnSettingEditValueChanged. Other check
        /// boxes, such as chkWebcamEnabled or chkField1, are wired through FindEdit with a handler
        /// of their own.
        /// </summary>
        private CheckEdit FindSetting(string name)
        {
            return FindEdit<CheckEdit>(name, OnSettingEditValueChanged);
        }

        /// <summary>
        /// Each statement pairs a field with the XAML element of the same name. Renaming an element
        /// in the XAML leaves its field null without any error, because FindName returns null and
        /// every helper then skips the subscription. Order inside this method matters only where a
        /// statement reads a field assigned just before it, as the null checks on videoPlayer,
        /// cmbTimeFontSize, optQueryInput and optFreeInput do.
        /// </summary>
        private void ConnectComponents()
        {
            // Window lifetime events are attached first. They do not depend on any FindName
            // result, so they are hooked even if every later lookup fails.
            Loaded += OnWindowLoaded;
            Closing += OnWindowClosing;
            // OnWindowClosed runs on the Unloaded event, which WPF raises when the window is
            // removed from the element tree.
            Unloaded += OnWindowClosed;

            // Main menu, toolbar and status bar. Items that need a click reaction go through
            // FindBarItem. Items fetched with plain Find get no click handler from this method.
            barManager = Find<BarManager>("barManager");
            bFileNew = FindBarItem<BarButtonItem>("bFileNew", OnNewProjectClick);
            bFileOpen = FindBarItem<BarButtonItem>("bFileOpen", OnOpenProjectClick);
            bFileSave = FindBarItem<BarButtonItem>("bFileSave", OnSaveProjectClick);
            bFileStart = FindBarItem<BarButtonItem>("bFileStart", OnStartCaptureClick);
            bFileSamples = FindBarItem<BarButtonItem>("bFileSamples", OnShowSamplesClick);
            bFileExit = FindBarItem<BarButtonItem>("bFileExit", OnExitClick);
            bPassportTemplate = FindBarItem<BarCheckItem>("bPassportTemplate", OnPassportClick);
            // bPassportPrint is looked up without a handler, unlike bPassportTemplate just above,
            // so this method subscribes nothing to its clicks.
            bPassportPrint = Find<BarCheckItem>("bPassportPrint");
            bToolsOptions = FindBarItem<BarButtonItem>("bToolsOptions", OnOptionsClick);
            bHelpContents = FindBarItem<BarButtonItem>("bHelpContents", OnSupportClick);
            bHelpPurchase = FindBarItem<BarButtonItem>("bHelpPurchase", OnOpenFolderClick);
            bHelpWeb = FindBarItem<BarButtonItem>("bHelpWeb", OnVisitWebsiteClick);
            bHelpAbout = FindBarItem<BarButtonItem>("bHelpAbout", OnAboutClick);
            // The three context menu items are only stored; no ItemClick handler is attached to
            // them here.
            ContextMenuButtonItemCut = Find<BarButtonItem>("ContextMenuButtonItemCut");
            ContextMenuButtonItemCopy = Find<BarButtonItem>("ContextMenuButtonItemCopy");
            ContextMenuButtonItemPaste = Find<BarButtonItem>("ContextMenuButtonItemPaste");
            bStatusPromptIcon = Find<BarStaticItem>("bStatusPromptIcon");
            bStatusGeneral = Find<BarStaticItem>("bStatusGeneral");
            bScaleSlider = Find<BarEditItem>("bScaleSlider");
            bZoomPercent = Find<BarStaticItem>("bZoomPercent");
            // The status bar link and the Help menu's web item share OnVisitWebsiteClick, so both
            // run the same code. A change to one therefore affects the other.
            bSiteLink = FindBarItem<BarStaticItem>("bSiteLink", OnVisitWebsiteClick);
            bsFile = Find<BarSubItem>("bsFile");
            bsPassport = Find<BarSubItem>("bsPassport");
            bsTools = Find<BarSubItem>("bsTools");
            bsHelp = Find<BarSubItem>("bsHelp");
            MainMenu = Find<Bar>("MainMenu");
            toolBar = Find<Bar>("toolBar");
            barStatus = Find<Bar>("barStatus");

            // Docking layout and the preview area: the scroll viewer, the background canvas and
            // image, the video element, the webcam control, the overlay images and the time label.
            dockLayoutManager = Find<DevExpress.Xpf.Docking.DockLayoutManager>("dockLayoutManager");
            panPreview = Find<DevExpress.Xpf.Docking.LayoutPanel>("panPreview");
            svwImage = Find<ScrollViewer>("svwImage");
            cvBack = Find<Canvas>("cvBack");
            imgBack = Find<System.Windows.Controls.Image>("imgBack");
            videoPlayer = Find<MediaElement>("videoPlayer");
            // MediaEnded is subscribed directly because none of the helpers cover a plain
            // MediaElement. The null check takes the place of the guard the helpers would apply.
            if (videoPlayer != null)
                videoPlayer.MediaEnded += RewindVideo;
            // CapPlayer is from the WebcamCap namespace. It is only looked up here, with no event
            // subscribed.
            webcam = Find<CapPlayer>("webcam");
            imgPhotoFrame = Find<System.Windows.Controls.Image>("imgPhotoFrame");
            imgPassportPhoto = Find<System.Windows.Controls.Image>("imgPassportPhoto");
            lblTime = Find<TextBlock>("lblTime");

            // Ten header and field pairs shown on the preview. The suffixes 1 to 10 match the
            // suffixes of the per-field settings wired in the field panel further down.
            tbHeader1 = Find<TextBlock>("tbHeader1");
            txtField1 = Find<TextEdit>("txtField1");
            tbHeader2 = Find<TextBlock>("tbHeader2");
            txtField2 = Find<TextEdit>("txtField2");
            tbHeader3 = Find<TextBlock>("tbHeader3");
            txtField3 = Find<TextEdit>("txtField3");
            tbHeader4 = Find<TextBlock>("tbHeader4");
            txtField4 = Find<TextEdit>("txtField4");
            tbHeader5 = Find<TextBlock>("tbHeader5");
            txtField5 = Find<TextEdit>("txtField5");
            tbHeader6 = Find<TextBlock>("tbHeader6");
            txtField6 = Find<TextEdit>("txtField6");
            tbHeader7 = Find<TextBlock>("tbHeader7");
            txtField7 = Find<TextEdit>("txtField7");
            tbHeader8 = Find<TextBlock>("tbHeader8");
            txtField8 = Find<TextEdit>("txtField8");
            tbHeader9 = Find<TextBlock>("tbHeader9");
            txtField9 = Find<TextEdit>("txtField9");
            tbHeader10 = Find<TextBlock>("tbHeader10");
            txtField10 = Find<TextEdit>("txtField10");

            // Images that are placed as on-screen buttons. They are stored without any event
            // attached here.
            imgCaptureButton = Find<System.Windows.Controls.Image>("imgCaptureButton");
            imgRecaptureButton = Find<System.Windows.Controls.Image>("imgRecaptureButton");
            imgWriteColorButton = Find<System.Windows.Controls.Image>("imgWriteColorButton");
            imgRewriteButton = Find<System.Windows.Controls.Image>("imgRewriteButton");
            imgSaveButton = Find<System.Windows.Controls.Image>("imgSaveButton");
            imgQueryButton = Find<System.Windows.Controls.Image>("imgQueryButton");
            // A transform, not a control, is also found by name. Find<T> only needs T to be a
            // class, so any named object in the namescope can be fetched.
            imageScale = Find<ScaleTransform>("imageScale");

            // The name groupProperity must match the XAML spelling exactly; otherwise the field
            // stays null.
            groupProperity = Find<DevExpress.Xpf.Docking.LayoutGroup>("groupProperity");
            tabGroup = Find<DevExpress.Xpf.Docking.TabbedGroup>("tabGroup");

            // Webcam settings panel. The two check boxes and the two combo boxes each get a
            // dedicated handler through FindEdit, while the six spinners share
            // OnOptionEditValueChanged.
            panelWebcam = Find<DevExpress.Xpf.Docking.LayoutPanel>("panelWebcam");
            chkWebcamEnabled = FindEdit<CheckEdit>("chkWebcamEnabled", OnWebcamEnabledChanged);
            chkPassportPhotoEnabled = FindEdit<CheckEdit>("chkPassportPhotoEnabled", OnPassportPhotoEnabledChanged);
            // cmbCamera and cmbResolution use FindEdit, so their handlers run on EditValueChanged.
            // By contrast, cmbStylusTip and the animation combos further down go through
            // FindLookUp and run on SelectedIndexChanged.
            cmbCamera = FindEdit<ComboBoxEdit>("cmbCamera", OnCameraSelectionChanged);
            cmbResolution = FindEdit<ComboBoxEdit>("cmbResolution", OnResolutionChanged);
            // Left, top, width, height, angle and opacity change only the shared option handler.
            // ApplyWebcamLayout is wired separately to the Apply button below.
            sptWebcamLeft = FindSpin("sptWebcamLeft");
            sptWebcamTop = FindSpin("sptWebcamTop");
            sptWebcamWidth = FindSpin("sptWebcamWidth");
            sptWebcamHeight = FindSpin("sptWebcamHeight");
            sptWebcamAngle = FindSpin("sptWebcamAngle");
            sptWebcamOpacity = FindSpin("sptWebcamOpacity");
            // Apply buttons call their handler from Click, separately from the shared
            // EditValueChanged handler of the spinners beside them.
            cmdApplyWebcam = FindButton("cmdApplyWebcam", ApplyWebcamLayout);
            chkFrameEnabled = FindEdit<CheckEdit>("chkFrameEnabled", OnFrameEnabledChanged);
            // Frame image browse and clear buttons, each with its own handler.
            cmdFramePicture = FindButton("cmdFramePicture", OnBrowseFrameImage);
            cmdDeleteFramePicture = FindButton("cmdDeleteFramePicture", OnClearFrameImage);
            sptFrameOpacity = FindSpin("sptFrameOpacity");
            // The frame Apply button is wired to OnFrameOpacityChanged, so that handler runs on
            // each click of cmdApplyFrame, next to the shared handler that sptFrameOpacity raises
            // on change.
            cmdApplyFrame = FindButton("cmdApplyFrame", OnFrameOpacityChanged);
            // The photo mask group has a toggle and browse and clear buttons, but no Apply button.
            chkPhotoMaskEnabled = FindEdit<CheckEdit>("chkPhotoMaskEnabled", OnPhotoMaskEnabledChanged);
            cmdPhotoMaskPicture = FindButton("cmdPhotoMaskPicture", OnBrowsePhotoMask);
            cmdDeletePhotoMaskPicture = FindButton("cmdDeletePhotoMaskPicture", OnClearPhotoMask);

            // The field is named pannelWrite to match the XAML name; the lookup depends on that
            // exact spelling.
            pannelWrite = Find<DevExpress.Xpf.Docking.LayoutPanel>("pannelWrite");
            // chkWriteEnabled is a setting check box, so it raises the shared
            // OnSettingEditValueChanged, unlike chkWebcamEnabled above.
            chkWriteEnabled = FindSetting("chkWriteEnabled");
            // cmbStylusTip, cmbDefaultWriteColorIndex, cmbTimeFormat and the field and header
            // font-name lookups all report selection changes to OnOptionClicked through
            // SelectedIndexChanged.
            cmbStylusTip = FindLookUp<ComboBoxEdit>("cmbStylusTip", OnOptionClicked);
            sptWriteWidth = FindSpin("sptWriteWidth");
            sptWriteHeight = FindSpin("sptWriteHeight");
            // The eight write colours, and the field border, field fore and header colours further
            // down, share OnSettingClicked. BackColor and TimeColor get handlers of their own.
            WriteColor1 = FindColor("WriteColor1", OnSettingClicked);
            WriteColor2 = FindColor("WriteColor2", OnSettingClicked);
            WriteColor3 = FindColor("WriteColor3", OnSettingClicked);
            WriteColor4 = FindColor("WriteColor4", OnSettingClicked);
            WriteColor5 = FindColor("WriteColor5", OnSettingClicked);
            WriteColor6 = FindColor("WriteColor6", OnSettingClicked);
            WriteColor7 = FindColor("WriteColor7", OnSettingClicked);
            WriteColor8 = FindColor("WriteColor8", OnSettingClicked);
            cmbDefaultWriteColorIndex = FindLookUp<ComboBoxEdit>("cmbDefaultWriteColorIndex", OnOptionClicked);

            // Background panel: full-screen toggle, window geometry, background colour and image,
            // and background video with its mask.
            panelBack = Find<DevExpress.Xpf.Docking.LayoutPanel>("panelBack");
            // chkFullScreen has a dedicated handler and does not use the shared setting handler.
            chkFullScreen = FindEdit<CheckEdit>("chkFullScreen", OnFullScreenChanged);
            sptWindowLeft = FindSpin("sptWindowLeft");
            sptWindowTop = FindSpin("sptWindowTop");
            sptWindowWidth = FindSpin("sptWindowWidth");
            sptWindowHeight = FindSpin("sptWindowHeight");
            // cmdApplyCanvasSize calls OnWindowSizeChanged on click. The four window spinners
            // above only raise the shared option handler.
            cmdApplyCanvasSize = FindButton("cmdApplyCanvasSize", OnWindowSizeChanged);
            BackColor = FindColor("BackColor", OnBackColorChanged);
            cmdBackPicture = FindButton("cmdBackPicture", OnBrowseBackgroundImage);
            cmdDeleteBackPicture = FindButton("cmdDeleteBackPicture", OnClearBackgroundImage);
            // The video toggle, the browse and clear buttons, the Apply button and the mask
            // controls each have their own handler, while the sptVideo spinners share the option
            // handler.
            chkVideoEnabled = FindEdit<CheckEdit>("chkVideoEnabled", OnVideoEnabledChanged);
            cmdBackVideo = FindButton("cmdBackVideo", OnBrowseVideo);
            cmdDeleteBackVideo = FindButton("cmdDeleteBackVideo", OnClearVideo);
            sptVideoLeft = FindSpin("sptVideoLeft");
            sptVideoTop = FindSpin("sptVideoTop");
            sptVideoWidth = FindSpin("sptVideoWidth");
            sptVideoHeight = FindSpin("sptVideoHeight");
            sptVideoAngle = FindSpin("sptVideoAngle");
            sptVideoOpacity = FindSpin("sptVideoOpacity");
            // ApplyVideoTransform is invoked from this button's Click, after the six video
            // spinners have been set.
            cmdApplyVideoSize = FindButton("cmdApplyVideoSize", ApplyVideoTransform);
            chkVideoMaskEnabled = FindEdit<CheckEdit>("chkVideoMaskEnabled", OnVideoMaskToggled);
            cmdVideoMaskPicture = FindButton("cmdVideoMaskPicture", BrowseMaskImage);
            cmdDeleteVideoMaskPicture = FindButton("cmdDeleteVideoMaskPicture", ClearVideoMask);

            // Six button groups follow. Each one has the same eight lines: a visibility check box
            // with its own handler, an animation combo on SelectedIndexChanged, browse and clear
            // picture buttons, left, top and opacity spinners on the shared handler, and an Apply
            // button. Adding a seventh group means adding all eight lines in the same shape.
            panelButton = Find<DevExpress.Xpf.Docking.LayoutPanel>("panelButton");
            chkCaptureButton = FindEdit<CheckEdit>("chkCaptureButton", OnCaptureButtonVisibilityChanged);
            // A selection change in the animation combo goes straight to ApplyCaptureButtonStyle,
            // with no separate Apply click needed.
            cmbAnimationCaptureButton = FindLookUp<ComboBoxEdit>("cmbAnimationCaptureButton", ApplyCaptureButtonStyle);
            cmdCaptureButtonPicture = FindButton("cmdCaptureButtonPicture", BrowseCaptureButtonImage);
            cmdDeleteCaptureButtonPicture = FindButton("cmdDeleteCaptureButtonPicture", ClearCaptureButtonImage);
            sptCaptureButtonLeft = FindSpin("sptCaptureButtonLeft");
            sptCaptureButtonTop = FindSpin("sptCaptureButtonTop");
            sptCaptureButtonOpacity = FindSpin("sptCaptureButtonOpacity");
            // Position and opacity reach ApplyCaptureButtonLayout only through this button's
            // click.
            cmdApplyCaptureButton = FindButton("cmdApplyCaptureButton", ApplyCaptureButtonLayout);
            chkRecaptureButton = FindEdit<CheckEdit>("chkRecaptureButton", OnRecaptureButtonVisibilityChanged);
            cmbAnimationRecaptureButton = FindLookUp<ComboBoxEdit>("cmbAnimationRecaptureButton", ApplyRecaptureButtonStyle);
            cmdRecaptureButtonPicture = FindButton("cmdRecaptureButtonPicture", BrowseRecaptureButtonImage);
            cmdDeleteRecaptureButtonPicture = FindButton("cmdDeleteRecaptureButtonPicture", ClearRecaptureButtonImage);
            sptRecaptureButtonLeft = FindSpin("sptRecaptureButtonLeft");
            sptRecaptureButtonTop = FindSpin("sptRecaptureButtonTop");
            sptRecaptureButtonOpacity = FindSpin("sptRecaptureButtonOpacity");
            cmdApplyRecaptureButton = FindButton("cmdApplyRecaptureButton", ApplyRecaptureButtonLayout);
            chkWriteColorButton = FindEdit<CheckEdit>("chkWriteColorButton", OnWriteColorButtonVisibilityChanged);
            cmbAnimationWriteColorButton = FindLookUp<ComboBoxEdit>("cmbAnimationWriteColorButton", ApplyWriteColorButtonStyle);
            cmdWriteColorButtonPicture = FindButton("cmdWriteColorButtonPicture", BrowseWriteColorButtonImage);
            cmdDeleteWriteColorButtonPicture = FindButton("cmdDeleteWriteColorButtonPicture", ClearWriteColorButtonImage);
            sptWriteColorButtonLeft = FindSpin("sptWriteColorButtonLeft");
            sptWriteColorButtonTop = FindSpin("sptWriteColorButtonTop");
            sptWriteColorButtonOpacity = FindSpin("sptWriteColorButtonOpacity");
            cmdApplyWriteColorButton = FindButton("cmdApplyWriteColorButton", ApplyWriteColorButtonLayout);
            chkRewriteButton = FindEdit<CheckEdit>("chkRewriteButton", OnRewriteButtonVisibilityChanged);
            cmbAnimationRewriteButton = FindLookUp<ComboBoxEdit>("cmbAnimationRewriteButton", ApplyRewriteButtonStyle);
            cmdRewriteButtonPicture = FindButton("cmdRewriteButtonPicture", BrowseRewriteButtonImage);
            cmdDeleteRewriteButtonPicture = FindButton("cmdDeleteRewriteButtonPicture", ClearRewriteButtonImage);
            sptRewriteButtonLeft = FindSpin("sptRewriteButtonLeft");
            sptRewriteButtonTop = FindSpin("sptRewriteButtonTop");
            sptRewriteButtonOpacity = FindSpin("sptRewriteButtonOpacity");
            cmdApplyRewriteButton = FindButton("cmdApplyRewriteButton", ApplyRewriteButtonLayout);
            chkSaveButton = FindEdit<CheckEdit>("chkSaveButton", OnSaveButtonVisibilityChanged);
            cmbAnimationSaveButton = FindLookUp<ComboBoxEdit>("cmbAnimationSaveButton", ApplySaveButtonStyle);
            cmdSaveButtonPicture = FindButton("cmdSaveButtonPicture", BrowseSaveButtonImage);
            cmdDeleteSaveButtonPicture = FindButton("cmdDeleteSaveButtonPicture", ClearSaveButtonImage);
            sptSaveButtonLeft = FindSpin("sptSaveButtonLeft");
            sptSaveButtonTop = FindSpin("sptSaveButtonTop");
            sptSaveButtonOpacity = FindSpin("sptSaveButtonOpacity");
            cmdApplySaveButton = FindButton("cmdApplySaveButton", ApplySaveButtonLayout);
            chkQueryButton = FindEdit<CheckEdit>("chkQueryButton", OnQueryButtonVisibilityChanged);
            cmbAnimationQueryButton = FindLookUp<ComboBoxEdit>("cmbAnimationQueryButton", ApplyQueryButtonStyle);
            cmdQueryButtonPicture = FindButton("cmdQueryButtonPicture", BrowseQueryButtonImage);
            cmdDeleteQueryButtonPicture = FindButton("cmdDeleteQueryButtonPicture", ClearQueryButtonImage);
            sptQueryButtonLeft = FindSpin("sptQueryButtonLeft");
            sptQueryButtonTop = FindSpin("sptQueryButtonTop");
            sptQueryButtonOpacity = FindSpin("sptQueryButtonOpacity");
            cmdApplyQueryButton = FindButton("cmdApplyQueryButton", ApplyQueryButtonLayout);

            // Field panel. Ten groups of 25 assignments follow, one group per field. They are
            // identical apart from the number suffix and the name of the Apply handler.
            panelField = Find<DevExpress.Xpf.Docking.LayoutPanel>("panelField");

            // chkFieldN and chkHeaderN get per-field visibility handlers. chkFieldNotNullN and the
            // bold and italic check boxes are plain settings on the shared setting handler.
            chkField1 = FindEdit<CheckEdit>("chkField1", OnField1VisibilityChanged);
            chkFieldNotNull1 = FindSetting("chkFieldNotNull1");
            sptFieldLeft1 = FindSpin("sptFieldLeft1");
            sptFieldTop1 = FindSpin("sptFieldTop1");
            sptFieldWidth1 = FindSpin("sptFieldWidth1");
            sptFieldHeight1 = FindSpin("sptFieldHeight1");
            FieldBorderColor1 = FindColor("FieldBorderColor1", OnSettingClicked);
            sptFieldBorderThickness1 = FindSpin("sptFieldBorderThickness1");
            sptFieldCornerRadius1 = FindSpin("sptFieldCornerRadius1");
            sptFieldOpacity1 = FindSpin("sptFieldOpacity1");
            FieldForeColor1 = FindColor("FieldForeColor1", OnSettingClicked);
            // Font names use FindLookUp, which wires SelectedIndexChanged to OnOptionClicked. Font
            // sizes use FindEdit, which wires EditValueChanged to OnLayoutEditValueChanged. The
            // two font settings of one field therefore reach different handlers through different
            // events.
            cmbFieldFontName1 = FindLookUp<FontEdit>("cmbFieldFontName1", OnOptionClicked);
            cmbFieldFontSize1 = FindEdit<ComboBoxEdit>("cmbFieldFontSize1", OnLayoutEditValueChanged);
            chkFieldFontBold1 = FindSetting("chkFieldFontBold1");
            chkFieldFontItalic1 = FindSetting("chkFieldFontItalic1");
            chkHeader1 = FindEdit<CheckEdit>("chkHeader1", OnHeader1VisibilityChanged);
            // The header text edits of all ten fields report to the same OnPhotoEditValueChanged
            // handler.
            txtHeader1 = FindEdit<TextEdit>("txtHeader1", OnPhotoEditValueChanged);
            sptHeaderLeft1 = FindSpin("sptHeaderLeft1");
            sptHeaderTop1 = FindSpin("sptHeaderTop1");
            HeaderColor1 = FindColor("HeaderColor1", OnSettingClicked);
            cmbHeaderFontName1 = FindLookUp<FontEdit>("cmbHeaderFontName1", OnOptionClicked);
            // The header font size follows the same wiring as the field font size, on
            // OnLayoutEditValueChanged.
            cmbHeaderFontSize1 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize1", OnLayoutEditValueChanged);
            chkHeaderFontBold1 = FindSetting("chkHeaderFontBold1");
            chkHeaderFontItalic1 = FindSetting("chkHeaderFontItalic1");
            // The Apply button is the only control in the group that calls the per-field handler;
            // the other controls use shared handlers.
            cmdApplyField1 = FindButton("cmdApplyField1", ApplyField1Layout);

            chkField2 = FindEdit<CheckEdit>("chkField2", OnField2VisibilityChanged);
            chkFieldNotNull2 = FindSetting("chkFieldNotNull2");
            sptFieldLeft2 = FindSpin("sptFieldLeft2");
            sptFieldTop2 = FindSpin("sptFieldTop2");
            sptFieldWidth2 = FindSpin("sptFieldWidth2");
            sptFieldHeight2 = FindSpin("sptFieldHeight2");
            FieldBorderColor2 = FindColor("FieldBorderColor2", OnSettingClicked);
            sptFieldBorderThickness2 = FindSpin("sptFieldBorderThickness2");
            sptFieldCornerRadius2 = FindSpin("sptFieldCornerRadius2");
            sptFieldOpacity2 = FindSpin("sptFieldOpacity2");
            FieldForeColor2 = FindColor("FieldForeColor2", OnSettingClicked);
            cmbFieldFontName2 = FindLookUp<FontEdit>("cmbFieldFontName2", OnOptionClicked);
            cmbFieldFontSize2 = FindEdit<ComboBoxEdit>("cmbFieldFontSize2", OnLayoutEditValueChanged);
            chkFieldFontBold2 = FindSetting("chkFieldFontBold2");
            chkFieldFontItalic2 = FindSetting("chkFieldFontItalic2");
            chkHeader2 = FindEdit<CheckEdit>("chkHeader2", OnHeader2VisibilityChanged);
            txtHeader2 = FindEdit<TextEdit>("txtHeader2", OnPhotoEditValueChanged);
            sptHeaderLeft2 = FindSpin("sptHeaderLeft2");
            sptHeaderTop2 = FindSpin("sptHeaderTop2");
            HeaderColor2 = FindColor("HeaderColor2", OnSettingClicked);
            cmbHeaderFontName2 = FindLookUp<FontEdit>("cmbHeaderFontName2", OnOptionClicked);
            cmbHeaderFontSize2 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize2", OnLayoutEditValueChanged);
            chkHeaderFontBold2 = FindSetting("chkHeaderFontBold2");
            chkHeaderFontItalic2 = FindSetting("chkHeaderFontItalic2");
            cmdApplyField2 = FindButton("cmdApplyField2", ApplyField2Layout);

            chkField3 = FindEdit<CheckEdit>("chkField3", OnField3VisibilityChanged);
            chkFieldNotNull3 = FindSetting("chkFieldNotNull3");
            sptFieldLeft3 = FindSpin("sptFieldLeft3");
            sptFieldTop3 = FindSpin("sptFieldTop3");
            sptFieldWidth3 = FindSpin("sptFieldWidth3");
            sptFieldHeight3 = FindSpin("sptFieldHeight3");
            FieldBorderColor3 = FindColor("FieldBorderColor3", OnSettingClicked);
            sptFieldBorderThickness3 = FindSpin("sptFieldBorderThickness3");
            sptFieldCornerRadius3 = FindSpin("sptFieldCornerRadius3");
            sptFieldOpacity3 = FindSpin("sptFieldOpacity3");
            FieldForeColor3 = FindColor("FieldForeColor3", OnSettingClicked);
            cmbFieldFontName3 = FindLookUp<FontEdit>("cmbFieldFontName3", OnOptionClicked);
            cmbFieldFontSize3 = FindEdit<ComboBoxEdit>("cmbFieldFontSize3", OnLayoutEditValueChanged);
            chkFieldFontBold3 = FindSetting("chkFieldFontBold3");
            chkFieldFontItalic3 = FindSetting("chkFieldFontItalic3");
            chkHeader3 = FindEdit<CheckEdit>("chkHeader3", OnHeader3VisibilityChanged);
            txtHeader3 = FindEdit<TextEdit>("txtHeader3", OnPhotoEditValueChanged);
            sptHeaderLeft3 = FindSpin("sptHeaderLeft3");
            sptHeaderTop3 = FindSpin("sptHeaderTop3");
            HeaderColor3 = FindColor("HeaderColor3", OnSettingClicked);
            cmbHeaderFontName3 = FindLookUp<FontEdit>("cmbHeaderFontName3", OnOptionClicked);
            cmbHeaderFontSize3 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize3", OnLayoutEditValueChanged);
            chkHeaderFontBold3 = FindSetting("chkHeaderFontBold3");
            chkHeaderFontItalic3 = FindSetting("chkHeaderFontItalic3");
            cmdApplyField3 = FindButton("cmdApplyField3", ApplyField3Layout);

            chkField4 = FindEdit<CheckEdit>("chkField4", OnField4VisibilityChanged);
            chkFieldNotNull4 = FindSetting("chkFieldNotNull4");
            sptFieldLeft4 = FindSpin("sptFieldLeft4");
            sptFieldTop4 = FindSpin("sptFieldTop4");
            sptFieldWidth4 = FindSpin("sptFieldWidth4");
            sptFieldHeight4 = FindSpin("sptFieldHeight4");
            FieldBorderColor4 = FindColor("FieldBorderColor4", OnSettingClicked);
            sptFieldBorderThickness4 = FindSpin("sptFieldBorderThickness4");
            sptFieldCornerRadius4 = FindSpin("sptFieldCornerRadius4");
            sptFieldOpacity4 = FindSpin("sptFieldOpacity4");
            FieldForeColor4 = FindColor("FieldForeColor4", OnSettingClicked);
            cmbFieldFontName4 = FindLookUp<FontEdit>("cmbFieldFontName4", OnOptionClicked);
            cmbFieldFontSize4 = FindEdit<ComboBoxEdit>("cmbFieldFontSize4", OnLayoutEditValueChanged);
            chkFieldFontBold4 = FindSetting("chkFieldFontBold4");
            chkFieldFontItalic4 = FindSetting("chkFieldFontItalic4");
            chkHeader4 = FindEdit<CheckEdit>("chkHeader4", OnHeader4VisibilityChanged);
            txtHeader4 = FindEdit<TextEdit>("txtHeader4", OnPhotoEditValueChanged);
            sptHeaderLeft4 = FindSpin("sptHeaderLeft4");
            sptHeaderTop4 = FindSpin("sptHeaderTop4");
            HeaderColor4 = FindColor("HeaderColor4", OnSettingClicked);
            cmbHeaderFontName4 = FindLookUp<FontEdit>("cmbHeaderFontName4", OnOptionClicked);
            cmbHeaderFontSize4 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize4", OnLayoutEditValueChanged);
            chkHeaderFontBold4 = FindSetting("chkHeaderFontBold4");
            chkHeaderFontItalic4 = FindSetting("chkHeaderFontItalic4");
            cmdApplyField4 = FindButton("cmdApplyField4", ApplyField4Layout);

            chkField5 = FindEdit<CheckEdit>("chkField5", OnField5VisibilityChanged);
            chkFieldNotNull5 = FindSetting("chkFieldNotNull5");
            sptFieldLeft5 = FindSpin("sptFieldLeft5");
            sptFieldTop5 = FindSpin("sptFieldTop5");
            sptFieldWidth5 = FindSpin("sptFieldWidth5");
            sptFieldHeight5 = FindSpin("sptFieldHeight5");
            FieldBorderColor5 = FindColor("FieldBorderColor5", OnSettingClicked);
            sptFieldBorderThickness5 = FindSpin("sptFieldBorderThickness5");
            sptFieldCornerRadius5 = FindSpin("sptFieldCornerRadius5");
            sptFieldOpacity5 = FindSpin("sptFieldOpacity5");
            FieldForeColor5 = FindColor("FieldForeColor5", OnSettingClicked);
            cmbFieldFontName5 = FindLookUp<FontEdit>("cmbFieldFontName5", OnOptionClicked);
            cmbFieldFontSize5 = FindEdit<ComboBoxEdit>("cmbFieldFontSize5", OnLayoutEditValueChanged);
            chkFieldFontBold5 = FindSetting("chkFieldFontBold5");
            chkFieldFontItalic5 = FindSetting("chkFieldFontItalic5");
            chkHeader5 = FindEdit<CheckEdit>("chkHeader5", OnHeader5VisibilityChanged);
            txtHeader5 = FindEdit<TextEdit>("txtHeader5", OnPhotoEditValueChanged);
            sptHeaderLeft5 = FindSpin("sptHeaderLeft5");
            sptHeaderTop5 = FindSpin("sptHeaderTop5");
            HeaderColor5 = FindColor("HeaderColor5", OnSettingClicked);
            cmbHeaderFontName5 = FindLookUp<FontEdit>("cmbHeaderFontName5", OnOptionClicked);
            cmbHeaderFontSize5 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize5", OnLayoutEditValueChanged);
            chkHeaderFontBold5 = FindSetting("chkHeaderFontBold5");
            chkHeaderFontItalic5 = FindSetting("chkHeaderFontItalic5");
            cmdApplyField5 = FindButton("cmdApplyField5", ApplyField5Layout);

            chkField6 = FindEdit<CheckEdit>("chkField6", OnField6VisibilityChanged);
            chkFieldNotNull6 = FindSetting("chkFieldNotNull6");
            sptFieldLeft6 = FindSpin("sptFieldLeft6");
            sptFieldTop6 = FindSpin("sptFieldTop6");
            sptFieldWidth6 = FindSpin("sptFieldWidth6");
            sptFieldHeight6 = FindSpin("sptFieldHeight6");
            FieldBorderColor6 = FindColor("FieldBorderColor6", OnSettingClicked);
            sptFieldBorderThickness6 = FindSpin("sptFieldBorderThickness6");
            sptFieldCornerRadius6 = FindSpin("sptFieldCornerRadius6");
            sptFieldOpacity6 = FindSpin("sptFieldOpacity6");
            FieldForeColor6 = FindColor("FieldForeColor6", OnSettingClicked);
            cmbFieldFontName6 = FindLookUp<FontEdit>("cmbFieldFontName6", OnOptionClicked);
            cmbFieldFontSize6 = FindEdit<ComboBoxEdit>("cmbFieldFontSize6", OnLayoutEditValueChanged);
            chkFieldFontBold6 = FindSetting("chkFieldFontBold6");
            chkFieldFontItalic6 = FindSetting("chkFieldFontItalic6");
            chkHeader6 = FindEdit<CheckEdit>("chkHeader6", OnHeader6VisibilityChanged);
            txtHeader6 = FindEdit<TextEdit>("txtHeader6", OnPhotoEditValueChanged);
            sptHeaderLeft6 = FindSpin("sptHeaderLeft6");
            sptHeaderTop6 = FindSpin("sptHeaderTop6");
            HeaderColor6 = FindColor("HeaderColor6", OnSettingClicked);
            cmbHeaderFontName6 = FindLookUp<FontEdit>("cmbHeaderFontName6", OnOptionClicked);
            cmbHeaderFontSize6 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize6", OnLayoutEditValueChanged);
            chkHeaderFontBold6 = FindSetting("chkHeaderFontBold6");
            chkHeaderFontItalic6 = FindSetting("chkHeaderFontItalic6");
            cmdApplyField6 = FindButton("cmdApplyField6", ApplyField6Layout);

            chkField7 = FindEdit<CheckEdit>("chkField7", OnField7VisibilityChanged);
            chkFieldNotNull7 = FindSetting("chkFieldNotNull7");
            sptFieldLeft7 = FindSpin("sptFieldLeft7");
            sptFieldTop7 = FindSpin("sptFieldTop7");
            sptFieldWidth7 = FindSpin("sptFieldWidth7");
            sptFieldHeight7 = FindSpin("sptFieldHeight7");
            FieldBorderColor7 = FindColor("FieldBorderColor7", OnSettingClicked);
            sptFieldBorderThickness7 = FindSpin("sptFieldBorderThickness7");
            sptFieldCornerRadius7 = FindSpin("sptFieldCornerRadius7");
            sptFieldOpacity7 = FindSpin("sptFieldOpacity7");
            FieldForeColor7 = FindColor("FieldForeColor7", OnSettingClicked);
            cmbFieldFontName7 = FindLookUp<FontEdit>("cmbFieldFontName7", OnOptionClicked);
            cmbFieldFontSize7 = FindEdit<ComboBoxEdit>("cmbFieldFontSize7", OnLayoutEditValueChanged);
            chkFieldFontBold7 = FindSetting("chkFieldFontBold7");
            chkFieldFontItalic7 = FindSetting("chkFieldFontItalic7");
            chkHeader7 = FindEdit<CheckEdit>("chkHeader7", OnHeader7VisibilityChanged);
            txtHeader7 = FindEdit<TextEdit>("txtHeader7", OnPhotoEditValueChanged);
            sptHeaderLeft7 = FindSpin("sptHeaderLeft7");
            sptHeaderTop7 = FindSpin("sptHeaderTop7");
            HeaderColor7 = FindColor("HeaderColor7", OnSettingClicked);
            cmbHeaderFontName7 = FindLookUp<FontEdit>("cmbHeaderFontName7", OnOptionClicked);
            cmbHeaderFontSize7 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize7", OnLayoutEditValueChanged);
            chkHeaderFontBold7 = FindSetting("chkHeaderFontBold7");
            chkHeaderFontItalic7 = FindSetting("chkHeaderFontItalic7");
            // From field 7 on, the Apply handler is named ApplyFieldNStyle instead of
            // ApplyFieldNLayout. The wiring is otherwise the same as for fields 1 to 6.
            cmdApplyField7 = FindButton("cmdApplyField7", ApplyField7Style);

            chkField8 = FindEdit<CheckEdit>("chkField8", OnField8VisibilityChanged);
            chkFieldNotNull8 = FindSetting("chkFieldNotNull8");
            sptFieldLeft8 = FindSpin("sptFieldLeft8");
            sptFieldTop8 = FindSpin("sptFieldTop8");
            sptFieldWidth8 = FindSpin("sptFieldWidth8");
            sptFieldHeight8 = FindSpin("sptFieldHeight8");
            FieldBorderColor8 = FindColor("FieldBorderColor8", OnSettingClicked);
            sptFieldBorderThickness8 = FindSpin("sptFieldBorderThickness8");
            sptFieldCornerRadius8 = FindSpin("sptFieldCornerRadius8");
            sptFieldOpacity8 = FindSpin("sptFieldOpacity8");
            FieldForeColor8 = FindColor("FieldForeColor8", OnSettingClicked);
            cmbFieldFontName8 = FindLookUp<FontEdit>("cmbFieldFontName8", OnOptionClicked);
            cmbFieldFontSize8 = FindEdit<ComboBoxEdit>("cmbFieldFontSize8", OnLayoutEditValueChanged);
            chkFieldFontBold8 = FindSetting("chkFieldFontBold8");
            chkFieldFontItalic8 = FindSetting("chkFieldFontItalic8");
            chkHeader8 = FindEdit<CheckEdit>("chkHeader8", OnHeader8VisibilityChanged);
            txtHeader8 = FindEdit<TextEdit>("txtHeader8", OnPhotoEditValueChanged);
            sptHeaderLeft8 = FindSpin("sptHeaderLeft8");
            sptHeaderTop8 = FindSpin("sptHeaderTop8");
            HeaderColor8 = FindColor("HeaderColor8", OnSettingClicked);
            cmbHeaderFontName8 = FindLookUp<FontEdit>("cmbHeaderFontName8", OnOptionClicked);
            cmbHeaderFontSize8 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize8", OnLayoutEditValueChanged);
            chkHeaderFontBold8 = FindSetting("chkHeaderFontBold8");
            chkHeaderFontItalic8 = FindSetting("chkHeaderFontItalic8");
            cmdApplyField8 = FindButton("cmdApplyField8", ApplyField8Style);

            chkField9 = FindEdit<CheckEdit>("chkField9", OnField9VisibilityChanged);
            chkFieldNotNull9 = FindSetting("chkFieldNotNull9");
            sptFieldLeft9 = FindSpin("sptFieldLeft9");
            sptFieldTop9 = FindSpin("sptFieldTop9");
            sptFieldWidth9 = FindSpin("sptFieldWidth9");
            sptFieldHeight9 = FindSpin("sptFieldHeight9");
            FieldBorderColor9 = FindColor("FieldBorderColor9", OnSettingClicked);
            sptFieldBorderThickness9 = FindSpin("sptFieldBorderThickness9");
            sptFieldCornerRadius9 = FindSpin("sptFieldCornerRadius9");
            sptFieldOpacity9 = FindSpin("sptFieldOpacity9");
            FieldForeColor9 = FindColor("FieldForeColor9", OnSettingClicked);
            cmbFieldFontName9 = FindLookUp<FontEdit>("cmbFieldFontName9", OnOptionClicked);
            cmbFieldFontSize9 = FindEdit<ComboBoxEdit>("cmbFieldFontSize9", OnLayoutEditValueChanged);
            chkFieldFontBold9 = FindSetting("chkFieldFontBold9");
            chkFieldFontItalic9 = FindSetting("chkFieldFontItalic9");
            chkHeader9 = FindEdit<CheckEdit>("chkHeader9", OnHeader9VisibilityChanged);
            txtHeader9 = FindEdit<TextEdit>("txtHeader9", OnPhotoEditValueChanged);
            sptHeaderLeft9 = FindSpin("sptHeaderLeft9");
            sptHeaderTop9 = FindSpin("sptHeaderTop9");
            HeaderColor9 = FindColor("HeaderColor9", OnSettingClicked);
            cmbHeaderFontName9 = FindLookUp<FontEdit>("cmbHeaderFontName9", OnOptionClicked);
            cmbHeaderFontSize9 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize9", OnLayoutEditValueChanged);
            chkHeaderFontBold9 = FindSetting("chkHeaderFontBold9");
            chkHeaderFontItalic9 = FindSetting("chkHeaderFontItalic9");
            cmdApplyField9 = FindButton("cmdApplyField9", ApplyField9Style);

            chkField10 = FindEdit<CheckEdit>("chkField10", OnField10VisibilityChanged);
            chkFieldNotNull10 = FindSetting("chkFieldNotNull10");
            sptFieldLeft10 = FindSpin("sptFieldLeft10");
            sptFieldTop10 = FindSpin("sptFieldTop10");
            sptFieldWidth10 = FindSpin("sptFieldWidth10");
            sptFieldHeight10 = FindSpin("sptFieldHeight10");
            FieldBorderColor10 = FindColor("FieldBorderColor10", OnSettingClicked);
            sptFieldBorderThickness10 = FindSpin("sptFieldBorderThickness10");
            sptFieldCornerRadius10 = FindSpin("sptFieldCornerRadius10");
            sptFieldOpacity10 = FindSpin("sptFieldOpacity10");
            FieldForeColor10 = FindColor("FieldForeColor10", OnSettingClicked);
            cmbFieldFontName10 = FindLookUp<FontEdit>("cmbFieldFontName10", OnOptionClicked);
            cmbFieldFontSize10 = FindEdit<ComboBoxEdit>("cmbFieldFontSize10", OnLayoutEditValueChanged);
            chkFieldFontBold10 = FindSetting("chkFieldFontBold10");
            chkFieldFontItalic10 = FindSetting("chkFieldFontItalic10");
            chkHeader10 = FindEdit<CheckEdit>("chkHeader10", OnHeader10VisibilityChanged);
            txtHeader10 = FindEdit<TextEdit>("txtHeader10", OnPhotoEditValueChanged);
            sptHeaderLeft10 = FindSpin("sptHeaderLeft10");
            sptHeaderTop10 = FindSpin("sptHeaderTop10");
            HeaderColor10 = FindColor("HeaderColor10", OnSettingClicked);
            cmbHeaderFontName10 = FindLookUp<FontEdit>("cmbHeaderFontName10", OnOptionClicked);
            cmbHeaderFontSize10 = FindEdit<ComboBoxEdit>("cmbHeaderFontSize10", OnLayoutEditValueChanged);
            chkHeaderFontBold10 = FindSetting("chkHeaderFontBold10");
            chkHeaderFontItalic10 = FindSetting("chkHeaderFontItalic10");
            cmdApplyField10 = FindButton("cmdApplyField10", ApplyField10Style);

            // Other settings: clock display, JPEG quality, required-file flags, input mode and the
            // save-message option.
            panelOther = Find<DevExpress.Xpf.Docking.LayoutPanel>("panelOther");
            chkTimeEnabled = FindEdit<CheckEdit>("chkTimeEnabled", OnTimeEnabledChanged);
            // cmbTimeFormat goes through FindLookUp to OnOptionClicked, while the other time
            // settings each have a dedicated handler.
            cmbTimeFormat = FindLookUp<ComboBoxEdit>("cmbTimeFormat", OnOptionClicked);
            TimeColor = FindColor("TimeColor", OnTimeColorChanged);
            // cmbTimeFontName uses FindEdit, so its handler runs on EditValueChanged. This differs
            // from the field font-name lookups, which use SelectedIndexChanged.
            cmbTimeFontName = FindEdit<FontEdit>("cmbTimeFontName", OnTimeFontNameChanged);
            cmbTimeFontSize = FindEdit<ComboBoxEdit>("cmbTimeFontSize", OnTimeFontSizeChanged);
            // Validate is subscribed separately because each helper attaches only one event. The
            // null check repeats the guard the helpers apply, so a missing cmbTimeFontSize does
            // not throw here.
            if (cmbTimeFontSize != null)
                cmbTimeFontSize.Validate += ValidateNumber;
            // The time bold and italic boxes have dedicated handlers, unlike the field bold and
            // italic boxes, which are shared settings.
            chkTimeFontBold = FindEdit<CheckEdit>("chkTimeFontBold", OnTimeFontBoldChanged);
            chkTimeFontItalic = FindEdit<CheckEdit>("chkTimeFontItalic", OnTimeFontItalicChanged);
            // The time position and angle spinners only raise the shared handler;
            // OnTimeLayoutChanged runs when cmdApplyTime is clicked.
            sptTimeLeft = FindSpin("sptTimeLeft");
            sptTimeTop = FindSpin("sptTimeTop");
            sptTimeAngle = FindSpin("sptTimeAngle");
            cmdApplyTime = FindButton("cmdApplyTime", OnTimeLayoutChanged);
            // The JPEG quality spinners share the option handler like all other spinners.
            sptJpegQualityPhoto = FindSpin("sptJpegQualityPhoto");
            sptJpegQualityWindow = FindSpin("sptJpegQualityWindow");
            // The three required-file flags and chkSaveSuccessfullMessage are setting check boxes
            // on OnSettingEditValueChanged.
            chkPhotoFileRequired = FindSetting("chkPhotoFileRequired");
            chkWindowFileRequired = FindSetting("chkWindowFileRequired");
            chkInkFileRequired = FindSetting("chkInkFileRequired");
            // Both radio buttons share OnPropertyGroupClicked on Checked. WPF raises Checked only
            // for the button that becomes checked, so switching from one to the other calls the
            // handler once, with the newly checked button as sender.
            optQueryInput = Find<RadioButton>("optQueryInput");
            if (optQueryInput != null)
                optQueryInput.Checked += OnPropertyGroupClicked;
            optFreeInput = Find<RadioButton>("optFreeInput");
            if (optFreeInput != null)
                optFreeInput.Checked += OnPropertyGroupClicked;
            chkSaveSuccessfullMessage = FindSetting("chkSaveSuccessfullMessage");

            // The command bindings are reached by index, so this code relies on their order. The
            // guard requires at least two bindings. For example, with a Count of 1 neither handler
            // is attached, and with a Count of 3 only the first two get one.
            if (CommandBindings.Count > 1)
            {
                // Index 0 gets CanExecuteCreateProject and index 1 gets
                // CommandBinding_CanExecute_SaveAs. Reordering the bindings would swap which
                // command each check governs.
                CommandBindings[0].CanExecute += CanExecuteCreateProject;
                CommandBindings[1].CanExecute += CommandBinding_CanExecute_SaveAs;
            }
        }
    }
}
