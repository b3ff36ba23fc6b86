// Stand-in for the Soomla store's item and price classes: plain data that StoreInventory reads.
namespace Soomla
{
    public abstract class SoomlaEntity<T>
    {
        public string ID, Name, Description;

        protected SoomlaEntity(string name, string description, string id)
        {
            Name = name; Description = description; ID = id;
        }
    }
}

namespace Soomla.Store.BusinessObjects
{
    internal class Placeholder { }
}

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    /// <summary>
    /// Soomla's VirtualItem gives, takes and counts its own balance; this one holds only data, and
    /// StoreInventory keeps the balances in PlayerPrefs.
    /// </summary>
    public abstract class VirtualItem : SoomlaEntity<VirtualItem>
    {
        protected VirtualItem(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId) { PurchaseType = purchaseType; }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;

        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId;
        }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>A good bought once and kept: its balance is 0 or 1.</summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>
    /// Soomla's category holds a name and the ids of its goods; this one is empty.
    /// </summary>
    public class VirtualCategory { }

    public abstract class PurchaseType { }

    /// <summary>Priced in real money: bought through the market (StoreMarketStandIn).</summary>
    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId;
        public double Price;

        public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
    }

    /// <summary>Priced in another item, usually a currency.</summary>
    public class PurchaseWithVirtualItem : PurchaseType
    {
        public string TargetItemId;
        public int Amount;

        public PurchaseWithVirtualItem(string targetItemId, int amount) { TargetItemId = targetItemId; Amount = amount; }
    }

    public class VirtualItemNotFoundException : System.Exception
    {
        public VirtualItemNotFoundException(string itemId) : base("No virtual item with id " + itemId) { }
    }

    public class InsufficientFundsException : System.Exception
    {
        public InsufficientFundsException(string itemId) : base("Not enough " + itemId) { }
    }
}
