/*
 * Fetches a product search results page for a keyword, parses the HTML with HtmlAgilityPack, and
 * turns result blocks into product records carrying affiliate links. GetRecommendedProductsAsync
 * formats the escaped keyword into AmazonSearchUrl and selects result containers by CSS class.
 * From each container it pulls a title, an image source, a product code taken from a /dp/ link,
 * and an optional price parsed with Japanese culture rules. Blocks with a title, an image and a
 * code are kept, each with a link rebuilt from AmazonAssociateUrl and AffiliateTrackingId.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HtmlAgilityPack;

namespace MCDB_Amazon
{
    public class AmazonAffiliateProduct
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Url { get; set; }
        public decimal Price { get; set; }
        public string PriceString { get; set; }
    }

    public class AmazonAffiliateHelper
    {
        private static readonly string AffiliateTrackingId = "YOUR_TRACKING_ID";
        private static readonly string AmazonAssociateUrl = "https://www.amazon.jp/gp/product/{0}/?tag={1}";
        // 検索ページのアドレス ({0} にキーワード)
        public static string AmazonSearchUrl = "https://www.amazon.jp/s?k={0}&ref=nb_sb_noss";

        public static async Task<List<AmazonAffiliateProduct>> GetRecommendedProductsAsync(string keyword)
        {
            var products = new List<AmazonAffiliateProduct>();
            using (var httpClient = new HttpClient())
            {
                // A null keyword becomes empty, and escaping keeps spaces and symbols from
                // breaking the query string; the body is read whatever the status code.
                var response = await httpClient.GetAsync(string.Format(AmazonSearchUrl, Uri.EscapeDataString(keyword ?? "")));
                var html = await response.Content.ReadAsStringAsync();

                var doc = new HtmlDocument();
                doc.LoadHtml(html);

                // SelectNodes returns null, not an empty collection, when nothing matches, which
                // is why the null check follows.
                var productNodes = doc.DocumentNode.SelectNodes("//div[contains(@class, 'sg-col-inner')]");
                if (productNodes != null)
                {
                    foreach (var node in productNodes)
                    {
                        var title = node.SelectSingleNode(".//span[contains(@class, 'a-size-base-plus')]")?.InnerText;
                        var imageUrl = node.SelectSingleNode(".//img")?.GetAttributeValue("src", null);

                        var asin = "";
                        var linkNode = node.SelectSingleNode(".//a[contains(@href, '/dp/')]");
                        if (linkNode != null)
                        {
                            var urlPath = linkNode.GetAttributeValue("href", null);
                            if (urlPath != null)
                            {
                                // Example: an href of "/Item-Name/dp/B0ABC123/ref=sr_1_1" gives
                                // group 1 "B0ABC123", because the capture stops at the next slash.
                                var match = new Regex(@"/dp/([^/]+)").Match(urlPath);
                                if (match.Success)
                                {
                                    asin = match.Groups[1].Value;
                                }
                            }
                        }

                        decimal price = 0m;
                        string priceString = "";
                        var priceNode = node.SelectSingleNode(".//span[contains(@class, 'a-offscreen')]");
                        if (priceNode != null)
                        {
                            var priceText = priceNode.InnerText.Trim();
                            // 価格をパース
                            if (decimal.TryParse(priceText, System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.GetCultureInfo("ja-JP"), out price))
                            {
                                priceString = priceText;
                            }
                            else
                            {
                                price = 0m;
                            }
                        }
                        else
                        {
                            price = 0m;
                        }

                        // タイトル、画像URL、ASINの3つが取得できたら
                        if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(imageUrl) && !string.IsNullOrEmpty(asin))
                        {
                            var product = new AmazonAffiliateProduct
                            {
                                Title = title,
                                ImageUrl = imageUrl,
                                Url = string.Format(AmazonAssociateUrl, asin, AffiliateTrackingId), // アフィリエイトリンクを生成
                                Price = price,
                                PriceString = priceString
                            };
                            products.Add(product);
                        }
                    }
                }
            }
            // An empty list comes back when no containers match or none yields all three required
            // values.
            return products;
        }
    }
}
