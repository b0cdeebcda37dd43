// Stands in for the Nancy web framework, which no package source here serves.
using System.Dynamic;
using System.Text;
using System.Text.RegularExpressions;

namespace Nancy
{
    public interface IRootPathProvider
    {
        string GetRootPath();
    }

    public class Response
    {
        public int StatusCode = 200;
        public string Contents = "";
        public string ContentType = "text/html";

        public static implicit operator Response(string contents) => new Response { Contents = contents };

        public static Response AsText(string contents, string contentType) => new Response { Contents = contents, ContentType = contentType };
    }

    public class NancyModule
    {
        public Func<IDictionary<string, object>, Response> Before;
        public Dictionary<string, Func<dynamic, dynamic>> Get = new();
    }
}

namespace Nancy.Bootstrapper
{
    public static class NancyBootstrapperLocator
    {
        public static Type[] Bootstrapper => typeof(NancyModule).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(NancyModule))).ToArray();
    }
}

namespace Nancy.Owin
{
    public class NancyOptions
    {
        public Type[] Bootstrapper;
        /// <summary>
        /// This stub never reads this flag, while Nancy uses it to load the client certificate into
        /// the request.
        /// </summary>
        public bool EnableClientCertificates;
    }

    public class NancyOwinHost
    {
        readonly NancyOptions _options;

        /// <summary>
        /// The next delegate is ignored in this stub, so no request is ever passed on, while Nancy
        /// keeps it and calls it when the options' pass-through check says so.
        /// </summary>
        public NancyOwinHost(Func<IDictionary<string, object>, Task> next, NancyOptions options)
        {
            _options = options;
        }

        public async Task Invoke(IDictionary<string, object> env)
        {
            var response = Answer(env);
            env["owin.ResponseStatusCode"] = response.StatusCode;
            ((IDictionary<string, string[]>)env["owin.ResponseHeaders"])["Content-Type"] = new[] { response.ContentType };
            await ((Stream)env["owin.ResponseBody"]).WriteAsync(Encoding.UTF8.GetBytes(response.Contents));
        }

        Response Answer(IDictionary<string, object> env)
        {
            foreach (var type in _options.Bootstrapper)
            {
                var module = (NancyModule)Activator.CreateInstance(type);
                foreach (var route in module.Get)
                {
                    var match = Regex.Match((string)env["owin.RequestPath"], "^" + Regex.Replace(route.Key, "{(\\w+)}", "(?<$1>[^/]+)") + "/?$");
                    if (!match.Success)
                        continue;
                    var parameters = (IDictionary<string, object>)new ExpandoObject();
                    foreach (var group in match.Groups.Values.Skip(1))
                        parameters[group.Name] = group.Value;
                    return module.Before?.Invoke(env) ?? route.Value(parameters);
                }
            }
            return new Response { StatusCode = 404 };
        }
    }
}
