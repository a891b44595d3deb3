using System.Collections.Generic;

namespace Assets.Scripts.Com.Services.RichMedia
{
    /// <summary>
    /// The banner server's answer as LitJson fills it: the fields keep the JSON names.
    /// </summary>
    public class RichMediaResponceData
    {
        public List<RichMediaResponceBanner> result;
    }

    public class RichMediaResponceBanner
    {
        public int id;
        public int enabled;
        public int active;
        /// <summary>
        /// Shown between these two times, in seconds since 1970.
        /// </summary>
        public int range_from;
        public int range_to;
        public string banner_rus_url;
        public string banner_eng_url;
        public RichMediaResponceMedia Media;
    }

    public class RichMediaResponceMedia
    {
        public RichMediaResponceImage rus;
        public RichMediaResponceImage eng;
    }

    public class RichMediaResponceImage
    {
        public string image;
    }
}
