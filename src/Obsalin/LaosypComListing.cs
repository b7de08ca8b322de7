using System.Collections.Generic;

namespace Obsalin
{
    /// <summary>One listing of the site, as its detail reads.</summary>
    public class LaosypComListing
    {
        public string id { get; set; }

        public string title { get; set; }

        public string url { get; set; }

        public string phone { get; set; }

        public LaosypComShowroomAddress showroomAddress { get; set; }

        public List<LaosypComUserImages> userImages { get; set; }
    }
}
