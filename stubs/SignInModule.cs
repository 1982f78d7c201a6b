// Stand-in for the site's sign-in service, which is not rebuilt here. It trusts the user name that
// ?user=NAME gives, keeps it in a cookie for the next requests, and signs that name in. The user's
// account code structure and role come from the reporting database.
using System.Security.Principal;
using System.Web;

namespace Stubs
{
  public class SignInModule : IHttpModule
  {
    public void Init(HttpApplication application)
    {
      application.AuthenticateRequest += delegate
      {
        HttpContext context = application.Context;
        string name = context.Request.QueryString["user"];

        if (name != null)
        {
          context.Response.Cookies.Add(new HttpCookie("user", name));
        }
        else if (context.Request.Cookies["user"] != null)
        {
          name = context.Request.Cookies["user"].Value;
        }

        if (!string.IsNullOrEmpty(name))
        {
          context.User = new GenericPrincipal(new GenericIdentity(name), new string[0]);
        }
      };
    }

    public void Dispose()
    {
    }
  }
}
