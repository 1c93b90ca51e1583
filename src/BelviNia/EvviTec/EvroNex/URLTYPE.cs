/*
 * Three link target kinds, numbered 0, 1 and 2 in declaration order.
 */
namespace BelviNia.EvviTec.EvroNex
{
	public enum URLTYPE
	{
		app,
		h5,
		scheme,
	}
}
