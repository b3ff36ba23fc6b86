/*
 * Subclass of SoomlaStore that adds nothing; its empty constructor only runs the base constructor.
 */
using Soomla;
using Soomla.Store;
using UnityEngine;

namespace Soomla.Store
{
    public class SoomlaStoreWP : SoomlaStore{
		public SoomlaStoreWP(){
		}
    }
}
