/*
 * Empty subclass of VirtualCurrencyStorage that inherits all behaviour unchanged.
 */
namespace Soomla.Store
{
	public class VirtualCurrencyStorageWP : VirtualCurrencyStorage
	{

	}
}
