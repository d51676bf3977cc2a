/*
 * Data contract passed to AddPresence: the guest, ten detail texts, barcode, seat, client time,
 * user name and IP, plus photo, ink and window as byte arrays where PresenceTable keeps strings
 * under the same names.
 */
using System;
using System.Runtime.Serialization;

namespace SigninService
{
	[DataContract]
	public class ClientPresenceData
	{
		[DataMember]
		public int GuestID { get; set; }

		[DataMember]
		public string Detail1 { get; set; }

		[DataMember]
		public string Detail2 { get; set; }

		[DataMember]
		public string Detail3 { get; set; }

		[DataMember]
		public string Detail4 { get; set; }

		[DataMember]
		public string Detail5 { get; set; }

		[DataMember]
		public string Detail6 { get; set; }

		[DataMember]
		public string Detail7 { get; set; }

		[DataMember]
		public string Detail8 { get; set; }

		[DataMember]
		public string Detail9 { get; set; }

		[DataMember]
		public string Detail10 { get; set; }

		[DataMember]
		public string Barcode { get; set; }

		[DataMember]
		public string Seat { get; set; }

		/// <summary>
		/// Comes from the client; PresenceTable also has a ServerTime that this contract lacks.
		/// </summary>
		[DataMember]
		public DateTime ClientTime { get; set; }

		[DataMember]
		public string UserName { get; set; }

		[DataMember]
		public string IP { get; set; }

		[DataMember]
		public byte[] PhotoFile { get; set; }

		[DataMember]
		public byte[] InkFile { get; set; }

		[DataMember]
		public byte[] WindowFile { get; set; }
	}
}
