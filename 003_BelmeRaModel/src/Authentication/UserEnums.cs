/*
 * Kinds a signed-in user carries: the user type and the file type of the user's digital
 * signature.
 */
namespace BelmeRa.Model.Authentication
{
    public enum UserType
    {
    }

    public enum DigitalSignatureFileType
    {
        PFX
    }
}
