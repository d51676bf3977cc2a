/*
 * Holds settings that can be serialized as a data contract: a password, a window's position and
 * size, twelve print values in three sets of four sides, and a TCP port.
 */
using System.Runtime.Serialization;

namespace SigninService
{
	[DataContract]
	public class ProjectData
	{
		[DataMember]
		public string Password { get; set; }

		[DataMember]
		public int ShowWindowLeft { get; set; }

		[DataMember]
		public int ShowWindowTop { get; set; }

		[DataMember]
		public int ShowWindowWidth { get; set; }

		[DataMember]
		public int ShowWindowHeight { get; set; }

		/// <summary>
		/// The top, bottom, left and right values come in three sets: photo, window and ink.
		/// Nothing here checks their ranges or units.
		/// </summary>
		[DataMember]
		public double PrintTopPhoto { get; set; }

		[DataMember]
		public double PrintBottomPhoto { get; set; }

		[DataMember]
		public double PrintLeftPhoto { get; set; }

		[DataMember]
		public double PrintRightPhoto { get; set; }

		[DataMember]
		public double PrintTopWindow { get; set; }

		[DataMember]
		public double PrintBottomWindow { get; set; }

		[DataMember]
		public double PrintLeftWindow { get; set; }

		[DataMember]
		public double PrintRightWindow { get; set; }

		[DataMember]
		public double PrintTopInk { get; set; }

		[DataMember]
		public double PrintBottomInk { get; set; }

		[DataMember]
		public double PrintLeftInk { get; set; }

		[DataMember]
		public double PrintRightInk { get; set; }

		/// <summary>
		/// This is a plain int, so nothing here keeps it within the 0 to 65535 port range.
		/// </summary>
		[DataMember]
		public int TcpPort { get; set; }

		public ProjectData()
		{
		}
	}
}
