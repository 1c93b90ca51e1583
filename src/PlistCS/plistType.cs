/*
 * Property-list format choice; Auto is 0, the default, and Binary and Xml follow.
 */
namespace PlistCS {
    public enum plistType {
        Auto,
        Binary,
        Xml
    }
}
