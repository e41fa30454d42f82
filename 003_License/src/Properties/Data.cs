// The vendor's activation key: Key1 is the hex 3DES key that decrypts ActivationResponse.txt.gz.
// It is the vendor's secret and ships only as a placeholder, so no activation file is accepted.
namespace License.Properties
{
    internal static class Data
    {
        internal static string Key1 => "<ACTIVATION_KEY1>";
    }
}
