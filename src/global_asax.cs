namespace ASP
{
    /// <summary>
    /// The application class that the pages name. The site ships no Global.asax, whose class the
    /// host would generate under this same name.
    /// </summary>
    public class global_asax : System.Web.HttpApplication
    {
    }
}
