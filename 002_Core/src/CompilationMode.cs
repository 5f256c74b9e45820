/*
 * Access database engine bitness and version choices, each with a None value.
 */
namespace Core
{
    public enum AccessDatabaseEngineEnum
    {
        X64,
        x86,
        Both,
        None
    }

    public enum AccessDatabaseEngineVersionEnum
    {
        v2010,
        v2016,
        None
    }
}
