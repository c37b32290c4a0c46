using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BLL.Tests
{
    /// <summary>
    /// Makes this app domain an ASP.NET application rooted in a fresh folder and starts a request in
    /// it, with a session, so that HttpContext, Server.MapPath, HttpRuntime.Cache and forms
    /// authentication work, and Funs.DB hands out a new context for the request.
    /// </summary>
    public static class Web
    {
        public static readonly string Root = CreateRoot();

        private static string CreateRoot()
        {
            string root = Path.Combine(Path.GetTempPath(), "bll-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(root);
            // Once the domain is a web application its settings come from web.config: the tests' own.
            File.Copy(typeof(Web).Assembly.Location + ".config", Path.Combine(root, "web.config"));
            AppDomain domain = AppDomain.CurrentDomain;
            domain.SetData(".appDomain", "*");
            domain.SetData(".appPath", root);
            domain.SetData(".appVPath", "/");
            domain.SetData(".hostingVirtualPath", "/");
            domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            domain.SetData(".appId", "bll-tests");
            domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            return root;
        }

        public static HttpContext BeginRequest()
        {
            HttpContext context = new HttpContext(new SimpleWorkerRequest("default.aspx", "", new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(Guid.NewGuid().ToString("N"),
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            return context;
        }

        /// <summary>
        /// Runs the action in another user's request, on a thread of its own, and waits for it.
        /// </summary>
        public static void OtherRequest(Action action)
        {
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                try { BeginRequest(); action(); }
                catch (Exception ex) { error = ex; }
            });
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw new Exception("In the other request", error);
            }
        }
    }

    /// <summary>
    /// Base of the tests: each test runs in a request of its own.
    /// </summary>
    public abstract class WebTest
    {
        protected WebTest()
        {
            Web.BeginRequest();
        }

        /// <summary>
        /// A fresh key, for rows of the test's own.
        /// </summary>
        protected static string NewId()
        {
            return SQLHelper.GetNewID();
        }

        /// <summary>
        /// Stores a row directly, for data that no service of the test's subject writes.
        /// </summary>
        protected static T Insert<T>(T row) where T : class
        {
            Funs.DB.GetTable<T>().InsertOnSubmit(row);
            Funs.DB.SubmitChanges();
            return row;
        }
    }
}
