namespace Cake.DomainReuser.Properties {
    
    // The start's banner image for Zaldatix builds (blank in the .resx).
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap IconZaldatix2 {
            get {
                object obj = ResourceManager.GetObject("IconZaldatix2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
