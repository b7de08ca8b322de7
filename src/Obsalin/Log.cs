/*
 * Each Log pairs a message with the UTC time of its creation.
 */
using System;

namespace Obsalin
{
    public class Log
    {
        public DateTime Time { get; } = DateTime.UtcNow;

        public string Message { get; }

        public Log(string message) => Message = message;
    }
}
