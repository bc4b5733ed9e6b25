/*
 * Checks the platform services around the game: the Android leaderboard proxy on Play Games, the
 * iOS proxy on Game Center, the store catalogue of goods, and an app-state client that reports
 * itself unsupported. The objects are built directly, without loading a scene, and the checks read
 * the engine log or returned values.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using Xunit;

public class ServiceTests : Stage
{
    [Fact]
    public void AndroidLeaderboardSignsInOnPlayGamesThenShows()
    {
        GamecenterProxy proxy = new AndroidGamecenterProxy();
        // Building the Android proxy is expected to make Play Games the active social platform.
        Assert.IsType<PlayGamesPlatform>(Social.Active);

        proxy.showLeaderboard();
        // The first show signs in and then shows, and these are the only two log lines.
        Assert.Equal(new[] { "signed in: local user on Play Games", "leaderboard shown on Play Games: LEADERBOARD_ID_PLACEHOLDER" }, EngineHost.Log);

        proxy.showLeaderboard();
        // A second show must not sign in again.
        Assert.Single(EngineHost.Log.FindAll(l => l.StartsWith("signed in")));
        Assert.Equal(2, EngineHost.Log.FindAll(l => l.StartsWith("leaderboard shown")).Count);
    }

    [Fact]
    public void IOSLeaderboardSignsInOnGameCenterThenShowsTheWeek()
    {
        GamecenterProxy proxy = new IOSGamecenterProxy();
        // Building the iOS proxy turns the achievement banner off.
        Assert.True(Logged("Game Center achievement banner: False"));

        proxy.showLeaderboard();

        Assert.True(Logged("signed in: local user on Game Center"));
        // The leaderboard is shown last, with the week as its time scope.
        Assert.Equal("leaderboard shown on Game Center: YOUR_LEADERBOARD_ID Week", EngineHost.Log[EngineHost.Log.Count - 1]);
    }

    [Fact]
    public void StoreCatalogueHasSixGoodsWithIdsAndPrices()
    {
        IStoreAssets assets = new ExampleAssets();
        VirtualGood[] goods = assets.GetGoods();

        Assert.Equal(6, goods.Length);
        Assert.Equal(new[] { "disable_ads", "gold_x1", "gold_x2", "gold_x3", "gold_x4", "gold_add_x2" }, Array.ConvertAll(goods, g => g.ItemId));
        // The sixth good is a lifetime item bought through the market at 2.68; the second is
        // single-use.
        PurchaseWithMarket doubler = (PurchaseWithMarket)goods[5].PurchaseType;
        Assert.Equal(ExampleAssets.GOLD_ADD_X2_ID, doubler.ProductId);
        Assert.Equal(2.68, doubler.Price);
        Assert.IsType<LifetimeVG>(goods[5]);
        Assert.IsType<SingleUseVG>(goods[1]);
        Assert.Empty(assets.GetCurrencies());
        Assert.Empty(assets.GetCurrencyPacks());
        Assert.Empty(assets.GetCategories());
    }

    [Fact]
    public void UnsupportedAppStateClientThrowsItsMessage()
    {
        AppStateClient client = new UnsupportedAppStateClient("no app state");

        Assert.Equal("no app state", Assert.Throws<NotImplementedException>(() => client.LoadState(0, null)).Message);
        Assert.Equal("no app state", Assert.Throws<NotImplementedException>(() => client.UpdateState(0, new byte[0], null)).Message);
        // Both calls throw NotImplementedException carrying the given message, and a null message
        // is rejected at construction.
        Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
    }
}
