/*
 * Data contract that carries one guest across the service: GuestID, ten text fields, barcode, seat
 * and the photo as a byte array rather than an image, each sent because it is marked DataMember.
 */
using System.Runtime.Serialization;

namespace SigninService
{
	[DataContract]
	public class ClientGuestData
	{
		[DataMember]
		public int GuestID { get; set; }

		[DataMember]
		public string Field1 { get; set; }

		[DataMember]
		public string Field2 { get; set; }

		[DataMember]
		public string Field3 { get; set; }

		[DataMember]
		public string Field4 { get; set; }

		[DataMember]
		public string Field5 { get; set; }

		[DataMember]
		public string Field6 { get; set; }

		[DataMember]
		public string Field7 { get; set; }

		[DataMember]
		public string Field8 { get; set; }

		[DataMember]
		public string Field9 { get; set; }

		[DataMember]
		public string Field10 { get; set; }

		[DataMember]
		public string Barcode { get; set; }

		[DataMember]
		public string Seat { get; set; }

		[DataMember]
		public byte[] Photo { get; set; }
	}
}
