/*
 * Mirrors the JSON returned by the wallpaper archive query, so Newtonsoft.Json can deserialize it
 * by the property names given in each attribute. BingController reads only Images and each image's
 * Urlbase; the other fields are carried along unused there. Keys absent from the response leave
 * their properties at default values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RALRIRO.Core.DataModel
{
    public class BingObject
    {
        /// <summary>
        /// If the response has no "images" key this stays null, and the controller's Select throws,
        /// giving a 500.
        /// </summary>
        [JsonProperty(PropertyName = "images")]
        public IList<BingImage> Images { get; set; }

        [JsonProperty(PropertyName = "tooltips")]
        public BingTooltip Tooltips { get; set; }
    }

    public class BingImage
    {
        /// <summary>
        /// A JSON value that cannot convert to int here, or to the other int and bool fields, fails
        /// the whole deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "bot")]
        public int Bot { get; set; }

        [JsonProperty(PropertyName = "copyright")]
        public string Copyright { get; set; }

        [JsonProperty(PropertyName = "copyrightlink")]
        public string Copyrightlink { get; set; }

        [JsonProperty(PropertyName = "drk")]
        public int Drk { get; set; }

        [JsonProperty(PropertyName = "enddate")]
        public string Enddate { get; set; }

        [JsonProperty(PropertyName = "fullstartdate")]
        public string Fullstartdate { get; set; }

        [JsonProperty(PropertyName = "hsh")]
        public string Hsh { get; set; }

        [JsonProperty(PropertyName = "quiz")]
        public string Quiz { get; set; }

        [JsonProperty(PropertyName = "startdate")]
        public string Startdate { get; set; }

        [JsonProperty(PropertyName = "top")]
        public int Top { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        /// <summary>
        /// Path without host or size suffix; the controller turns it into a full URL by adding the
        /// host before and "_1920x1080.jpg" after.
        /// </summary>
        [JsonProperty(PropertyName = "urlbase")]
        public string Urlbase { get; set; }

        [JsonProperty(PropertyName = "wp")]
        public bool Wp { get; set; }
    }

    public class BingTooltip
    {
        [JsonProperty(PropertyName = "next")]
        public string Next { get; set; }

        [JsonProperty(PropertyName = "loading")]
        public string Loading { get; set; }

        [JsonProperty(PropertyName = "previous")]
        public string Previous { get; set; }

        [JsonProperty(PropertyName = "walle")]
        public string Walle { get; set; }

        [JsonProperty(PropertyName = "walls")]
        public string Walls { get; set; }
    }

}
