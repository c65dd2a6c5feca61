/*
 * Stand-in for the LinqToTwitter package: a LINQ query over a timeline of statuses. The where
 * clause's comparisons (Type, ScreenName, Count) become the parameters of a GET to
 * $TWITTER_API/statuses/<type>_timeline.json, sent by ToListAsync; the reply is a JSON array of
 * statuses in the Twitter API shape. With TWITTER_API unset the call fails as an unreachable
 * server would.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace LinqToTwitter
{
    public class InMemoryCredentialStore
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
    }

    public class ApplicationOnlyAuthorizer
    {
        public InMemoryCredentialStore CredentialStore { get; set; }

        /// <summary>
        /// This only checks that a consumer key and secret are set, then completes at once.
        /// LinqToTwitter's authorizer fetches a bearer token from Twitter, so a wrong key or secret
        /// that fails there passes here.
        /// </summary>
        public Task AuthorizeAsync()
        {
            if (string.IsNullOrEmpty(CredentialStore?.ConsumerKey) || string.IsNullOrEmpty(CredentialStore.ConsumerSecret))
                throw new InvalidOperationException("The consumer key and secret are needed.");
            return Task.CompletedTask;
        }
    }

    public enum StatusType
    {
        Home
    }

    public class Status
    {
        public StatusType Type { get; set; }
        public string ScreenName { get; set; }
        public int Count { get; set; }
        public ulong StatusID { get; set; }
        public string Text { get; set; }
        public User User { get; set; }
        public Entities Entities { get; set; }
    }

    public class User
    {
        public string ProfileImageUrl { get; set; }
    }

    public class Entities
    {
        public List<MediaEntity> MediaEntities { get; set; }
    }

    public class MediaEntity
    {
        public string MediaUrl { get; set; }
    }

    public class TwitterContext : IDisposable
    {
        public TwitterContext(ApplicationOnlyAuthorizer authorizer)
        {
            Authorizer = authorizer;
        }

        public ApplicationOnlyAuthorizer Authorizer { get; }

        public IQueryable<Status> Status => new TwitterQueryable<Status>(null);

        public void Dispose()
        {
        }
    }

    class TwitterQueryable<T> : IQueryable<T>, IQueryProvider
    {
        public TwitterQueryable(Expression expression)
        {
            Expression = expression ?? Expression.Constant(this);
        }

        public Expression Expression { get; }
        public Type ElementType => typeof(T);
        public IQueryProvider Provider => this;

        public IQueryable CreateQuery(Expression expression) => new TwitterQueryable<T>(expression);
        public IQueryable<TElement> CreateQuery<TElement>(Expression expression) => new TwitterQueryable<TElement>(expression);
        public object Execute(Expression expression) => throw new NotSupportedException("Use ToListAsync.");
        public TResult Execute<TResult>(Expression expression) => throw new NotSupportedException("Use ToListAsync.");
        public IEnumerator<T> GetEnumerator() => throw new NotSupportedException("Use ToListAsync.");
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class TwitterExtensions
    {
        public static async Task<List<Status>> ToListAsync(this IQueryable<Status> query)
        {
            var conditions = new Dictionary<string, object>();
            Collect(query.Expression, conditions);

            var api = Environment.GetEnvironmentVariable("TWITTER_API");
            if (string.IsNullOrEmpty(api))
                throw new HttpRequestException("The Twitter API cannot be reached (TWITTER_API is not set).");

            // Of the gathered conditions only Type, ScreenName and Count reach the request. Any
            // other comparison, such as on SinceID or MaxID, is collected and then dropped, where
            // LinqToTwitter sends those as parameters too.
            var type = conditions.TryGetValue("Type", out var t) ? (StatusType)Convert.ToInt32(t) : StatusType.Home;
            var url = api.TrimEnd('/') + "/statuses/" + type.ToString().ToLowerInvariant() + "_timeline.json?screen_name="
                + Uri.EscapeDataString(Convert.ToString(conditions.TryGetValue("ScreenName", out var name) ? name : ""))
                + (conditions.TryGetValue("Count", out var count) ? "&count=" + count : "");

            using (var client = new HttpClient())
            {
                var statuses = JArray.Parse(await client.GetStringAsync(url));
                // ProfileImageUrl and MediaUrl are filled from the https fields here.
                // LinqToTwitter fills them from profile_image_url and media_url and keeps the
                // https addresses in separate properties.
                return statuses.Select(s => new Status
                {
                    Type = type,
                    ScreenName = (string)s["user"]?["screen_name"],
                    StatusID = (ulong)s["id"],
                    Text = (string)s["text"],
                    User = s["user"] == null ? null : new User { ProfileImageUrl = (string)s["user"]["profile_image_url_https"] },
                    Entities = new Entities
                    {
                        MediaEntities = (s["entities"]?["media"] as JArray ?? new JArray())
                            .Select(m => new MediaEntity { MediaUrl = (string)m["media_url_https"] }).ToList()
                    }
                }).ToList();
            }
        }

        /// <summary>
        /// Gathers the member == value comparisons of every Where in the query.
        /// </summary>
        static void Collect(Expression expression, Dictionary<string, object> conditions)
        {
            switch (expression)
            {
                case MethodCallExpression call:
                    foreach (var argument in call.Arguments)
                        Collect(argument, conditions);
                    break;
                case UnaryExpression unary:
                    Collect(unary.Operand, conditions);
                    break;
                case LambdaExpression lambda:
                    Collect(lambda.Body, conditions);
                    break;
                case BinaryExpression binary when binary.NodeType == ExpressionType.AndAlso:
                    Collect(binary.Left, conditions);
                    Collect(binary.Right, conditions);
                    break;
                case BinaryExpression binary when binary.NodeType == ExpressionType.Equal:
                    var member = Unwrap(binary.Left) as MemberExpression ?? Unwrap(binary.Right) as MemberExpression;
                    var other = member == Unwrap(binary.Left) ? binary.Right : binary.Left;
                    if (member != null)
                        conditions[member.Member.Name] = Expression.Lambda(other).Compile().DynamicInvoke();
                    break;
            }
        }

        static Expression Unwrap(Expression expression)
        {
            return expression is UnaryExpression unary && unary.NodeType == ExpressionType.Convert ? unary.Operand : expression;
        }
    }
}
