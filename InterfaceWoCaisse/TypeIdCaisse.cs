/*
 * Distinguishes string from integer values, with explicit numbers 0 and 1.
 */
namespace InterfaceWoCaisse
{
    public enum TypeIdCaisse
    {
        String = 0,
        Integer = 1
    }
}
