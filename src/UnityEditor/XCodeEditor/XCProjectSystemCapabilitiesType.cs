/*
 * Three capability kinds, each named with the enum's own name as a prefix.
 */
namespace UnityEditor.XCodeEditor
{
	public enum XCProjectSystemCapabilitiesType
	{
		XCProjectSystemCapabilitiesTypeApplePay,
		XCProjectSystemCapabilitiesTypeApplePush,
		XCProjectSystemCapabilitiesTypeAppleiCloud,
	}
}
