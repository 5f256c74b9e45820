/*
 * Exposes four string properties. Each one returns the same fixed literal on every call.
 */
namespace Core.Database.Elratro_Certification_Login_Embedded_Db;

internal static class KeyDataValues26
{
    public static string token1 => "<KEY_DATA_PART_1>";

    public static string token2 => "<KEY_DATA_PART_2>";

    public static string token3 => "<KEY_DATA_PART_3>";

    public static string token4 => "<KEY_DATA_PART_4>";
}
