/*
 * Home page data shapes: a response adding a HomePageItem list to OperationResult, and a record of
 * an image URI, titles, airport and country.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex
{
    public class HomePageImageResponse : OperationResult
    {
        public List<HomePageItem> HomePageImages { get; set; }
    }

    public class HomePageImages
    {
        public string Uri { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string AirportName { get; set; }
        public string AirportCode { get; set; }
        public string Country { get; set; }
    }
}
