/*
 * Empty subclass of StoreEvents.StoreEventPusher; all of its behaviour comes from the base class.
 */
using Soomla;
using Soomla.Store;
using MiniJSON;

namespace Soomla.Store {
	public class StoreEventPusherWP : StoreEvents.StoreEventPusher {
	}
}
