// Stands in for the Jws web server: it sends the adapter a GET request for each path given.
using System.Text;

var adapter = new Jws.OwinAdapter.Nancy.Adapter();
foreach (var path in args)
{
    var headers = new Dictionary<string, string[]>();
    var body = new MemoryStream();
    var env = new Dictionary<string, object> { ["owin.RequestPath"] = path, ["owin.ResponseHeaders"] = headers, ["owin.ResponseBody"] = body };
    await adapter.OwinMain(env);
    Console.WriteLine($"{env["owin.ResponseStatusCode"]} {headers["Content-Type"][0]} {Encoding.UTF8.GetString(body.ToArray())}");
}
