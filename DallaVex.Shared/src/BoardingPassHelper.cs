/*
 * Keeps a process-wide list of selected passenger names for boarding passes. The list lives in one
 * lazily created BoardingPassGlobalVariables instance, which is reached through
 * GetGlobalVariablesInstance. PersonNames holds a name split into prefix, first, middle, last and
 * suffix parts, along with its raw and full forms.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public sealed class BoardingPassGlobalVariables
    {
        static readonly Lazy<BoardingPassGlobalVariables> globalVariables = new Lazy<BoardingPassGlobalVariables>(() =>
        {
            return new BoardingPassGlobalVariables();
        });

        /// <summary>
        /// The constructor is public, so an instance made with new gets its own empty list; only
        /// GetGlobalVariablesInstance returns the shared one.
        /// </summary>
        public BoardingPassGlobalVariables() {
            SelectedPersonList = new List<PersonNames>();

        }

        public static BoardingPassGlobalVariables GetGlobalVariablesInstance
        {
            get
            {
                return globalVariables.Value;
            }
        }

        /// <summary>
        /// A public field that callers change in place; the shared instance sets it once in its
        /// constructor and never replaces it.
        /// </summary>
        public List<PersonNames> SelectedPersonList;
    }

    public class PersonNames
    {
        public string Prefix { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string Suffix { get; set; }

        public string Raw { get; set; }

        public string FullName { get; set; }
    }
}
