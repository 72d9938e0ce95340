// Stands in for the app store's product listing (Google Play / App Store console): the products
// that Purchaser.cs registers, with the texts and prices the store would localise for the player.
// Purchaser reads the coin amount from the first characters of each coin pack's description
// (4 digits for packs 1-3, 5 for packs 4 and 6, 6 for pack 5; the no-ads text's first 6 characters
// are shown as its shop title), so each description begins with exactly that many characters.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    internal static class StoreCatalog
    {
        internal sealed class Entry
        {
            public readonly string title, description, price;
            public Entry(string title, string description, string price)
            {
                this.title = title;
                this.description = description;
                this.price = price;
            }
        }

        internal static readonly Dictionary<string, Entry> products = new Dictionary<string, Entry>
        {
            { "com.spiel.dodger.pack1",      new Entry("Pouch of Coins",    "1000 coins to spend in the shop", "$0.99") },
            { "com.spiel.dodger.pack2",      new Entry("Bag of Coins",      "2500 coins to spend in the shop", "$1.99") },
            { "com.spiel.dodger.pack3",      new Entry("Sack of Coins",     "6000 coins to spend in the shop", "$3.99") },
            { "com.spiel.dodger.pack4",      new Entry("Chest of Coins",    "15000 coins to spend in the shop", "$7.99") },
            { "com.spiel.dodger.pack5",      new Entry("Special Offer Vault", "100000 coins, limited-time offer", "$9.99") },
            { "com.spiel.dodger.pack6",      new Entry("Special Offer Chest", "25000 coins, limited-time offer", "$2.99") },
            { "com.spiel.dodger.noads",      new Entry("Remove Ads",        "No Ads: removes every advertisement", "$2.99") },
            { "com.spiel.dodger.vip",        new Entry("VIP Weekly",        "VIP planes, no ads and 500 daily coins, renewed weekly", "$1.99") },
            { "com.spiel.dodger.vip1month",  new Entry("VIP Monthly",       "VIP planes, no ads and 500 daily coins, renewed monthly", "$4.99") },
            { "com.spiel.dodger.vip1year",   new Entry("VIP Yearly",        "VIP planes, no ads and 500 daily coins, renewed yearly", "$29.99") },
        };
    }
}
