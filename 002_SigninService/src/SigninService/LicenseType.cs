/*
 * Kinds of licence the sign-in service tells apart, as an enum.
 */
namespace SigninService
{
	public enum LicenseType
	{
		Trial,
		Hire,
		HASP
	}
}
