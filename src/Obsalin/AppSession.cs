/*
 * Keeps one run's state in public properties that any caller can read or change. The constructor
 * fills in defaults, and SetData later swaps in new results and logs. The lists start empty, not
 * null.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string LastProcess { get; set; }

        public string SearchKeyword { get; set; }

        public string Category { get; set; }

        public int TargetLimit { get; set; }

        public bool IsDebug { get; set; }

        public bool IsLoadImage { get; set; }

        public int Page { get; set; }

        public int ScrollKe { get; set; }

        public bool IsProcessing { get; set; }

        public bool IsStopScroll { get; set; }

        public AppSettings Cfg { get; set; }

        public List<LeadTarget> Targets { get; set; }

        public List<Lead> Results { get; set; }

        public List<Log> Logs { get; set; }

        public List<string> ListIds { get; set; }

        public List<string> ListIdsStr { get; set; }

        public int JmlInsert { get; set; }

        public int JmlUpdate { get; set; }

        public int JmlIgnored { get; set; }

        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Code, Name and Cfg are stored as the caller passed them. Strings start empty, counters
        /// at zero, Page and ScrollKe at 1, and TargetLimit at 10.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Cfg = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            // Both this line and SetData use UTC, so LastUpdate values stay comparable.
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Replaces Results and Logs with the given lists without merging, then stamps LastUpdate.
        /// A null argument leaves that property null.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
