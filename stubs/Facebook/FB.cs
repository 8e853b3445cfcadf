// Stand-in for the Facebook SDK for Unity, not Facebook: no network and one player. A score POSTed to
// "/me/scores" is kept for the player; a GET of "/app/scores" answers the kept scores as Graph data.
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result);

    public enum HttpMethod
    {
        GET,
        POST
    }

    public interface IGraphResult
    {
        IDictionary<string, object> ResultDictionary { get; }
    }

    public static class FB
    {
        private const string playerName = "Player";
        private static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete = null)
        {
            // Init finishes and calls back before returning, while the real SDK initializes
            // asynchronously.
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp()
        {
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            string path = query.Split('?')[0];
            if (method == HttpMethod.POST && path == "/me/scores")
            {
                scores[playerName] = long.Parse(formData["score"]);
                result["success"] = true;
            }
            else if (method == HttpMethod.GET && path == "/app/scores")
            {
                result["data"] = scores.OrderByDescending(entry => entry.Value).Select(entry => (object)new Dictionary<string, object>
                {
                    ["score"] = entry.Value,
                    ["user"] = new Dictionary<string, object> { ["name"] = entry.Key }
                }).ToList();
            }
            // The callback runs before API returns, unlike the real asynchronous Graph call, and
            // other paths answer an empty dictionary.
            callback?.Invoke(new GraphResult(result));
        }

        private class GraphResult : IGraphResult
        {
            public GraphResult(IDictionary<string, object> result)
            {
                ResultDictionary = result;
            }

            public IDictionary<string, object> ResultDictionary { get; }
        }
    }
}
