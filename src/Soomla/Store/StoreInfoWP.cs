/*
 * Empty subclass of StoreInfo that inherits all behaviour unchanged.
 */
using Soomla;
using Soomla.Store.BusinessObjects;
using MiniJSON;

namespace Soomla.Store { 
	public class StoreInfoWP : StoreInfo {
	}
}
