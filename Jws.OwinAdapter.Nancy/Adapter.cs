/*
 * Bridges OWIN requests into Nancy: the constructor builds a host from the located bootstrapper,
 * and OwinMain passes each request's environment dictionary to that host.
 */
using Nancy.Bootstrapper;
using Nancy.Owin;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jws.OwinAdapter.Nancy
{
    public class Adapter
    {
        /// <summary>
        /// Static, so all instances share one host; each new Adapter replaces it, and OwinMain
        /// needs one constructed first.
        /// </summary>
        static NancyOwinHost _owinhost;
        public Adapter()
        {
            var bootstrapper = NancyBootstrapperLocator.Bootstrapper;

            var options = new NancyOptions() { Bootstrapper = bootstrapper, EnableClientCertificates = false };

            _owinhost = new NancyOwinHost(null, options);

        }


        public Task OwinMain(IDictionary<string, object> env)
        {
            return _owinhost.Invoke(env);

        }
    }



}
