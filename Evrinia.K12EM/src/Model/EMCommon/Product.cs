namespace Evrinia.K12EM.Model.EMCommon
{
    /// <summary>
    /// The products and their default server addresses.
    /// </summary>
    public static class Product
    {
        public static class VC4
        {
            public const string DefaultWS = "http://localhost/SimpleVC4WS2/";
        }
    }

    /// <summary>
    /// Where a product's help and support pages are.
    /// </summary>
    public static class ProductSupport
    {
        /// <summary>
        /// The support page of a topic, under the product's default server.
        /// </summary>
        public static string GetSupportUrl(string productId, string topic)
        {
            return Product.VC4.DefaultWS + "Support.htm?product=" + productId + "&topic=" + topic;
        }
    }
}
