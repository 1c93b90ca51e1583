/*
 * Conversion delegates: an untyped object-to-object form and a generic form typed on both ends.
 */
namespace LitJson
{
	internal delegate object ImporterFunc (object input);
	public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
}
