/*
 * Extends OperationResult with a list of link entries, each holding an id, URL, PDF link,
 * description, link id and two boolean flags.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DallaVex.Shared;


namespace DallaVex.Models
{
    public class LinksResponse : OperationResult
    {
        public List<LinksRes> LinksRes { get; set; }

        /// <summary>
        /// The list starts empty rather than null, so callers can enumerate or add to it without a
        /// null check.
        /// </summary>
        public LinksResponse()
         {
            LinksRes = new List<LinksRes>();
        }
    }
    public class LinksRes
    {

        public long Id { get; set; }
        public string URL { get; set; }
        public string PDFLink { get; set; }
        public string Description { get; set; }
        public bool IsWebView { get; set; }
        public bool HasPdf { get; set; }
        public string LinkId { get; set; }
    }
}
