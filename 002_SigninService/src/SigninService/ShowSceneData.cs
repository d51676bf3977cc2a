/*
 * Holds a flat set of display settings as a serializable record: identity, background, a placed
 * picture with an optional mask, a frame overlay, a placed video with an optional mask, a clock
 * text block, and a group of pictures arranged on an ellipse. All state sits in private fields.
 * Each field is reached only through a public property whose getter returns it and whose setter
 * overwrites it, with no checks, no change notification and no link between members. Because every
 * property carries DataMember, DataContractSerializer reads and writes the object through those
 * accessors, so the property names form the wire format. No call order is required, and an unset
 * member keeps its default of false, 0, 0.0 or null.
 */
namespace SigninService
{
	/// <summary>
	/// The contract is opt-in, so only members marked DataMember are serialized. The contract name
	/// comes from the class name, and its XML namespace is derived from the CLR namespace
	/// SigninService. Renaming the class or moving it to another namespace therefore changes what a
	/// peer must send, even if no member changes. The type does not implement
	/// IExtensibleDataObject, so incoming elements that match no member are dropped on
	/// deserialization and are not written back out.
	/// </summary>
	[global::System.Runtime.Serialization.DataContract]
	public class ShowSceneData
	{
		/// <summary>
		/// DebuggerBrowsable Never hides this field from debugger variable windows, as it does for
		/// every field here, so inspect the value through NewRecord instead. The field has no
		/// DataMember, so the serializer reaches it only through the property.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool newRecord;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int sceneID;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private string sceneName;

		/// <summary>
		/// Holds a reference to a WPF BitmapImage. Nothing in this class loads, freezes or releases
		/// the image, so its lifetime and thread ownership are whatever the caller gave it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private global::System.Windows.Media.Imaging.BitmapImage backPicture;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private string backColor;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool pictureEnabled;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int showMode;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int pictureType;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int pictureLeft;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int pictureTop;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int pictureWidth;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int pictureHeight;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double pictureAngle;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double pictureOpacity;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool pictureMaskEnabled;

		/// <summary>
		/// This field may be null even while pictureMaskEnabled is true, because the two are set
		/// independently and nothing here keeps them in step.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private global::System.Windows.Media.Imaging.BitmapImage pictureMaskPicture;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool frameEnabled;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private global::System.Windows.Media.Imaging.BitmapImage framePicture;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double frameOpacity;

		/// <summary>
		/// An integer with no unit fixed by this class; the code that reads it decides how to
		/// interpret it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int interval;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int transitionEffect;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool videoEnabled;

		/// <summary>
		/// A plain string. No path normalisation, existence check or loading happens here, so a
		/// relative or missing path is stored exactly as given.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private string videoFile;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int videoLeft;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int videoTop;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int videoWidth;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int videoHeight;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double videoAngle;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double videoOpacity;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool videoMaskEnabled;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private global::System.Windows.Media.Imaging.BitmapImage videoMaskPicture;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool timeEnabled;

		/// <summary>
		/// Stored as text only. The class never formats a time with it, so an invalid format string
		/// is accepted here without error.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private string timeFormat;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int timeLeft;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int timeTop;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double timeAngle;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private string timeColor;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private string timeFontName;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double timeFontSize;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool timeFontBold;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool timeFontItalic;

		/// <summary>
		/// The ellipse-picture settings start here. As with the other groups, the enabled flag does
		/// not clear or validate the values that follow it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool ellipsePictureEnabled;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipsePictureType;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipsePictureMaxWidth;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipsePictureMaxHeight;

		/// <summary>
		/// A double with no unit or sign rule enforced, so zero and negative values are stored as
		/// given.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double circularSpeed;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double circularInterval;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipsePictureEnlargeMode;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double ellipsePictureEnlargeScale;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double ellipsePictureEnlargeDuration;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int circularEasingFunction;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double enlargedEllipsePictureKeepDuration;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double ellipsePictureEnlargeInterval;

		/// <summary>
		/// The centre and the diameters of the ellipse are separate integers, and the class never
		/// derives a radius or bounding box from them. A reader that needs a radius must halve the
		/// diameter itself; for example, an EllipseDiameterX of 400 gives a horizontal half-width
		/// of 200.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipseCenterX;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipseCenterY;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipseDiameterX;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipseDiameterY;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private double ellipseAngle;

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipseOrientation;

		/// <summary>
		/// An integer count with no lower or upper bound here, so 0 or a negative number is
		/// accepted and left for the consumer to handle.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		private int ellipsePictureCount;

		/// <summary>
		/// The class never reads or sets this flag on its own. A new instance, and a deserialized
		/// instance whose data lacks this element, both start at false, so callers that need true
		/// must set it explicitly.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool NewRecord
		{
			// NoInlining, which is on every accessor in the class, stops the JIT from folding this
			// getter into its caller. Each read is therefore a real method call and shows as its
			// own frame in stack traces and profilers. Removing the attribute changes only that,
			// not the stored value.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return newRecord;
			}
			// The setter only assigns. During deserialization DataContractSerializer calls it with
			// the incoming value, so any logic added here would also run for every object read
			// from the wire.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				newRecord = value;
			}
		}

		/// <summary>
		/// An identifier with no uniqueness or positivity check. An unset instance reports 0, which
		/// callers cannot tell apart from an explicit 0.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int SceneID
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return sceneID;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				sceneID = value;
			}
		}

		/// <summary>
		/// May be null. A null name is stored, serialized as a nil element, and reads back as null
		/// rather than as an empty string.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public string SceneName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return sceneName;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				sceneName = value;
			}
		}

		/// <summary>
		/// The getter returns the very instance passed to the setter, so a change made to that
		/// BitmapImage through one reference is visible through the other. An unfrozen BitmapImage
		/// belongs to the thread that created it, so using it from another thread after reading it
		/// here can throw.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public global::System.Windows.Media.Imaging.BitmapImage BackPicture
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return backPicture;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				backPicture = value;
			}
		}

		/// <summary>
		/// The colour is kept as text and never parsed here. Any string is accepted, including null
		/// or an unparsable value, and any parsing happens outside this class.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public string BackColor
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return backColor;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				backColor = value;
			}
		}

		/// <summary>
		/// Turning this off leaves the picture type, position, size, angle, opacity and mask values
		/// untouched, so switching it back on brings the earlier settings back.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool PictureEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureEnabled;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureEnabled = value;
			}
		}

		/// <summary>
		/// An integer code. The class accepts any int and gives it no meaning, so the set of valid
		/// codes is defined only by the code that reads it.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int ShowMode
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return showMode;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				showMode = value;
			}
		}

		/// <summary>
		/// Another free integer code, independent of ShowMode; no combination of the two is
		/// rejected.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int PictureType
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureType;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureType = value;
			}
		}

		/// <summary>
		/// Position and size are four separate ints with no relation enforced. A PictureLeft of 100
		/// with a PictureWidth of 300 describes a span ending at 400, but the class never computes
		/// or checks that, and a negative width or height is stored as is.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int PictureLeft
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureLeft;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureLeft = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int PictureTop
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureTop;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureTop = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int PictureWidth
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureWidth;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureWidth = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int PictureHeight
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureHeight;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureHeight = value;
			}
		}

		/// <summary>
		/// A double with no range wrap applied: 450 is stored and returned as 450, not reduced, so
		/// any normalisation is up to the reader.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double PictureAngle
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureAngle;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureAngle = value;
			}
		}

		/// <summary>
		/// Not clamped. Set 1.5 and the getter returns 1.5; set double.NaN and NaN comes back.
		/// FrameOpacity and VideoOpacity behave the same way.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double PictureOpacity
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureOpacity;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureOpacity = value;
			}
		}

		/// <summary>
		/// The mask flag and PictureMaskPicture are independent, so true with a null mask picture
		/// is a state this class allows.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool PictureMaskEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureMaskEnabled;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureMaskEnabled = value;
			}
		}

		/// <summary>
		/// The reference is held as given, like BackPicture. Assigning null drops this object's
		/// hold on the previous image but does nothing else to it.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public global::System.Windows.Media.Imaging.BitmapImage PictureMaskPicture
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return pictureMaskPicture;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				pictureMaskPicture = value;
			}
		}

		/// <summary>
		/// FrameEnabled, FramePicture and FrameOpacity form their own group with no link to the
		/// picture group, so a frame can be enabled while PictureEnabled is false.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool FrameEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return frameEnabled;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				frameEnabled = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public global::System.Windows.Media.Imaging.BitmapImage FramePicture
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return framePicture;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				framePicture = value;
			}
		}

		/// <summary>
		/// The default is 0.0, not 1.0, so an instance that never sets this reports 0.0; callers
		/// that expect another starting value must assign it.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double FrameOpacity
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return frameOpacity;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				frameOpacity = value;
			}
		}

		/// <summary>
		/// Defaults to 0, and nothing prevents 0 or negative values, so the reader of this value
		/// must handle them.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int Interval
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return interval;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				interval = value;
			}
		}

		/// <summary>
		/// An integer code whose valid set is defined outside this class; out-of-range values are
		/// stored without complaint.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int TransitionEffect
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return transitionEffect;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				transitionEffect = value;
			}
		}

		/// <summary>
		/// Independent of VideoFile. The flag can be true while VideoFile is null or empty, and
		/// setting it to false keeps the file, placement and mask values.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool VideoEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoEnabled;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoEnabled = value;
			}
		}

		/// <summary>
		/// The string is carried verbatim through serialization, so a path recorded on one machine
		/// arrives unchanged wherever the data is read.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public string VideoFile
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoFile;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoFile = value;
			}
		}

		/// <summary>
		/// Video placement follows the same pattern as the picture placement: separate ints for
		/// left, top, width and height, with no bounds or consistency check.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int VideoLeft
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoLeft;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoLeft = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int VideoTop
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoTop;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoTop = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int VideoWidth
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoWidth;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoWidth = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int VideoHeight
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoHeight;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoHeight = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public double VideoAngle
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoAngle;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoAngle = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public double VideoOpacity
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoOpacity;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoOpacity = value;
			}
		}

		/// <summary>
		/// Like PictureMaskEnabled, this flag does not require VideoMaskPicture to be non-null.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool VideoMaskEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoMaskEnabled;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoMaskEnabled = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public global::System.Windows.Media.Imaging.BitmapImage VideoMaskPicture
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return videoMaskPicture;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				videoMaskPicture = value;
			}
		}

		/// <summary>
		/// This flag has no effect inside the class. Toggling it leaves the format, position,
		/// angle, colour and font settings in place.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool TimeEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeEnabled;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeEnabled = value;
			}
		}

		/// <summary>
		/// Null until set, and null is also what arrives when the serialized data lacks this
		/// element.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public string TimeFormat
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeFormat;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeFormat = value;
			}
		}

		/// <summary>
		/// The time block has only left and top members and no width or height; besides its
		/// position, only the angle and font members describe it here.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int TimeLeft
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeLeft;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeLeft = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int TimeTop
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeTop;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeTop = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public double TimeAngle
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeAngle;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeAngle = value;
			}
		}

		/// <summary>
		/// Stored as text like BackColor, with the same lack of parsing or validation.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public string TimeColor
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeColor;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeColor = value;
			}
		}

		/// <summary>
		/// A font family name kept as a string, with no check that such a font exists.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public string TimeFontName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeFontName;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeFontName = value;
			}
		}

		/// <summary>
		/// Defaults to 0.0, and a size of 0 or below is accepted here.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double TimeFontSize
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeFontSize;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeFontSize = value;
			}
		}

		/// <summary>
		/// Bold and italic are two separate booleans, so all four combinations can be represented.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool TimeFontBold
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeFontBold;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeFontBold = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public bool TimeFontItalic
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return timeFontItalic;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				timeFontItalic = value;
			}
		}

		/// <summary>
		/// As with the other enabled flags, setting this to false does not reset any of the ellipse
		/// members below it.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public bool EllipsePictureEnabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureEnabled;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipsePictureEnabled = value;
			}
		}

		/// <summary>
		/// A free integer code with no validation, separate from PictureType above.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int EllipsePictureType
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureType;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipsePictureType = value;
			}
		}

		/// <summary>
		/// The upper size limits are plain ints. Nothing here compares them with any picture's
		/// actual size or with the ellipse diameters.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int EllipsePictureMaxWidth
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureMaxWidth;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipsePictureMaxWidth = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int EllipsePictureMaxHeight
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureMaxHeight;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipsePictureMaxHeight = value;
			}
		}

		/// <summary>
		/// CircularSpeed and CircularInterval are doubles, while Interval above is an int. No
		/// shared unit is fixed by this class, so a reader combining them must convert explicitly.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double CircularSpeed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return circularSpeed;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				circularSpeed = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public double CircularInterval
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return circularInterval;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				circularInterval = value;
			}
		}

		/// <summary>
		/// An integer code with no validation; any int is stored.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int EllipsePictureEnlargeMode
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureEnlargeMode;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipsePictureEnlargeMode = value;
			}
		}

		/// <summary>
		/// Unset, this reads 0.0, and no minimum or maximum is enforced.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double EllipsePictureEnlargeScale
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureEnlargeScale;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipsePictureEnlargeScale = value;
			}
		}

		/// <summary>
		/// The enlarge duration, keep duration and enlarge interval are three independent doubles,
		/// and nothing here relates them to one another or rejects negative values.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double EllipsePictureEnlargeDuration
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureEnlargeDuration;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipsePictureEnlargeDuration = value;
			}
		}

		/// <summary>
		/// An integer code for an easing choice. The class does not map it to any WPF easing type,
		/// so the code that reads it decides which values are valid.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int CircularEasingFunction
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return circularEasingFunction;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				circularEasingFunction = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public double EnlargedEllipsePictureKeepDuration
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return enlargedEllipsePictureKeepDuration;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				enlargedEllipsePictureKeepDuration = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public double EllipsePictureEnlargeInterval
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureEnlargeInterval;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipsePictureEnlargeInterval = value;
			}
		}

		/// <summary>
		/// The centre coordinates are ints, so fractional positions are lost if a double is cast
		/// in; for example, an explicit cast of 120.7 truncates to 120 before it reaches this
		/// setter.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int EllipseCenterX
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipseCenterX;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipseCenterX = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int EllipseCenterY
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipseCenterY;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipseCenterY = value;
			}
		}

		/// <summary>
		/// Zero or negative diameters are accepted here, since the setter assigns without checking.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int EllipseDiameterX
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipseDiameterX;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipseDiameterX = value;
			}
		}

		[global::System.Runtime.Serialization.DataMember]
		public int EllipseDiameterY
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipseDiameterY;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipseDiameterY = value;
			}
		}

		/// <summary>
		/// With no Order set on any DataMember, DataContractSerializer writes these members in
		/// ordinal alphabetical order, whatever their order in the source. For example,
		/// EllipseAngle is written before EllipseCenterX, and BackColor before BackPicture. Like
		/// PictureAngle, this value is stored without wrapping.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public double EllipseAngle
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipseAngle;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipseAngle = value;
			}
		}

		/// <summary>
		/// An integer code stored apart from EllipseAngle; nothing here relates the two.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int EllipseOrientation
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipseOrientation;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				ellipseOrientation = value;
			}
		}

		/// <summary>
		/// This count is not tied to any collection, because the class holds no list of ellipse
		/// pictures. The number is the only record here of how many are meant.
		/// </summary>
		[global::System.Runtime.Serialization.DataMember]
		public int EllipsePictureCount
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ellipsePictureCount;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Like every other setter here, this one neither raises events nor validates. A
				// member added to the class without DataMember on its property would not be
				// serialized.
				ellipsePictureCount = value;
			}
		}
	}
}
