// Stand-in for the Ajax.NET library, which no registry serves. RegisterTypeForAjax writes into the
// current page a JavaScript object named as the class, with one function per [AjaxMethod] method:
// Class.Method(arg1, ..., argN) calls the server synchronously and returns {value, error};
// Class.Method(arg1, ..., argN, callback) calls it asynchronously and hands that object to callback.
// AjaxHandler, registered in web.config as ajax.axd, creates the class, converts the JSON arguments
// to the parameter types, invokes the method and answers {value, error} as JSON.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace Ajax
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    public class Utility
    {
        private const string CallScript = @"function AjaxCall(url, args, count) {
    var callback = args[count], request = new XMLHttpRequest();
    var result = function () {
        try { return JSON.parse(request.responseText); } catch (e) { return { value: null, error: request.status + ' ' + request.statusText }; }
    };
    request.open('POST', url, !!callback);
    request.setRequestHeader('Content-Type', 'application/json');
    if (callback) request.onload = function () { callback(result()); };
    request.send(JSON.stringify(Array.prototype.slice.call(args, 0, count)));
    return callback ? null : result();
}";

        public static void RegisterTypeForAjax(Type type)
        {
            Page page = (Page)HttpContext.Current.Handler;
            string url = VirtualPathUtility.ToAbsolute("~/ajax.axd") + "?type=" + HttpUtility.UrlEncode(type.AssemblyQualifiedName) + "&method=";
            StringBuilder sb = new StringBuilder();
            sb.Append("var " + type.Name + " = {");
            foreach (MethodInfo method in type.GetMethods())
            {
                if (method.IsDefined(typeof(AjaxMethodAttribute), true))
                {
                    sb.Append("\n    " + method.Name + ": function () { return AjaxCall('" + url + method.Name + "', arguments, " + method.GetParameters().Length + "); },");
                }
            }
            sb.Append("\n};");
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), "AjaxCall", CallScript, true);
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), type.FullName, sb.ToString(), true);
        }
    }

    public class AjaxHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            object value = null;
            string error = null;
            try
            {
                Type type = Type.GetType(context.Request.QueryString["type"], true);
                MethodInfo method = type.GetMethod(context.Request.QueryString["method"]);
                if (method == null || !method.IsDefined(typeof(AjaxMethodAttribute), true))
                {
                    throw new MissingMethodException(type.Name, context.Request.QueryString["method"]);
                }
                object[] args = serializer.Deserialize<object[]>(new StreamReader(context.Request.InputStream).ReadToEnd());
                ParameterInfo[] parameters = method.GetParameters();
                for (int i = 0; i < parameters.Length; i++)
                {
                    args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType);
                }
                value = method.Invoke(Activator.CreateInstance(type), args);
            }
            catch (Exception ex)
            {
                error = (ex.InnerException ?? ex).Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(serializer.Serialize(new { value = value, error = error }));
        }
    }
}
