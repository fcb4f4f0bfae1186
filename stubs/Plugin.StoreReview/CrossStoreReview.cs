// Stands in for Plugin.StoreReview: no store page opens; each request is counted and its app id
// kept for tests to read.
namespace Plugin.StoreReview
{
    public static class CrossStoreReview
    {
        public static bool IsSupported { get; set; } = true;

        public static StoreReviewImplementation Current { get; } = new StoreReviewImplementation();
    }

    public class StoreReviewImplementation
    {
        public int OpenCount { get; private set; }

        public string LastAppId { get; private set; }

        public void OpenStoreReviewPage(string appId)
        {
            OpenCount++;
            LastAppId = appId;
        }
    }
}
