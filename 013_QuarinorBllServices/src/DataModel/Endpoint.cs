/*
 * Describes one web API endpoint found by reflection: its name, HTTP verb, status code, URI,
 * description and parameter list. A static helper scans the executing assembly for concrete
 * Controller subclasses and caches them for later calls.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Quarinor.Bll.Services.DataModel
{
    public class Endpoint
    {
        public enum Status {Coding, Done, Debug, NotImplemented, DoneAll };
        public string name;
        public string type;
        public int status;
        public string uri;
        public string description;
        public List<Parameter> parameters;
        private static List<Type> types;
        /// <summary>
        /// Returns the cached list. If the scan throws, the message goes to errorMeassage and
        /// whatever types already held is returned, which is null when the first scan fails.
        /// </summary>
        internal static List<Type> GetAllEntities(out string errorMeassage)
        {
            errorMeassage = string.Empty;
            try
            {
                if (types == null)
                {
                    lock (types_mtx)
                    {
                        types = Assembly.GetExecutingAssembly().GetTypes().Where(x => typeof(Controller).IsAssignableFrom(x) && !x.IsInterface && !x.IsAbstract).ToList();
                    }
                }
            }
            catch (Exception e)
            {
                errorMeassage = e.Message;
            }
            return types;
        }
        internal static object types_mtx = new object();
    }
}
