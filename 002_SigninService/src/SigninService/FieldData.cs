/*
 * Data contract for one field definition: its ID, name and visibility.
 */
using System.Runtime.Serialization;

namespace SigninService
{
	[DataContract]
	public class FieldData
	{
		[DataMember]
		public int FieldID { get; set; }

		[DataMember]
		public string FieldName { get; set; }

		[DataMember]
		public bool Visible { get; set; }
	}
}
