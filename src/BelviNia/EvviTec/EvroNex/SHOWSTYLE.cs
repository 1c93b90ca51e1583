/*
 * Two display styles; by declaration order, icon is 0 and floating is 1.
 */
namespace BelviNia.EvviTec.EvroNex
{
	public enum SHOWSTYLE
	{
		icon,
		floating,
	}
}
