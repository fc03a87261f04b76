/*
 * Data shapes for a passport image scan and for a date-picker calendar. PassportScanRequest sends
 * a recognizer type with the image as Base64 text. PassportScanResponse returns a code, a summary
 * and a Data block whose Result holds the document fields, next to generic status and error
 * fields. ETCalendarRequestModel carries month, day and date lists plus the selection mode, date
 * bounds and display texts into the calendar. ETCalendarResoponseModel carries the chosen
 * departure and return dates, or an exception, back out.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace DallaVex.Shared.Models

{
    public class PassportScanRequest
    {
        public string recognizerType { get; set; }
        /// <summary>
        /// The image travels as Base64 text, which is about a third larger than the raw bytes.
        /// </summary>
        public string imageBase64 { get; set; }
    }

    public class PassportScanResponse
    {
        public string code { get; set; }
        public string summary { get; set; }
        /// <summary>
        /// Holds the recognizer run details and, inside Result, the fields read from the document.
        /// </summary>
        public Data data { get; set; }

        public string statusAPI { get; set; }
        public string messageAPI { get; set; }
        public object ex { get; set; }
        public object errorList { get; set; }

        /// <summary>
        /// These status and error members are mostly typed object, so they take whatever value
        /// shape they are given.
        /// </summary>
        public object status { get; set; }
        public object type { get; set; }
        public object errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
        public object details { get; set; }
        public object error { get; set; }
        public object error_description { get; set; }
        public bool sessionExpired { get; set; }
        public object cookieSabreDataRequest { get; set; }
        public DateTime date { get; set; }
    }

    public class Data
    {
        public string recognizer { get; set; }
        public string version { get; set; }
        public DateTime startTime { get; set; }
        public DateTime finishTime { get; set; }
        /// <summary>
        /// The duration is stored as a float number of seconds beside the start and finish times,
        /// so a caller need not compute it from them.
        /// </summary>
        public float durationTimeInSeconds { get; set; }
        public int taskId { get; set; }
        public int workerId { get; set; }
        public Result result { get; set; }
    }

    public class Result
    {
        public string primaryID { get; set; }
        public string secondaryID { get; set; }
        public string documentCode { get; set; }
        public string documentNumber { get; set; }
        public string documentType { get; set; }
        public string issuer { get; set; }
        public string sex { get; set; }
        public string nationality { get; set; }
        /// <summary>
        /// Birth and expiry dates come split into integer day, month and year plus the original
        /// string, so a caller can build a DateTime or show the raw text. Dateofbirth and
        /// Dateofexpiry have the same shape but are separate types.
        /// </summary>
        public Dateofbirth dateOfBirth { get; set; }
        public Dateofexpiry dateOfExpiry { get; set; }
        public string alienNumber { get; set; }
        public string applicationReceiptNumber { get; set; }
        public string immigrantCaseNumber { get; set; }
        public bool mrtdVerified { get; set; }
        public string opt1 { get; set; }
        public string opt2 { get; set; }
        public string rawMRZString { get; set; }
        public string type { get; set; }
    }

    public class Dateofbirth
    {
        public int day { get; set; }
        public int month { get; set; }
        public int year { get; set; }
        public string originalString { get; set; }
    }

    public class Dateofexpiry
    {
        public int day { get; set; }
        public int month { get; set; }
        public int year { get; set; }
        public string originalString { get; set; }
    }

    /// <summary>
    /// Input to the calendar. The nullable MinDateTime, DepartureDateTime and ReturnDateTime use
    /// null for "not set", while CurrentDate always holds a value.
    /// </summary>
    public class ETCalendarRequestModel
    {
        public List<CalendarRequestModel> CalendarRequestModels { get; set; }
        public DateTime CurrentDate { get; set; }
        public DateSelectionMode DateSelectionMode { get; set; }
        public DateTime? MinDateTime { get; set; }
        public DateTime? DepartureDateTime { get; set; }
        public DateTime? ReturnDateTime { get; set; }
        public DisplayText DisplayTexts { get; set; }
        public LayoutDirection LayoutDirection { get; set; }
    }
    /// <summary>
    /// Texts the caller supplies for the done button, the departure and return prompts, the two
    /// error messages and the selected-date message.
    /// </summary>
    public class DisplayText
    {
        public string DoneButtonText { get; set; }
        public string ChooseDepartureText { get; set; }
        public string ChooseReturnText { get; set; }
        public string ErrorMessageReturnText { get; set; }
        public string ErrorMessageDepartureText { get; set; }
        public string DateSelectedMessage { get; set; }
    }
    /// <summary>
    /// One month of the calendar: the month details, the weekday headers, the day count and the
    /// dates for each day. Year is a string here, while Monthss.MonthYear is an int.
    /// </summary>
    public class CalendarRequestModel
    {
        public Monthss Months { get; set; }
        public List<Day> Days { get; set; }
        public int NumberOfDay { get; set; }
        public List<Dates> Dates { get; set; }
        public string Year { get; set; }
    }

    public class Monthss
    {
        public int MonthValue { get; set; }
        public string MonthEnName { get; set; }
        public string MonthLocalName { get; set; }
        public string MonthStartDay { get; set; }
        public int MonthYear { get; set; }
    }

    public class Day
    {
        /// <summary>
        /// DayValue holds the typed weekday, while DayEnName and DayName hold its English and
        /// display text.
        /// </summary>
        public DayName DayValue { get; set; }
        public string DayEnName { get; set; }
        public string DayName { get; set; }

        public bool IsStartDay { get; set; }
    }

    public class Dates
    {
        public int Day { get; set; }
        public DateTime dateTime { get; set; }
        /// <summary>
        /// Marks a date that cannot be selected; this class does not work that out itself.
        /// </summary>
        public bool isDisableDate { get; set; }
    }

    /// <summary>
    /// Result from the picker. Unlike the request, DepartureDateTime and ReturnDateTime are not
    /// nullable, so a date that was not chosen reads as DateTime.MinValue. IsException and Ex
    /// report a failure.
    /// </summary>
    public class ETCalendarResoponseModel
    {
        public DatePickerStatus DatePickerResponseStatus { get; set; }
        public DateSelectionMode DateSelectionMode { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public DateTime ReturnDateTime { get; set; }
        public string Message { get; set; }
        public bool IsException { get; set; }
        public Exception Ex { get; set; }
    }
}
