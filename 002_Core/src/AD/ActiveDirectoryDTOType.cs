/*
 * Kinds of directory object. Unknown is zero and therefore the default.
 */
namespace Core.AD
{
    public enum ActiveDirectoryDTOType
    {
        Unknown,
        User,
        Group,
        Computer
    }
}
