/*
 * Reports a call's completion status, its error or success code, a time stamp, the system name and
 * the messages to display.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
	public class Result
	{
		public CompletionCodes CompletionStatus { get; set; }
		public ErrorOrSuccessCode ErrorOrSuccessCode { get; set; }
		public DateTime TimeStamp { get; set; }
		public string SystemName { get; set; }
		public List<string> DisplayMessages { get; set; }
	}
}
