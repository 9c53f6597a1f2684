/*
 * Runs the product lookup against a local Python script serving fixed pages. xUnit builds a new
 * instance of this class for each test, so each test starts its own script in the constructor and
 * Dispose kills it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using MCDB_Amazon;
using Xunit;

namespace RomCopy.Tests
{
    /// <summary>Runs the lookup against stubs/store.py, the stand-in store, on 127.0.0.1.</summary>
    public class StoreTests : IDisposable
    {
        readonly Process store;

        public StoreTests()
        {
            store = Process.Start(new ProcessStartInfo("python3", "\"" + Ui.RepoFile("stubs/store.py") + "\" 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            var banner = store.StandardOutput.ReadLine();
            // The base address is the script's first printed line from its first "http" onward,
            // with a {0} slot for the query appended; being static, it is shared by every test in
            // the process.
            AmazonAffiliateHelper.AmazonSearchUrl = banner.Substring(banner.IndexOf("http")) + "{0}&ref=nb_sb_noss";
        }

        public void Dispose() => store.Kill();

        [Fact]
        public async Task LookupReadsTitlesImagesLinksAndPrices()
        {
            var sticks = await AmazonAffiliateHelper.GetRecommendedProductsAsync("アーケードスティック");
            Assert.Equal(new[] { "アーケードスティック ファイター", "アーケードスティック ミニ" }, sticks.Select(p => p.Title));
            Assert.Equal(new[] { "https://img.example/stick1.jpg", "https://img.example/stick2.jpg" }, sticks.Select(p => p.ImageUrl));
            Assert.Equal("https://www.amazon.jp/gp/product/B0STICK001/?tag=YOUR_TRACKING_ID", sticks[0].Url);
            Assert.Equal(new[] { 12800m, 5480m }, sticks.Select(p => p.Price));
            Assert.Equal(new[] { "￥12,800", "￥5,480" }, sticks.Select(p => p.PriceString));

            // Items without a price are expected as 0 and an empty string, not dropped from the
            // result.
            var unpriced = await AmazonAffiliateHelper.GetRecommendedProductsAsync("ゲーム");
            Assert.Equal(2, unpriced.Count);
            Assert.All(unpriced, p => Assert.Equal((0m, ""), (p.Price, p.PriceString)));

            // A query with no matches yields an empty list rather than null.
            Assert.Empty(await AmazonAffiliateHelper.GetRecommendedProductsAsync("no such item"));
        }
    }
}
