/*
 * Builds a list of wallpaper image URLs for an HTTP GET. It fills a query URL from the requested
 * count, the machine's installed UI culture and the archive host, then fetches and deserializes
 * the JSON into BingObject. Each returned image becomes a full 1920x1080 JPEG URL. Any failure
 * along the way becomes a 500 response carrying the exception text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RALRIRO.Core.DataModel;

namespace RALRIRO.Core.Controllers
{
    public class BingController : Controller
    {
        public const string UriBingWallpaper = "bingWallpaper";

        private const string BingImgUrlJsonFormat = "{2}/HPImageArchive.aspx?format=js&idx=0&n={0}&mkt={1}";
        // The archive's host; "bing_url" in servicesettings.json points it elsewhere.
        private static string BingUrl => ServiceSettings.GetInstance?.BingUrl ?? "http://www.bing.com";
        private const string BingResolution = "_1920x1080.jpg";

        [HttpGet]
        [Route(UriBingWallpaper)]
        public ObjectResult GetBingWallpapper(int numberOfWallpapers = 5)
        {
            ObjectResult result = null;

            try
            {
                // BingUrl is read inside the try, so a settings file that cannot be read or parsed
                // ends as a 500 rather than escaping the action.
                var wsUrl = string.Format(BingImgUrlJsonFormat, numberOfWallpapers, CultureInfo.InstalledUICulture.Name, BingUrl);

                var responseString = new System.Net.Http.HttpClient().SendAsync(new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, wsUrl)).Result.Content.ReadAsStringAsync().Result;

                var bingResult = JsonConvert.DeserializeObject<BingObject>(responseString);

                var wallpapperListUrl = bingResult.Images.Select(i => BingUrl + i.Urlbase + BingResolution).ToList();

                result = new ObjectResult(wallpapperListUrl) { };
            }
            catch (Exception ex)
            {
                result = StatusCode((int)HttpStatusCode.InternalServerError, ex.Message);
            }

            return result;
        }



    }

}
