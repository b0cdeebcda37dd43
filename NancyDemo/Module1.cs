/*
 * Serves two GET routes that return a fixed greeting, the second appending an HTML-encoded name
 * taken from the URL.
 */
using System.Net;
using Nancy;

namespace NancyDemo
{
    public class Module1 : NancyModule
    {
        public Module1()
        {
            Before += ctx =>
            {
                // Returning null lets every request continue to its route.
                return null;
            };
            Get["/test"] = x => "Hello, Nancy On Jexus And Linux.<br />";
            Get["/test/{name}"] = x =>
            {
                // Encoded because the reply is sent as text/html, so /test/a<b yields "You Name:
                // a&lt;b".
                string name = x.name != null ? WebUtility.HtmlEncode("You Name: " + x.name) : "";
                return Response.AsText("Hello, Nancy On Jexus And Linux.<br />" + name, "text/html; charset=utf-8");
            };
        }
    }
}
