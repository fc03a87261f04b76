/*
 * Carries the outcome of an operation: a list of Status entries with type, code and message, an
 * Update holding a value, context and operation, and a seat-map reference.
 */
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class Result
    {
        public Result()
        {
            // Status starts empty and Update is created, so a new Result reads as having no
            // statuses rather than null.
            Status = new List<Status>();
            Update = new Update();
        }

        public Update Update { get; set; }
        public List<Status> Status { get; set; }
        public string SeatMapRef { get; set; }
    }

    public class Status
    {
        public string Type { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
    }

    public class Update
    {
        public string Value { get; set; }
        public string Context { get; set; }
        public string Operation { get; set; }
    }

    public class TypeClass
    {
        public string Value { get; set; }
    }
}
