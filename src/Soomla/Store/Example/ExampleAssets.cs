/*
 * Declares the catalog for the Soomla store. GetGoods returns six virtual goods: a lifetime coin
 * doubler, a lifetime ad remover and four single-use gold packs, each bought through the market
 * under its product ID. Currencies, currency packs and categories are empty arrays, and GetVersion
 * returns 0.
 */
using Soomla.Store;

namespace Soomla.Store.Example
{
public class ExampleAssets : IStoreAssets
{
		public int GetVersion() {
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{};
		}
		
		public VirtualGood[] GetGoods() {
			// The goods are returned in this array order. C# initializes the static fields before
			// the class is first used, so none of these entries is null here.
			return new VirtualGood[] { NO_ADS_LTVG, ADD_GOLD_X1, ADD_GOLD_X2, ADD_GOLD_X3, ADD_GOLD_X4, ADD_X2_GOLD};
		}

        public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{};
		}

		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}

        /** Static Final Members **/
 
        public const string NO_ADS_PRODUCT_ID = "disable_ads";
        /// <summary>
        /// Each ID serves as both the item id and the market product id of its good.
        /// </summary>
        public const string GOLD_X1_ID = "gold_x1";
        public const string GOLD_X2_ID = "gold_x2";
        public const string GOLD_X3_ID = "gold_x3";
        public const string GOLD_X4_ID = "gold_x4";
        public const string GOLD_ADD_X2_ID = "gold_add_x2";

        /** Virtual Goods **/
        public static VirtualGood ADD_X2_GOLD = new LifetimeVG(
            "Coin doubler", // name
            "Coin doubler!", // description
            "gold_add_x2", // item id
            new PurchaseWithMarket(GOLD_ADD_X2_ID, 2.68));
    
        public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
            "Disable Ads", // name
            "Disable Ads!", // description
            NO_ADS_PRODUCT_ID, // item id
            new PurchaseWithMarket(NO_ADS_PRODUCT_ID, .99));

        /// <summary>
        /// The gold amount appears only in the name and description strings; no amount is passed to
        /// the constructor.
        /// </summary>
        public static VirtualGood ADD_GOLD_X1 = new SingleUseVG(
            "Buy 1000 gold", // name
            "Buy 1000 gold!", // description
            GOLD_X1_ID, // item id
            new PurchaseWithMarket(GOLD_X1_ID, 1.99));

        public static VirtualGood ADD_GOLD_X2 = new SingleUseVG(
            "Buy 2000 gold", // name
            "Buy 2000 gold!", // description
            GOLD_X2_ID, // item id
            new PurchaseWithMarket(GOLD_X2_ID, 2.99));

        public static VirtualGood ADD_GOLD_X3 = new SingleUseVG(
            "Buy 3000 gold", // name
            "Buy 3000 gold!", // description
            GOLD_X3_ID, // item id
            new PurchaseWithMarket(GOLD_X3_ID, 4.99));

        public static VirtualGood ADD_GOLD_X4 = new SingleUseVG(
            "Buy 4000 gold", // name
            "Buy 4000 gold!", // description
            GOLD_X4_ID, // item id
            new PurchaseWithMarket(GOLD_X4_ID, 6.99));

}
}
