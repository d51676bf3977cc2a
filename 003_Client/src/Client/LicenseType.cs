/*
 * The client's licence state, one of two enum values.
 */
namespace Client
{
    public enum LicenseType
    {
        Demo,
        Licensed
    }
}
