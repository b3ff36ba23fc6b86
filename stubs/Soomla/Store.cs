// Stand-in for the Soomla store: a local catalogue, balances kept in PlayerPrefs, a market that answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public class SoomlaStore
    {
        /// <summary>Registers the currencies, goods and packs, then raises OnSoomlaStoreInitialized.</summary>
        public static bool Initialize(IStoreAssets storeAssets)
        {
            var items = new Dictionary<string, VirtualItem>();
            foreach (var c in storeAssets.GetCurrencies()) items[c.ID] = c;
            foreach (var g in storeAssets.GetGoods()) items[g.ID] = g;
            foreach (var p in storeAssets.GetCurrencyPacks()) items[p.ID] = p;
            StoreInfo.Items = items;
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
            return true;
        }

        /// <summary>The market stand-in has no purchases to restore.</summary>
        public static void RestoreTransactions() { }
    }

    public class StoreInfo
    {
        /// <summary>Null until SoomlaStore.Initialize: a lookup before it fails with a NullReferenceException.</summary>
        internal static Dictionary<string, VirtualItem> Items;

        internal static VirtualItem GetItemByItemId(string itemId)
        {
            return Items.TryGetValue(itemId, out var item) ? item : throw new VirtualItemNotFoundException(itemId);
        }
    }

    public class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;

        public class StoreEventPusher { }
    }

    public class VirtualCurrencyStorage { }

    public class VirtualGoodsStorage { }

    /// <summary>The test-facing market: it answers unpaid unless a test sets PayNextPurchases.</summary>
    public static class StoreMarketStandIn
    {
        /// <summary>Set only by a test: while true, the market pays every real-money purchase.</summary>
        public static bool PayNextPurchases;
        /// <summary>Product ids of the real-money purchases the market was asked for, in order.</summary>
        public static readonly List<string> Requests = new List<string>();

        public static void Reset() { PayNextPurchases = false; Requests.Clear(); }
    }

    public static class StoreInventory
    {
        const string BalanceKey = "soomla.balance.";

        public static int GetItemBalance(string itemId)
        {
            return PlayerPrefs.GetInt(BalanceKey + StoreInfo.GetItemByItemId(itemId).ID);
        }

        /// <summary>A currency pack gives its currency amount per unit.</summary>
        public static void GiveItem(string itemId, int amount)
        {
            Change(StoreInfo.GetItemByItemId(itemId), amount);
        }

        public static void TakeItem(string itemId, int amount)
        {
            Change(StoreInfo.GetItemByItemId(itemId), -amount);
        }

        /// <summary>
        /// Priced in an item: takes the price and gives one, or throws InsufficientFundsException and
        /// changes nothing. Priced in money: the market answers (StoreMarketStandIn).
        /// A lifetime good already owned is not bought again.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            var item = StoreInfo.GetItemByItemId(itemId) as PurchasableVirtualItem
                ?? throw new VirtualItemNotFoundException(itemId);
            if (item is LifetimeVG && GetItemBalance(itemId) > 0) return;
            if (item.PurchaseType is PurchaseWithVirtualItem price)
            {
                if (GetItemBalance(price.TargetItemId) < price.Amount) throw new InsufficientFundsException(price.TargetItemId);
                TakeItem(price.TargetItemId, price.Amount);
            }
            else
            {
                StoreMarketStandIn.Requests.Add(((PurchaseWithMarket)item.PurchaseType).ProductId);
                if (!StoreMarketStandIn.PayNextPurchases)
                {
                    StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
                    return;
                }
            }
            GiveItem(itemId, 1);
            StoreEvents.OnItemPurchased?.Invoke(item, "");
        }

        static void Change(VirtualItem item, int amount)
        {
            if (item is VirtualCurrencyPack pack)
            {
                Change(StoreInfo.GetItemByItemId(pack.CurrencyItemId), pack.CurrencyAmount * amount);
                return;
            }
            int old = PlayerPrefs.GetInt(BalanceKey + item.ID);
            int now = Math.Max(0, old + amount);
            if (item is LifetimeVG) now = Math.Min(now, 1);
            PlayerPrefs.SetInt(BalanceKey + item.ID, now);
            if (item is VirtualCurrency currency) StoreEvents.OnCurrencyBalanceChanged?.Invoke(currency, now, now - old);
        }
    }
}
