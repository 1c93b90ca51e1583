/*
 * Connection outcome; SUCCESS is 0, so default(ConnectResult) reads as SUCCESS.
 */
namespace BelviNia.LANLANIA
{
	public enum ConnectResult
	{
		SUCCESS,
		FAIL
	}
}
