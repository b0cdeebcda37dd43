/*
 * Gives Nancy the application's base directory as its root path, with any trailing forward slashes
 * removed.
 */
using Nancy;
using System;

namespace Jws.OwinAdapter.Nancy
{
    public class JwsNnacyRootPathProvider : IRootPathProvider
    {
        public string GetRootPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');

        }
    }
}
