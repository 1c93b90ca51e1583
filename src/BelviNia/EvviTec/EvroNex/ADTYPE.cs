/*
 * Two ad kinds; by declaration order, icon is 0 and insert is 1.
 */
namespace BelviNia.EvviTec.EvroNex
{
	public enum ADTYPE
	{
		icon,
		insert,
	}
}
