/*
 * Keeps one shared RestSharp client with its own cookie container; the static constructor builds
 * it from TaoBaoCrawler.Default.DoMain, and ChangClientUrl swaps it out.
 */
namespace TaoBaoCrawler
{
    public static class RestAPIClient
    {
        private static RestSharp.RestClient _Client;

        /// <summary>
        /// Rest客户端
        /// </summary>
        public static RestSharp.RestClient Client
        {
            get { return _Client; }
        }

        static RestAPIClient()
        {
            _Client = new RestSharp.RestClient(TaoBaoCrawler.Default.DoMain);

            //支持Cookie对象模式
            _Client.CookieContainer = new System.Net.CookieContainer();
        }

        /// <summary>
        /// 重新创建客户端
        /// </summary>
        /// <param name="domain"></param>
        public static void ChangClientUrl(string domain)
        {
            // The new client gets a fresh cookie container, so cookies from the previous domain
            // are not carried over, and callers still holding the old Client keep using it.
            _Client = new RestSharp.RestClient(domain);

            //支持Cookie对象模式
            _Client.CookieContainer = new System.Net.CookieContainer();
        }


    }
}
