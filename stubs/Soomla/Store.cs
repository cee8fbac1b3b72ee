// Stand-in for the Soomla store plugin, not Soomla itself: a billing service can't be had here.
// It keeps the catalogue and the balances in memory; its market answers every purchase unpaid,
// unless a test's own call to StandInMarket.PayNextPurchase says otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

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

    public class VirtualCurrency { }

    public class VirtualCurrencyPack { }

    public class VirtualCategory { }

    public abstract class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        /// <summary>
        /// The price is ignored, so no price is kept, unlike Soomla, whose market purchase carries
        /// it.
        /// </summary>
        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
        }

        public string ProductId { get; }
    }

    public class PurchasableVirtualItem
    {
        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
        {
            ItemId = itemId;
            PurchaseType = purchaseType;
        }

        public string ItemId { get; }
        public PurchaseType PurchaseType { get; }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>A good bought once and owned for good.</summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized = delegate { };
        public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
    }

    public static class SoomlaStore
    {
        internal static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();

        /// <summary>Takes the catalogue's goods.</summary>
        public static void Initialize(IStoreAssets storeAssets)
        {
            goods.Clear();
            // Only the goods are taken; the version, currencies, currency packs and categories
            // that Soomla also keeps are ignored here.
            foreach (var good in storeAssets.GetGoods()) goods[good.ItemId] = good;
            Debug.Log("Soomla store (stand-in): initialized with " + goods.Count + " goods");
            StoreEvents.OnSoomlaStoreInitialized();
        }

        public static void StopIabServiceInBg() { Debug.Log("Soomla store (stand-in): billing service stopped"); }
    }

    public static class StoreInventory
    {
        internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        public static int GetItemBalance(string itemId)
        {
            int balance;
            return balances.TryGetValue(itemId, out balance) ? balance : 0;
        }

        /// <summary>A market good starts a market purchase, which the stand-in market answers.</summary>
        public static void BuyItem(string itemId)
        {
            VirtualGood good;
            if (!SoomlaStore.goods.TryGetValue(itemId, out good))
                throw new InvalidOperationException("Soomla store (stand-in): no item " + itemId);
            var market = good.PurchaseType as PurchaseWithMarket;
            if (market == null) return;
            StoreEvents.OnMarketPurchaseStarted(good);
            if (!StandInMarket.TakePayment())
            {
                Debug.Log("Soomla store (stand-in): the market answers unpaid for " + market.ProductId);
                return;
            }
            // Each paid purchase adds one, even for a LifetimeVG, whose balance Soomla keeps at
            // one.
            balances[itemId] = GetItemBalance(itemId) + 1;
            // The product id is passed where Soomla passes the purchase's developer payload, which
            // is empty for BuyItem without one.
            StoreEvents.OnItemPurchased(good, market.ProductId);
        }
    }

    /// <summary>Stand-in only: the market's answer, unpaid unless a test's own call sets it.</summary>
    public static class StandInMarket
    {
        static bool payNext;

        public static void PayNextPurchase() { payNext = true; }

        /// <summary>Forgets the catalogue, the balances, the handlers and a pending payment.</summary>
        public static void Reset()
        {
            payNext = false;
            SoomlaStore.goods.Clear();
            StoreInventory.balances.Clear();
            StoreEvents.OnSoomlaStoreInitialized = delegate { };
            StoreEvents.OnItemPurchased = delegate { };
            StoreEvents.OnMarketPurchaseStarted = delegate { };
        }

        internal static bool TakePayment()
        {
            var paid = payNext;
            payNext = false;
            return paid;
        }
    }
}
