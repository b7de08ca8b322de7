/*
 * Holds the list of translatable forms and Debug, which writes messages as "title: message" to
 * standard error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        /// <summary>The forms whose texts come from CT.</summary>
        public static readonly List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string title) => Console.Error.WriteLine(title + ": " + message);
    }
}
