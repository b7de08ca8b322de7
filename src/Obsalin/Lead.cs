/*
 * Lead holds the fields the worker copies from a listing and shows in the grid; LeadTarget
 * declares no members.
 */
namespace Obsalin
{
    /// <summary>One sales lead made of a listing.</summary>
    public class Lead
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Url { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public string Image { get; set; }
    }

    public class LeadTarget
    {
    }
}
