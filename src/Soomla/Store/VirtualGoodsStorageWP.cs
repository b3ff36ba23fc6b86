/*
 * Empty subclass of VirtualGoodsStorage that inherits all behaviour without change.
 */
using Soomla;
using Soomla.Store.BusinessObjects;
using MiniJSON;

namespace Soomla.Store
{
	public class VirtualGoodsStorageWP : VirtualGoodsStorage{
	}
}
