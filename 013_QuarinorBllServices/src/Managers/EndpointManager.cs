/*
 * Builds endpoint descriptions for a controller type by reading attributes through reflection, and
 * trims URLs down to their first path segment. GetEndpointsByRefection walks each public instance
 * method declared on the type. For each one it maps HTTP verb and status marker attributes to
 * fields, joins the class route with the method route, resolves the description from resources and
 * lists the parameters. FilterPath is independent of this and keeps only the scheme, authority and
 * first path segment.
 */
using Microsoft.AspNetCore.Mvc;
using Quarinor.Bll.Services.DataModel;
using Quarinor.Bll.Services.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;


namespace Quarinor.Bll.Services.Managers
{
    public class EndpointManager
    {
        public const string BAR_SEPARATOR = "/";
        public const string URI_BING_WALLPAPER = "bingWallpaper";
        public const string URI_WINDOWS_AUTENTICATION = "windowsAuthentication";
        public const string qualityControllerURI = "quality";
        public const string dngControllerURI = "dng";
        public const string sessionControllerURI = "session";

        public static List<Endpoint> GetEndpointsByRefection(Type type)
        {
            List<Endpoint> methods_endpoint = new List<Endpoint>();
            string classUri = type?.GetCustomAttribute<RouteAttribute>()?.Template.ToString();
            // DeclaredOnly excludes inherited members, so only methods written on this type itself
            // are listed.
            List<MethodInfo> methods = type?.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance)?.ToList();
            string description = string.Empty;

            foreach (MethodInfo method in methods)
            {
                Endpoint endpoint = new Endpoint();

                // The first matching verb attribute wins, and a method with none of these four
                // keeps type null.
                if (method.GetCustomAttribute<HttpGetAttribute>() != null)
                    endpoint.type = "GET";
                else if (method.GetCustomAttribute<HttpPostAttribute>() != null)
                    endpoint.type = "POST";
                else if (method.GetCustomAttribute<HttpPutAttribute>() != null)
                    endpoint.type = "PUT";
                else if (method.GetCustomAttribute<HttpHeadAttribute>() != null)
                    endpoint.type = "HEAD";

                // Status markers are checked in this order, so a method with several takes the
                // first one. With none, status stays 0, which is the value of Coding.
                if(method.GetCustomAttribute<CodingAttribute>() != null)
                    endpoint.status = (int) Endpoint.Status.Coding;
                else if(method.GetCustomAttribute<DoneAttribute>() != null)
                    endpoint.status = (int) Endpoint.Status.Done;
                else if (method.GetCustomAttribute<DebugAttribute>() != null)
                    endpoint.status = (int) Endpoint.Status.Debug;
                else if (method.GetCustomAttribute<NotImplementedAttribute>() != null)
                    endpoint.status = (int) Endpoint.Status.NotImplemented;
                else if(method.GetCustomAttribute<DoneAllAttribute>() != null)
                    endpoint.status = (int)Endpoint.Status.DoneAll;

                endpoint.name = method.GetCustomAttribute<RouteAttribute>()?.Template.ToString();

                // For example, class route "api/quality" and method route "check" give
                // "api/quality/check". Without a class route, the method route alone is the URI.
                if (classUri != null && classUri != string.Empty)
                    endpoint.uri = string.Join(BAR_SEPARATOR,classUri, endpoint.name);
                else
                    endpoint.uri = endpoint.name;

                // The Display description is used as a resource key, not as text. A missing
                // attribute gives the NoDescription resource instead.
                description = method.GetCustomAttribute<DisplayAttribute>()?.Description;
                if (description != null)
                    endpoint.description = Resource.ResourceManager.GetString(description);
                else
                    endpoint.description = Resource.NoDescription;
                // Nullable and List generics are written with the argument's short name, so int?
                // becomes "Int32?" and List<string> becomes "List<String>". Other types use
                // Type.Name.
                endpoint.parameters = method.GetParameters().Select(x => 
                {
                    string typeName = null;
                    if (x.ParameterType.IsGenericType && x.ParameterType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        typeName = string.Format("{0}?", x.ParameterType.GetGenericArguments()[0].Name);
                    }
                    else if (x.ParameterType.IsGenericType && x.ParameterType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        typeName = string.Format("List<{0}>", x.ParameterType.GetGenericArguments()[0].Name);
                    }
                    else
                    {
                        typeName = x.ParameterType.Name;
                    }
                    return new Parameter { name = x.Name, type = typeName, isOptional = x.IsOptional }; 
                }).ToList();

                // Methods without a Route attribute are skipped, even if they carry verb or status
                // attributes.
                if(endpoint.name != null)
                    methods_endpoint.Add(endpoint);
            }

            return methods_endpoint;
        }
        public static string FilterPath(string path)
        {
            string result = string.Empty;
            // The literal strings "null" and "undefined" are treated like an empty path and give
            // an empty result.
            if (string.IsNullOrEmpty(path) == false && !path.Equals("null") && !path.Equals("undefined"))
            {
                Uri uri = new Uri(path);
                string[] segments = uri.Segments;
                result = string.Format("{0}://{1}/{2}", uri.Scheme, uri.Authority, segments[1].TrimEnd('/'));
            }

            return result;
        }
    }
}
