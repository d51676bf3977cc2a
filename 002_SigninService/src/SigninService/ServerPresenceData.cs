/*
 * Carries one presence record through DataContractSerializer serialization: two integer
 * identifiers, ten free-text fields, a barcode, a seat, two timestamps, a user name, an IP string
 * and three file references. Each public property only reads or writes its private backing field,
 * with no validation, trimming or conversion, so what a caller or the serializer stores is exactly
 * what is returned. State lives only in those fields. There are no methods and no required order
 * of calls, and an instance can be filled property by property in any sequence.
 */
namespace SigninService
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// With DataContract the serializer is opt-in, so only properties marked DataMember travel on
    /// the wire and the private fields themselves are never written directly. A new property left
    /// without DataMember is silently dropped from every message.
    /// </summary>
    [DataContract]
    public class ServerPresenceData
    {
        /// <summary>
        /// Hiding the backing fields from the debugger leaves only the public properties visible
        /// when an instance is inspected, which avoids showing each value twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int presenceID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int guestID;
        /// <summary>
        /// All ten custom fields are strings and start as null, so a message that omits one of them
        /// leaves that property null rather than empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField5;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField6;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField7;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField8;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField9;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customField10;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string barcode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string seat;
        /// <summary>
        /// DateTime is a value type, so a time that is never set, or is missing from an incoming
        /// message, stays DateTime.MinValue instead of null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime clientTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime serverTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string userName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string ip;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string photoFile;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string inkFile;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string windowFile;

        /// <summary>
        /// A DataMember with no Name uses the property name as the wire element name, so renaming
        /// PresenceID or any other unnamed property changes the contract and breaks peers that
        /// still expect the old name. With no Order given, members are written in alphabetical
        /// order of their wire names.
        /// </summary>
        [DataMember]
        public int PresenceID
        {
            // NoInlining only stops the JIT from inlining the accessor. Behaviour is unchanged:
            // the getter returns the field and the setter overwrites it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.presenceID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.presenceID = value;
            }
        }

        [DataMember]
        public int GuestID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.guestID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.guestID = value;
            }
        }

        /// <summary>
        /// The wire name is fixed as Field1 here, so the C# property can be renamed freely, but
        /// changing the Name string breaks existing clients. The same pattern runs through Field10.
        /// </summary>
        [DataMember(Name = "Field1")]
        public string CustomField1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField1 = value;
            }
        }

        [DataMember(Name = "Field2")]
        public string CustomField2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField2 = value;
            }
        }

        [DataMember(Name = "Field3")]
        public string CustomField3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField3 = value;
            }
        }

        [DataMember(Name = "Field4")]
        public string CustomField4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField4 = value;
            }
        }

        [DataMember(Name = "Field5")]
        public string CustomField5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField5 = value;
            }
        }

        [DataMember(Name = "Field6")]
        public string CustomField6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField6 = value;
            }
        }

        [DataMember(Name = "Field7")]
        public string CustomField7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField7 = value;
            }
        }

        [DataMember(Name = "Field8")]
        public string CustomField8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField8 = value;
            }
        }

        [DataMember(Name = "Field9")]
        public string CustomField9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField9 = value;
            }
        }

        /// <summary>
        /// Because ordering goes by wire name, Field10 sorts between Field1 and Field2 in the
        /// serialized output rather than after Field9.
        /// </summary>
        [DataMember(Name = "Field10")]
        public string CustomField10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.customField10;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.customField10 = value;
            }
        }

        [DataMember]
        public string Barcode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.barcode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.barcode = value;
            }
        }

        [DataMember]
        public string Seat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.seat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.seat = value;
            }
        }

        /// <summary>
        /// DataContractSerializer writes a DateTime together with its Kind. A Utc value, a Local
        /// value and an Unspecified value with the same clock reading therefore produce different
        /// text, so producers should agree on one Kind for ClientTime and ServerTime.
        /// </summary>
        [DataMember]
        public DateTime ClientTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.clientTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.clientTime = value;
            }
        }

        /// <summary>
        /// ServerTime is an independent field with the same defaults and serialization rules as
        /// ClientTime. Nothing here links the two values or computes one from the other.
        /// </summary>
        [DataMember]
        public DateTime ServerTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.serverTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.serverTime = value;
            }
        }

        [DataMember]
        public string UserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.userName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// The property is named IP in upper case, so the wire element is also IP. Its value is
        /// kept as a free string and is never parsed or checked as an address.
        /// </summary>
        [DataMember]
        public string IP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ip = value;
            }
        }

        /// <summary>
        /// PhotoFile, InkFile and WindowFile are plain strings holding whatever reference the
        /// caller supplies. This class never opens, checks or resolves those files.
        /// </summary>
        [DataMember]
        public string PhotoFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.photoFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.photoFile = value;
            }
        }

        [DataMember]
        public string InkFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.inkFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.inkFile = value;
            }
        }

        [DataMember]
        public string WindowFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.windowFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.windowFile = value;
            }
        }
    }
}
