/*
 * Registers the Web API configuration once, when the ASP.NET application starts.
 */
using System.Web;
using System.Web.Http;

namespace AngularTemplate
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            WebApiConfig.Register(GlobalConfiguration.Configuration);
        }
    }
}
