/*
 * Holds where an S3 upload landed, as the S3 URL and the bundle file name, both set only in the
 * constructor.
 */
namespace Ixdavan.Zalrolin.Services.LogCollector.LogUpload
{
    public class S3BundleLocation
    {
        public string S3BundleLocationUrl { get; private set; }
        public string BundleFileName { get; private set; }

        public S3BundleLocation(string s3BundleLocationUrl, string bundleFileName)
        {
            S3BundleLocationUrl = s3BundleLocationUrl;
            BundleFileName = bundleFileName;
        }

        /// <summary>
        /// Joins the two parts with a single space, e.g. URL u and name b.zip give "u b.zip".
        /// </summary>
        public string GetStringForCallHome()
        {
            return S3BundleLocationUrl + " " + BundleFileName;
        }

        public override string ToString()
        {
            return "S3BundleLocationUrl: " + S3BundleLocationUrl + ", BundleFileName: " + BundleFileName;
        }
    }
}
