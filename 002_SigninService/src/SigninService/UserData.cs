/*
 * A user account record that WCF serializes under its data contract.
 */
using System.Runtime.Serialization;

namespace SigninService
{
	[DataContract]
	public class UserData
	{
		[DataMember]
		public int UserID { get; set; }

		[DataMember]
		public string UserName { get; set; }

		[DataMember]
		public string Password { get; set; }

		[DataMember]
		public string Memo { get; set; }
	}
}
