namespace Client.SigninService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/SigninService", Name="ShowSceneData")]
    public class ShowSceneData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BackColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage BackPictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CircularEasingFunctionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CircularIntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CircularSpeedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double EllipseAngleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipseCenterXField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipseCenterYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipseDiameterXField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipseDiameterYField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipseOrientationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipsePictureCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EllipsePictureEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double EllipsePictureEnlargeDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double EllipsePictureEnlargeIntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipsePictureEnlargeModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double EllipsePictureEnlargeScaleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipsePictureMaxHeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipsePictureMaxWidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EllipsePictureTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double EnlargedEllipsePictureKeepDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FrameEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double FrameOpacityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage FramePictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NewRecordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PictureAngleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PictureEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureHeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureLeftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PictureMaskEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage PictureMaskPictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PictureOpacityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureTopField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PictureWidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SceneIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SceneNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ShowModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TimeAngleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TimeEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TimeFontBoldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TimeFontItalicField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeFontNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TimeFontSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TimeLeftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TimeTopField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TransitionEffectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double VideoAngleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VideoEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VideoFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoHeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoLeftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VideoMaskEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Windows.Media.Imaging.BitmapImage VideoMaskPictureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double VideoOpacityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoTopField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoWidthField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BackColor {
            get {
                return this.BackColorField;
            }
            set {
                if ((object.ReferenceEquals(this.BackColorField, value) != true)) {
                    this.BackColorField = value;
                    this.RaisePropertyChanged("BackColor");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage BackPicture {
            get {
                return this.BackPictureField;
            }
            set {
                if ((object.ReferenceEquals(this.BackPictureField, value) != true)) {
                    this.BackPictureField = value;
                    this.RaisePropertyChanged("BackPicture");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CircularEasingFunction {
            get {
                return this.CircularEasingFunctionField;
            }
            set {
                if ((this.CircularEasingFunctionField.Equals(value) != true)) {
                    this.CircularEasingFunctionField = value;
                    this.RaisePropertyChanged("CircularEasingFunction");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CircularInterval {
            get {
                return this.CircularIntervalField;
            }
            set {
                if ((this.CircularIntervalField.Equals(value) != true)) {
                    this.CircularIntervalField = value;
                    this.RaisePropertyChanged("CircularInterval");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CircularSpeed {
            get {
                return this.CircularSpeedField;
            }
            set {
                if ((this.CircularSpeedField.Equals(value) != true)) {
                    this.CircularSpeedField = value;
                    this.RaisePropertyChanged("CircularSpeed");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EllipseAngle {
            get {
                return this.EllipseAngleField;
            }
            set {
                if ((this.EllipseAngleField.Equals(value) != true)) {
                    this.EllipseAngleField = value;
                    this.RaisePropertyChanged("EllipseAngle");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipseCenterX {
            get {
                return this.EllipseCenterXField;
            }
            set {
                if ((this.EllipseCenterXField.Equals(value) != true)) {
                    this.EllipseCenterXField = value;
                    this.RaisePropertyChanged("EllipseCenterX");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipseCenterY {
            get {
                return this.EllipseCenterYField;
            }
            set {
                if ((this.EllipseCenterYField.Equals(value) != true)) {
                    this.EllipseCenterYField = value;
                    this.RaisePropertyChanged("EllipseCenterY");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipseDiameterX {
            get {
                return this.EllipseDiameterXField;
            }
            set {
                if ((this.EllipseDiameterXField.Equals(value) != true)) {
                    this.EllipseDiameterXField = value;
                    this.RaisePropertyChanged("EllipseDiameterX");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipseDiameterY {
            get {
                return this.EllipseDiameterYField;
            }
            set {
                if ((this.EllipseDiameterYField.Equals(value) != true)) {
                    this.EllipseDiameterYField = value;
                    this.RaisePropertyChanged("EllipseDiameterY");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipseOrientation {
            get {
                return this.EllipseOrientationField;
            }
            set {
                if ((this.EllipseOrientationField.Equals(value) != true)) {
                    this.EllipseOrientationField = value;
                    this.RaisePropertyChanged("EllipseOrientation");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipsePictureCount {
            get {
                return this.EllipsePictureCountField;
            }
            set {
                if ((this.EllipsePictureCountField.Equals(value) != true)) {
                    this.EllipsePictureCountField = value;
                    this.RaisePropertyChanged("EllipsePictureCount");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EllipsePictureEnabled {
            get {
                return this.EllipsePictureEnabledField;
            }
            set {
                if ((this.EllipsePictureEnabledField.Equals(value) != true)) {
                    this.EllipsePictureEnabledField = value;
                    this.RaisePropertyChanged("EllipsePictureEnabled");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EllipsePictureEnlargeDuration {
            get {
                return this.EllipsePictureEnlargeDurationField;
            }
            set {
                if ((this.EllipsePictureEnlargeDurationField.Equals(value) != true)) {
                    this.EllipsePictureEnlargeDurationField = value;
                    this.RaisePropertyChanged("EllipsePictureEnlargeDuration");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EllipsePictureEnlargeInterval {
            get {
                return this.EllipsePictureEnlargeIntervalField;
            }
            set {
                if ((this.EllipsePictureEnlargeIntervalField.Equals(value) != true)) {
                    this.EllipsePictureEnlargeIntervalField = value;
                    this.RaisePropertyChanged("EllipsePictureEnlargeInterval");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipsePictureEnlargeMode {
            get {
                return this.EllipsePictureEnlargeModeField;
            }
            set {
                if ((this.EllipsePictureEnlargeModeField.Equals(value) != true)) {
                    this.EllipsePictureEnlargeModeField = value;
                    this.RaisePropertyChanged("EllipsePictureEnlargeMode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EllipsePictureEnlargeScale {
            get {
                return this.EllipsePictureEnlargeScaleField;
            }
            set {
                if ((this.EllipsePictureEnlargeScaleField.Equals(value) != true)) {
                    this.EllipsePictureEnlargeScaleField = value;
                    this.RaisePropertyChanged("EllipsePictureEnlargeScale");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipsePictureMaxHeight {
            get {
                return this.EllipsePictureMaxHeightField;
            }
            set {
                if ((this.EllipsePictureMaxHeightField.Equals(value) != true)) {
                    this.EllipsePictureMaxHeightField = value;
                    this.RaisePropertyChanged("EllipsePictureMaxHeight");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipsePictureMaxWidth {
            get {
                return this.EllipsePictureMaxWidthField;
            }
            set {
                if ((this.EllipsePictureMaxWidthField.Equals(value) != true)) {
                    this.EllipsePictureMaxWidthField = value;
                    this.RaisePropertyChanged("EllipsePictureMaxWidth");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EllipsePictureType {
            get {
                return this.EllipsePictureTypeField;
            }
            set {
                if ((this.EllipsePictureTypeField.Equals(value) != true)) {
                    this.EllipsePictureTypeField = value;
                    this.RaisePropertyChanged("EllipsePictureType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EnlargedEllipsePictureKeepDuration {
            get {
                return this.EnlargedEllipsePictureKeepDurationField;
            }
            set {
                if ((this.EnlargedEllipsePictureKeepDurationField.Equals(value) != true)) {
                    this.EnlargedEllipsePictureKeepDurationField = value;
                    this.RaisePropertyChanged("EnlargedEllipsePictureKeepDuration");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FrameEnabled {
            get {
                return this.FrameEnabledField;
            }
            set {
                if ((this.FrameEnabledField.Equals(value) != true)) {
                    this.FrameEnabledField = value;
                    this.RaisePropertyChanged("FrameEnabled");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FrameOpacity {
            get {
                return this.FrameOpacityField;
            }
            set {
                if ((this.FrameOpacityField.Equals(value) != true)) {
                    this.FrameOpacityField = value;
                    this.RaisePropertyChanged("FrameOpacity");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage FramePicture {
            get {
                return this.FramePictureField;
            }
            set {
                if ((object.ReferenceEquals(this.FramePictureField, value) != true)) {
                    this.FramePictureField = value;
                    this.RaisePropertyChanged("FramePicture");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Interval {
            get {
                return this.IntervalField;
            }
            set {
                if ((this.IntervalField.Equals(value) != true)) {
                    this.IntervalField = value;
                    this.RaisePropertyChanged("Interval");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NewRecord {
            get {
                return this.NewRecordField;
            }
            set {
                if ((this.NewRecordField.Equals(value) != true)) {
                    this.NewRecordField = value;
                    this.RaisePropertyChanged("NewRecord");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PictureAngle {
            get {
                return this.PictureAngleField;
            }
            set {
                if ((this.PictureAngleField.Equals(value) != true)) {
                    this.PictureAngleField = value;
                    this.RaisePropertyChanged("PictureAngle");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PictureEnabled {
            get {
                return this.PictureEnabledField;
            }
            set {
                if ((this.PictureEnabledField.Equals(value) != true)) {
                    this.PictureEnabledField = value;
                    this.RaisePropertyChanged("PictureEnabled");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureHeight {
            get {
                return this.PictureHeightField;
            }
            set {
                if ((this.PictureHeightField.Equals(value) != true)) {
                    this.PictureHeightField = value;
                    this.RaisePropertyChanged("PictureHeight");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureLeft {
            get {
                return this.PictureLeftField;
            }
            set {
                if ((this.PictureLeftField.Equals(value) != true)) {
                    this.PictureLeftField = value;
                    this.RaisePropertyChanged("PictureLeft");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PictureMaskEnabled {
            get {
                return this.PictureMaskEnabledField;
            }
            set {
                if ((this.PictureMaskEnabledField.Equals(value) != true)) {
                    this.PictureMaskEnabledField = value;
                    this.RaisePropertyChanged("PictureMaskEnabled");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage PictureMaskPicture {
            get {
                return this.PictureMaskPictureField;
            }
            set {
                if ((object.ReferenceEquals(this.PictureMaskPictureField, value) != true)) {
                    this.PictureMaskPictureField = value;
                    this.RaisePropertyChanged("PictureMaskPicture");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PictureOpacity {
            get {
                return this.PictureOpacityField;
            }
            set {
                if ((this.PictureOpacityField.Equals(value) != true)) {
                    this.PictureOpacityField = value;
                    this.RaisePropertyChanged("PictureOpacity");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureTop {
            get {
                return this.PictureTopField;
            }
            set {
                if ((this.PictureTopField.Equals(value) != true)) {
                    this.PictureTopField = value;
                    this.RaisePropertyChanged("PictureTop");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureType {
            get {
                return this.PictureTypeField;
            }
            set {
                if ((this.PictureTypeField.Equals(value) != true)) {
                    this.PictureTypeField = value;
                    this.RaisePropertyChanged("PictureType");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PictureWidth {
            get {
                return this.PictureWidthField;
            }
            set {
                if ((this.PictureWidthField.Equals(value) != true)) {
                    this.PictureWidthField = value;
                    this.RaisePropertyChanged("PictureWidth");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SceneID {
            get {
                return this.SceneIDField;
            }
            set {
                if ((this.SceneIDField.Equals(value) != true)) {
                    this.SceneIDField = value;
                    this.RaisePropertyChanged("SceneID");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SceneName {
            get {
                return this.SceneNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SceneNameField, value) != true)) {
                    this.SceneNameField = value;
                    this.RaisePropertyChanged("SceneName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ShowMode {
            get {
                return this.ShowModeField;
            }
            set {
                if ((this.ShowModeField.Equals(value) != true)) {
                    this.ShowModeField = value;
                    this.RaisePropertyChanged("ShowMode");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TimeAngle {
            get {
                return this.TimeAngleField;
            }
            set {
                if ((this.TimeAngleField.Equals(value) != true)) {
                    this.TimeAngleField = value;
                    this.RaisePropertyChanged("TimeAngle");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeColor {
            get {
                return this.TimeColorField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeColorField, value) != true)) {
                    this.TimeColorField = value;
                    this.RaisePropertyChanged("TimeColor");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TimeEnabled {
            get {
                return this.TimeEnabledField;
            }
            set {
                if ((this.TimeEnabledField.Equals(value) != true)) {
                    this.TimeEnabledField = value;
                    this.RaisePropertyChanged("TimeEnabled");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TimeFontBold {
            get {
                return this.TimeFontBoldField;
            }
            set {
                if ((this.TimeFontBoldField.Equals(value) != true)) {
                    this.TimeFontBoldField = value;
                    this.RaisePropertyChanged("TimeFontBold");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TimeFontItalic {
            get {
                return this.TimeFontItalicField;
            }
            set {
                if ((this.TimeFontItalicField.Equals(value) != true)) {
                    this.TimeFontItalicField = value;
                    this.RaisePropertyChanged("TimeFontItalic");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeFontName {
            get {
                return this.TimeFontNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeFontNameField, value) != true)) {
                    this.TimeFontNameField = value;
                    this.RaisePropertyChanged("TimeFontName");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TimeFontSize {
            get {
                return this.TimeFontSizeField;
            }
            set {
                if ((this.TimeFontSizeField.Equals(value) != true)) {
                    this.TimeFontSizeField = value;
                    this.RaisePropertyChanged("TimeFontSize");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeFormat {
            get {
                return this.TimeFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeFormatField, value) != true)) {
                    this.TimeFormatField = value;
                    this.RaisePropertyChanged("TimeFormat");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimeLeft {
            get {
                return this.TimeLeftField;
            }
            set {
                if ((this.TimeLeftField.Equals(value) != true)) {
                    this.TimeLeftField = value;
                    this.RaisePropertyChanged("TimeLeft");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimeTop {
            get {
                return this.TimeTopField;
            }
            set {
                if ((this.TimeTopField.Equals(value) != true)) {
                    this.TimeTopField = value;
                    this.RaisePropertyChanged("TimeTop");
                }
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransitionEffect {
            get {
                return this.TransitionEffectField;
            }
            set {
                if ((this.TransitionEffectField.Equals(value) != true)) {
                    this.TransitionEffectField = value;
                    this.RaisePropertyChanged("TransitionEffect");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double VideoAngle {
            get {
                return this.VideoAngleField;
            }
            set {
                if ((this.VideoAngleField.Equals(value) != true)) {
                    this.VideoAngleField = value;
                    this.RaisePropertyChanged("VideoAngle");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VideoEnabled {
            get {
                return this.VideoEnabledField;
            }
            set {
                if ((this.VideoEnabledField.Equals(value) != true)) {
                    this.VideoEnabledField = value;
                    this.RaisePropertyChanged("VideoEnabled");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VideoFile {
            get {
                return this.VideoFileField;
            }
            set {
                if ((object.ReferenceEquals(this.VideoFileField, value) != true)) {
                    this.VideoFileField = value;
                    this.RaisePropertyChanged("VideoFile");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VideoHeight {
            get {
                return this.VideoHeightField;
            }
            set {
                if ((this.VideoHeightField.Equals(value) != true)) {
                    this.VideoHeightField = value;
                    this.RaisePropertyChanged("VideoHeight");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VideoLeft {
            get {
                return this.VideoLeftField;
            }
            set {
                if ((this.VideoLeftField.Equals(value) != true)) {
                    this.VideoLeftField = value;
                    this.RaisePropertyChanged("VideoLeft");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VideoMaskEnabled {
            get {
                return this.VideoMaskEnabledField;
            }
            set {
                if ((this.VideoMaskEnabledField.Equals(value) != true)) {
                    this.VideoMaskEnabledField = value;
                    this.RaisePropertyChanged("VideoMaskEnabled");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Windows.Media.Imaging.BitmapImage VideoMaskPicture {
            get {
                return this.VideoMaskPictureField;
            }
            set {
                if ((object.ReferenceEquals(this.VideoMaskPictureField, value) != true)) {
                    this.VideoMaskPictureField = value;
                    this.RaisePropertyChanged("VideoMaskPicture");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double VideoOpacity {
            get {
                return this.VideoOpacityField;
            }
            set {
                if ((this.VideoOpacityField.Equals(value) != true)) {
                    this.VideoOpacityField = value;
                    this.RaisePropertyChanged("VideoOpacity");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VideoTop {
            get {
                return this.VideoTopField;
            }
            set {
                if ((this.VideoTopField.Equals(value) != true)) {
                    this.VideoTopField = value;
                    this.RaisePropertyChanged("VideoTop");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VideoWidth {
            get {
                return this.VideoWidthField;
            }
            set {
                if ((this.VideoWidthField.Equals(value) != true)) {
                    this.VideoWidthField = value;
                    this.RaisePropertyChanged("VideoWidth");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
