// Stand-in for the Soomla store: no billing here, so every purchase stays unpaid. Balances live in
// memory and start at 0.
using System;
using System.Collections.Generic;

namespace Soomla.Store {

	/// <summary>
	/// The game's items, handed to the store at its start.
	/// </summary>
	public interface IStoreAssets {
	}

	public static class StoreEvents {
		public static event Action OnSoomlaStoreInitialized;

		internal static void Initialized () {
			if (OnSoomlaStoreInitialized != null) {
				OnSoomlaStoreInitialized ();
			}
		}
	}

	public static class SoomlaStore {
		public static void Initialize (IStoreAssets storeAssets) {
			Console.WriteLine ("store started with " + storeAssets.GetType ().Name);
			StoreEvents.Initialized ();
		}
	}

	public static class StoreInventory {
		static readonly Dictionary<string, int> balances = new Dictionary<string, int> ();

		public static int GetItemBalance (string itemId) {
			int balance;
			return balances.TryGetValue (itemId, out balance) ? balance : 0;
		}

		public static void BuyItem (string itemId) {
			Console.WriteLine ("purchase of " + itemId + " not completed: no billing service");
		}

		public static void TakeItem (string itemId, int amount) { balances[itemId] = Math.Max (0, GetItemBalance (itemId) - amount); }

		/// <summary>
		/// For a test's own call only: no start, example or setting gives an item.
		/// </summary>
		public static void GiveItem (string itemId, int amount) { balances[itemId] = GetItemBalance (itemId) + amount; }
	}
}
